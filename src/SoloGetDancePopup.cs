/*
 * Announces a newly gained dance: Init fills in the title, star rating and message, dresses the
 * preview Lepie and loops that dance. Closing stops the preview and clicks the fage button through
 * the event system. Then, 0.05 seconds later, it opens the tab for the dance's star rank and
 * scrolls toward the dance. ToSolo spends a ticket to enter the Solo scene, or sends the player to
 * the ticket shop.
 */
using Home;
using Brinolor;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//붙어있는 팝업 오브젝트 - hadDance

//기본 혜자 뜬다.
//요런 춤을 줗게 주겠지 조개샵에서 열심히 모아보시라구


//몇개 있는지도 띄워줌 => 춤을 처음 가져갔을시 첫문구"획득했다.", "이미 보유중 획득으로 조개 100개를 얻는다."
public class SoloGetDancePopup : AnimationPopup
{
    [Header("Index")]
    [SerializeField]
    Text tittleText;
    [SerializeField]
    Text starText;
    LanguageTransText starTransText;

    [SerializeField]
    Text getText;       //조개를 얻었습니다.
    LanguageTransText getTransText;

    [SerializeField]
    Button noTicketButton;
    [Header("Ticket")]
    //소모되는 티켓관련
    [SerializeField]
    Animator ticketAnimator;
    [SerializeField]
    GameObject fade;
    [SerializeField]
    ToInApp toInApp;

    [Header("Lepie")]
    [SerializeField]
    LepieDanceTest popupLepie;

    [SerializeField]
    LepieCostumeSpawner[] lepieCostumeSpawner;


    [Header("SCorll")]
    [SerializeField]
    Button fage;
    [SerializeField]
    UI_ScrollTagList ui_ScrollTagList;
    [SerializeField]
    EventSystem eventSystem;

    [SerializeField]
    ScrollRect[] danceScroll;

    int getDanceValue = 0;
    public void Init(int _danceValue)
    {
        // The no-ticket button shows only at zero tickets or fewer.
        if(TicketData.Instance.Ticket > 0)
        {
            noTicketButton.gameObject.SetActive(false);
        }
        else
        {
            noTicketButton.gameObject.SetActive(true);
        }

        getDanceValue = _danceValue;

        DanceData danceData = DanceDataContainer.SearchDance(_danceValue);

        if (LanguageContainer.IsNowKorea())
        {
            tittleText.text = danceData.name_k;
        }
        else
        {
            tittleText.text = danceData.name_e;
        }
        starTransText = new LanguageTransText(starText, 
            string.Format("({0}성)", danceData.star),
            string.Format("({0} star)", danceData.star)
            );

        //획득했다
        getText.text = string.Format("{0}을(를) 획득하였습니다!", danceData.name_k);
        getTransText = new LanguageTransText(getText, string.Format("{0}을(를) 획득하였습니다!", danceData.name_k), string.Format("Get {0}!!", danceData.name_e));
        //댄스 값팝업 립 스파온
        PopupLepieSet(_danceValue);
    }


    //팝업 댄서 립 설정해준다.
    public void PopupLepieSet(int _danceValue)
    {
        popupLepie.gameObject.SetActive(true);


        // Each spawner index doubles as its E_Dress slot, and every slot gets preset 0.
        for(int i = 0; i < lepieCostumeSpawner.Length; i++)
        {
            //일단 프리셋 1번으로
            lepieCostumeSpawner[i].CostumeSpawn((E_Dress)i, 0);
        }

        popupLepie.SetRepeat(_danceValue);
        //팝업 보여줘
    }

    public override void ClosePopup()
    {



        popupLepie.StopRepeat();
        popupLepie.gameObject.SetActive(false);
        base.ClosePopup();

        // Simulates a pointer click on fage so that its own click handling runs before TagOn.
        fage.OnPointerClick(new PointerEventData(eventSystem));

        Invoke("TagOn", 0.05f);
        //타입을 누르고 나온
    }
    void TagOn()
    {
        DanceData danceData = DanceDataContainer.SearchDance(getDanceValue);
        ui_ScrollTagList.TagOn(danceData.star - 1);


        Debug.Log((danceData.num - ((danceData.star - 1) * 100)) / 4 / 6f);
        // The dance's number within its star group is split into rows of five and scaled by 7 to
        // give the scroll value from the top: star 2, dance 113 gives 13, then row 2, then 1 -
        // 2/7, about 0.71.
        danceScroll[danceData.star - 1].verticalScrollbar.value = 1 - (((danceData.num - ((danceData.star - 1) * 100)) / 5) / 7f); 
    }

    public void ToSolo()
    {
        //Ticket_Minus

        if (TicketData.Instance.Ticket <= 0)
        {
            // With no tickets, the shop opens on the ticket tab and this popup closes.
            toInApp.ToTicket();
            ClosePopup();
        }
        else
        {
            StartCoroutine(ToSoloRoutine());
        }
    }


    public IEnumerator ToSoloRoutine()
    {
        fade.SetActive(true);
        ticketAnimator.SetTrigger("Appear");

        // Unlike SoloButton, the ticket is taken after the fade starts, and no ticket label is
        // refreshed.
        TicketData.Instance.MinusTicket();

        QuestDataContainer.AddQuestCount(E_QuestType.Ticket_Minus);

        yield return new WaitForSeconds(1f);
        SceneMove.SceneChange_s("Solo");
    }
}
