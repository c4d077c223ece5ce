using Brinolor;
using UnityEngine;

namespace Home
{
    //조개샵에 있는 버튼들
    //조개 버튼 클릭시 나오는 팝업의 설정 
    //인앱 팝업에 내용을 갱신 후에 팝업 오픈
    public class PearInAppButton : MonoBehaviour
    {
        
        /// <summary>
        /// Shell shop entry; its fields are filled in the inspector for each product.
        /// </summary>
        [SerializeField]
        int pearCount;
        //현지화 가격
        [SerializeField]
        float costText;
        [SerializeField]
        string inappID;
        [SerializeField]
        int icon;

        //신청 창
        [SerializeField]
        InAppPopup inAppPopup;

        /// <summary>
        /// The popup is opened before Init so it shows this button's count, price and icon, and
        /// gets Buy as its confirm callback.
        /// </summary>
        public void Ask()
        {
            inAppPopup.OpenPopup();
            inAppPopup.Init(E_QuestReward.Pear, icon, pearCount, costText, Buy);

            //적중한가격,아이콘,개수를 여기서 갱신
        }
        /// <summary>
        /// The purchase goes through the IAP manager by store product id; shells are granted by the
        /// purchase flow, not here.
        /// </summary>
        public void Buy()
        {
            //이 아이템을 결제
            IapManager.Instance.BuyProductID(inappID);

        }

    }
}
