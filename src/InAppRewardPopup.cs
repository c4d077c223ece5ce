/*
 * Shows the reward of a roulette spin and grants it at once: a costume is marked as bought, shells
 * go to MoneyData and tickets go to TicketData. The localized message is built up in indexText.
 * GetRouletteReward stores the roulette that spun, and ClosePopup and ReTry_B use that reference,
 * so it must run first. Closing hands control back to the roulette's button; retrying closes the
 * popup, restarts the roulette routine and charges the spin price.
 */
using UnityEngine;
using UnityEngine.UI;

#region 룰렛에서 튀어나오는 인앱상품의 팝업설정
public class InAppRewardPopup : AnimationPopup
{
    //팝업에서 튀어나오는
    [SerializeField]
    Image icon;
    [SerializeField]
    Text indexText = null;
    [SerializeField]
    Sprite ticketSprite = null;
    [SerializeField]
    Sprite pearSprite = null;
    [SerializeField]
    GameObject adsButton = null;
    [SerializeField]
    Text reCountText;

    Roulette nowRoulette;
    Roulette rouletteTemp;
    int costumeValue = 0;
    int pearCount = 0;
    int ticketCount = 0;

    //팝업 열기
    public override void OpenPopup()
    {
        base.OpenPopup();
    }

    //팝업 닫기
    public override void ClosePopup()
    {
        base.ClosePopup();
        // Hands control back to the roulette that produced this reward.
        rouletteTemp.ToButton();
    }

    public void ReTry_B()
    {
        // This calls the base close, so the override's ToButton step is skipped while the roulette
        // spins again.
        base.ClosePopup();
        rouletteTemp.StartCoroutine(rouletteTemp.RoulleteRoutine());


        // Charges the shown retry price, 700 or 2000 shells by roulette type; the ads roulette costs
        // nothing here.
        if (nowRoulette.GET_E_RouletteType == E_RouletteType.Roulette_500)
        {
            MoneyData.Addpear(-700);
        }
        else if (nowRoulette.GET_E_RouletteType == E_RouletteType.Roulette_1500)
        {
            MoneyData.Addpear(-2000);
        }
    }

    /// <summary>
    /// The 0.5 second delay uses Invoke by method name, so renaming ReTry_B stops the retry without
    /// any compile error.
    /// </summary>
    public void Retry()
    {
        //닫힘 버튼
        Invoke("ReTry_B", 0.5f);
    }


    //가지고 있는 아이템이면 경고창
    public void GetRouletteReward(Roulette _roulette, RouletteElement _e_RouletteReward, bool _isAds)
    {

        nowRoulette = _roulette;

        OpenPopup();
        //타입에 맞게 팝업창 수정
        if (_isAds)
            adsButton.SetActive(true);
        else
            adsButton.SetActive(false);

        // For the paid roulettes this replaces the _isAds choice: the ads button shows only when
        // shells are below the retry price, so 650 shells on the 500 roulette shows it.
        if (_roulette.GET_E_RouletteType == E_RouletteType.Roulette_500)
        {
            adsButton.SetActive(MoneyData.Pear < 700);
        } else if (_roulette.GET_E_RouletteType == E_RouletteType.Roulette_1500)
        {
            adsButton.SetActive(MoneyData.Pear < 2000);
        }

        rouletteTemp = _roulette;
        if (LanguageContainer.NowLanguage == E_Language.Korea)
        {
            // The Korean prefix and the retry price text are set here; the English branch sets the
            // price at the end, together with its suffix.
            switch (_roulette.GET_E_RouletteType)
            {
                case E_RouletteType.Roulette_Ads:
                    indexText.text = "대왕조개의 축복으로\n";
                    break;
                case E_RouletteType.Roulette_500:
                    indexText.text = "소라의 선물소리를 듣고\n";
                    reCountText.text = "-700";
                    break;
                case E_RouletteType.Roulette_1500:
                    indexText.text = "거북이가 숨긴보물\n";
                    reCountText.text = "-2000";
                    break;
            }
        }
        else
            indexText.text = "You find ";

        switch (_e_RouletteReward.E_RouletteReward)
        {
            //그 의상이 이미 갖고 있는지 체크해서 있으면 예외 처리를 해줌
            case E_RouletteReward.Hat:
            case E_RouletteReward.Cloth:
            case E_RouletteReward.Shoes:
            case E_RouletteReward.Acc:
                // Costume values fall into bands of 250: below 250 is a hat, below 500 cloth,
                // below 750 shoes and below 1000 an accessory, so 612 picks the shoes icon.
                costumeValue = _e_RouletteReward.GetRandomDress(_roulette.GET_E_RouletteType);
                if (costumeValue < 250)
                {
                    icon.sprite = IconContainer.GetDressIcon(E_Dress.hat, costumeValue);
                }
                else if (costumeValue < 500)
                {
                    icon.sprite = IconContainer.GetDressIcon(E_Dress.cloth, costumeValue);
                }
                else if (costumeValue < 750)
                {
                    icon.sprite = IconContainer.GetDressIcon(E_Dress.shoes, costumeValue);
                }
                else if (costumeValue < 1000)
                {
                    icon.sprite = IconContainer.GetDressIcon(E_Dress.acc, costumeValue);
                }

                // An already owned costume replaces the message and returns here, so nothing is
                // granted and the closing suffix is not appended.
                if (CheckIsOverDress(costumeValue))
                    return;
                DressBoughtData.SetBoughtDress(costumeValue, true);
                if (LanguageContainer.IsNowKorea())
                {
                    indexText.text += "<color=#0045FF>" + DressDataContainer.SearchDress(costumeValue).name_k + "</color>";
                }
                else
                {
                    indexText.text += "<color=#0045FF>" + DressDataContainer.SearchDress(costumeValue).name_e + "</color>";
                }
                break;
            case E_RouletteReward.Pear_100:
            case E_RouletteReward.Pear_300:
            case E_RouletteReward.Pear_500:
            case E_RouletteReward.Pear_1000:
            case E_RouletteReward.Pear_1500:
            case E_RouletteReward.Pear_3000:
            case E_RouletteReward.Pear_5000:
                // The amount comes from the enum name after the underscore: Pear_300 splits into
                // "Pear" and "300", giving 300 shells.
                pearCount = int.Parse(_e_RouletteReward.E_RouletteReward.ToString().Split('_')[1]);
                if (LanguageContainer.IsNowKorea())
                {
                    indexText.text += "<color=#0045FF>조개 " + pearCount + "개</color>";
                }
                else
                {
                    indexText.text += "<color=#0045FF>" + pearCount + " chell</color>";
                }
                icon.sprite = pearSprite;
                MoneyData.Addpear(pearCount);

                break;
            case E_RouletteReward.Ticket_1:
            case E_RouletteReward.Ticket_2:
            case E_RouletteReward.Ticket_3:
            case E_RouletteReward.Ticket_5:
                // This uses the same parsing as shells, so Ticket_5 gives 5 tickets.
                ticketCount = int.Parse(_e_RouletteReward.E_RouletteReward.ToString().Split('_')[1]);
                if (LanguageContainer.IsNowKorea())
                {
                    indexText.text += "<color=#0045FF>티켓" + ticketCount + "개</color>";
                }
                else
                {
                    indexText.text += "<color=#0045FF>" + ticketCount + " ticket</color>";
                }
                icon.sprite = ticketSprite;
                //티켓을 추가해준다.
                TicketData.Instance.AddTicket(ticketCount, true);

                break;
        }
        // The Korean message ends with a fixed suffix; the English one ends with a phrase chosen
        // by roulette type.
        if (LanguageContainer.IsNowKorea())
        {
            indexText.text += "을(를) 얻었습니다.";
        }
        else
        {
            switch (_roulette.GET_E_RouletteType)
            {
                case E_RouletteType.Roulette_Ads:
                    indexText.text += " with blessing of King Clam";
                    break;
                case E_RouletteType.Roulette_500:
                    indexText.text += " listening gift sound of Conch";
                    reCountText.text = "-700";
                    break;
                case E_RouletteType.Roulette_1500:
                    indexText.text += " hidden by turtle";
                    reCountText.text = "-2000";
                    break;
            }
        }
    }

    //있으면 true, 없으면 false
    public bool CheckIsOverDress(int _dressValue)
    {
        // Reads the costumeValue field, which GetRouletteReward sets to the same number it passes
        // as _dressValue.
        if (DressBoughtData.GetBoughtDress(costumeValue))
        {
            if (LanguageContainer.IsNowKorea())
            {
                indexText.text = "이미 있는 옷이에요....";
            }
            else
            {
                indexText.text = "There is already...";
            }
            return true;
        }
        return false;
    }
}
#endregion

/// <summary>
/// The type selects the retry price and the message text: Roulette_500 retries for 700 shells,
/// Roulette_1500 retries for 2000, and Roulette_Ads charges nothing.
/// </summary>
public enum E_RouletteType
{
    //대왕조개 얼굴 광고
    Roulette_Ads,
    //소라
    Roulette_500,
    //거북
    Roulette_1500,


}
