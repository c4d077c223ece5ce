/*
 * Spends a ticket to enter the Solo scene, or opens the shop's ticket tab when none are left. The
 * routine takes the ticket, shows the fade and ticket animation, counts the Ticket_Minus quest,
 * refreshes the ticket label and loads the scene after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoloButton : MonoBehaviour
{
    [SerializeField]
    GameObject fade;
    [SerializeField]
    Animator ticketAnimator;

    [SerializeField]
    TicketUI ticketUI;

    [SerializeField]
    Home.ToInApp toInApp;

    public void ToSolo()
    {
        //Ticket_Minus

        if (TicketData.Instance.Ticket <= 0)
        {
            toInApp.ToTicket();
        }
        else
        {
            StartCoroutine(ToSoloRoutine());
        }
        
    }

    /// <summary>
    /// A call with no argument binds to the parameterless overload; this one also runs the given
    /// callback when tickets are out, such as a popup's ClosePopup.
    /// </summary>
    public void ToSolo(System.Action _toInAppDelegate = null)
    {
        //Ticket_Minus

        if (TicketData.Instance.Ticket <= 0)
        {
            toInApp.ToTicket();
            if (_toInAppDelegate != null)
                _toInAppDelegate();
        }
        else
        {
            StartCoroutine(ToSoloRoutine());
        }
    }

    public IEnumerator ToSoloRoutine()
    {
        //Ticket_Minus
        TicketData.Instance.MinusTicket();

        fade.SetActive(true);
        ticketAnimator.SetTrigger("Appear");

        QuestDataContainer.AddQuestCount(E_QuestType.Ticket_Minus);

        ticketUI.SetTicketCount();

        yield return new WaitForSeconds(1f);


        SceneMove.SceneChange_s("Solo");
    }
}
