using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//티켓을 보여주는 UI
public class TicketUI : MonoBehaviour
{
    [SerializeField]
    Text count;
    [SerializeField]
    Text leftTime;
    /// <summary>
    /// The countdown is shown in translucent black.
    /// </summary>
    static readonly Color CountTextColor = new Color(0, 0, 0, 0.52f);

    public void OnEnable()
    {
        // The left time is loaded before Init starts counting; it is saved with the clock whenever
        // the panel is hidden, destroyed too, so Setting counts only the time it was away.
        TicketData.Instance.LoadLeftTime();
        Init();
    }
    public void OnDisable()
    {
        TicketData.Instance.SaveLeftTime();
        TicketData.Instance.SaveNowTime();
    }

    //설정
    public void Init()
    {
        TicketData.Instance.Setting();
        SetTicketCount();

        StartCoroutine(Counting());
    }


    public void SetTicketCount()
    {
        count.text = TicketData.Instance.Ticket.ToString();
    }


    public void TicketMinusDebug()
    {
        TicketData.Instance.MinusTicket();
    }

    public IEnumerator Counting()
    {
        while (true)
        {
            TicketData.Instance.MinusLeftTime();
            // Two-digit minutes and seconds, so 5m3s is 05:03.
            leftTime.text = 
                ((TicketData.Instance.LeftTime.Minutes > 9) ? (TicketData.Instance.LeftTime.Minutes.ToString()) : "0" + TicketData.Instance.LeftTime.Minutes.ToString()) +
                ":" +
                ((TicketData.Instance.LeftTime.Seconds > 9) ? (TicketData.Instance.LeftTime.Seconds.ToString()) : "0" + TicketData.Instance.LeftTime.Seconds.ToString());

            // At 00:00 the timer is hidden instead of showing zero.
            if(leftTime.text == "00:00")
            {
                leftTime.color = Color.clear;
            }
            else
            {
                leftTime.color = CountTextColor;
            }


            // Refreshes the count each second so refilled tickets show up.
            SetTicketCount();
            yield return new WaitForSeconds(1f);
            //1초마다 실행
        }
    }
}
