using Brinolor;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Home
{
    /// <summary>
    /// Opens the shop and selects a tab: 1 tickets, 2 shells, 3 dances, 4 dresses.
    /// </summary>
    public class ToInApp : MonoBehaviour
    {

        [SerializeField]
        UI_ScrollTagList inappScrollTagList;
        [SerializeField]
        Button shopButton;
        [SerializeField]
        EventSystem eventSystems;
        
        //혜자가 인앱 상품으로 이동하는 곳

        public void ToTicket()
        {
            //오픈팝업하고 티켓 창으로 넘어감
            shopButton.onClick.Invoke();


            inappScrollTagList.TagOn(1);



        }

        public void ToPear()
        {
            //오픈팝업하고 조개 창으로 넘어감
            shopButton.onClick.Invoke();

            inappScrollTagList.TagOn(2);


        }

        public void ToDance()
        {
            //오픈팝업하고 댄스 창으로 넘어감
            shopButton.onClick.Invoke();

            inappScrollTagList.TagOn(3);


        }

        public void ToDress()
        {
            //오픈팝업하고 의상 창으로 넘어감
            shopButton.onClick.Invoke();

            inappScrollTagList.TagOn(4);


        }
    }

}
