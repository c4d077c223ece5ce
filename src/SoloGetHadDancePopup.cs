using Brinolor;
using UnityEngine;
using UnityEngine.UI;



//춤을 획득하였을때의 춤의 별랭크에 따른 조개를 획득한다.
public class SoloGetHadDancePopup : AnimationPopup
{
    /// <summary>
    /// Popup for a duplicate dance; shells depend on its star rank.
    /// </summary>
    [SerializeField]
    Image danceIcon;
    [SerializeField]
    Text pearText;
    [SerializeField]
    Text discript;    //"이미 보유중 획등으로"
    LanguageTransText discriptTransText;

    //원하는 팝업으로 넘어가는 버튼은 인스팩터에서 붙여줄것

    [SerializeField]
    SoloButton soloButton;
    [SerializeField]
    Button noTicketButton;

    int getPear = 0;
    public void Init(int _danceValue)
    {
        // Shows the no-ticket button only when a replay cannot be paid for.
        if (TicketData.Instance.Ticket > 0)
        {
            noTicketButton.gameObject.SetActive(false);
        }
        else
        {
            noTicketButton.gameObject.SetActive(true);
        }
        //데이터 초기화
        //별에 따른 조개 값을 받아온다
        DanceData danceData = DanceDataContainer.SearchDance(_danceValue);

        //댄스 마다 받는 조개가 다름
        switch (danceData.star)
        {
            case 1:
                getPear = 150;
                break;
            case 2:
                getPear = 310;
                break;
            case 3:
                getPear = 650;
                break;
            case 4:
                getPear = 1400;
                break;
            case 5:
                getPear = 2950;
                break;
        }
            


        //조개 값을 집어넣는다.
        MoneyData.Addpear(getPear);


        //기본적으로 들어가는 부분
        danceIcon.sprite = IconContainer.GetDanceIcon(_danceValue);
        pearText.text = getPear.ToString();

        //기본적으로 들어가는 부분
        //만약 획득했던 의상이라면
        discriptTransText = new LanguageTransText(discript,
            string.Format("이미 보유하고 있는 {0}을(를) 얻어 {1}조개를 얻었습니다",danceData.name_k,getPear),
             string.Format("Get {1} shells! (Got the same {0} card already)", danceData.name_e, getPear)
            );
    }

    public void ToSolo()
    {
        // ClosePopup is passed so the popup closes when there are no tickets.
        soloButton.ToSolo(ClosePopup);
    }
}
