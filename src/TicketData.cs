using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class TicketData //현재 티켓갯수, 리필되지 않은 시간
{
    private static TicketData instance = null;
    public static TicketData Instance {
        get {
            if (instance == null)
            {
                instance = new TicketData();
                instance.LoadBeforeTime();
                instance.ticket = ObscuredPrefs.GetInt("Ticket", instance.maxTicketCount);
            }
            return instance;
        }
    }

    private readonly int ticketMin;
    private int ticket = 5;
    public int Ticket {
        get { return ticket; }
    }

    private TimeSpan nowTime = new TimeSpan();
    private TimeSpan beforeTime = new TimeSpan();
    private int beforeDay;
    private static readonly TimeSpan ticketTimeInterval = new TimeSpan(0, 15, 0);
    private readonly int maxTicketCount = 5;

    //충전중인 티켓 리필시간
    private TimeSpan leftTime = ticketTimeInterval;
    public TimeSpan LeftTime {
        get { return leftTime; }
    }

    public void SaveNowTime() {
        // The time of day is stored with the day's number, and becomes the time Setting counts from.
        nowTime = new TimeSpan(DateTime.Now.Hour,DateTime.Now.Minute,DateTime.Now.Second);
        beforeTime = nowTime;
        beforeDay = DayNumber(DateTime.Now);
        ObscuredPrefs.SetInt("Ticket_Day", beforeDay);

        ObscuredPrefs.SetInt("Ticket_Hour", nowTime.Hours);
        ObscuredPrefs.SetInt("Ticket_Minute", nowTime.Minutes);
        ObscuredPrefs.SetInt("Ticket_Second", nowTime.Seconds);
        ObscuredPrefs.Save();
    }
    public void LoadBeforeTime() {
        // With nothing saved, each part defaults to the current clock, so a first run sees no
        // elapsed time; with no day saved, the gap is taken as under a day.
        beforeTime = new TimeSpan(ObscuredPrefs.GetInt("Ticket_Hour", DateTime.Now.Hour), ObscuredPrefs.GetInt("Ticket_Minute", DateTime.Now.Minute), ObscuredPrefs.GetInt("Ticket_Second", DateTime.Now.Second));
        beforeDay = ObscuredPrefs.GetInt("Ticket_Day", DayNumber(DateTime.Now - beforeTime));
        ticket = ObscuredPrefs.GetInt("Ticket", maxTicketCount);
    }

    ~TicketData()
    {
        SaveNowTime();
    }

    public void LoadLeftTime()
    { 
        // With nothing saved, the refill countdown starts at 0h 5m 0s.
        leftTime = new TimeSpan(ObscuredPrefs.GetInt("Ticket_Hour_Left", 0), ObscuredPrefs.GetInt("Ticket_Minute_Left",5), ObscuredPrefs.GetInt("Ticket_Second_Left", 0));
    }

    public void SaveLeftTime() {
        ObscuredPrefs.SetInt("Ticket_Hour_Left",leftTime.Hours);
        ObscuredPrefs.SetInt("Ticket_Minute_Left",leftTime.Minutes);
        ObscuredPrefs.SetInt("Ticket_Second_Left",leftTime.Seconds);
    }

    public void Setting() {
        DateTime tempTime = DateTime.Now;
        // Subtracting the saved time of day wraps past midnight, and the days since the saved day
        // are added. For example, 00:10 minus 23:50 of the day before gives 00:20, a 20-minute gap.
        // One day refills every ticket and holds whole intervals, so longer gaps count as a day.
        tempTime -= beforeTime;
        Debug.Log(tempTime);

        TimeSpan beforeBetweenTime = new TimeSpan(Math.Min(DayNumber(tempTime) - beforeDay, 1), tempTime.Hour,tempTime.Minute,tempTime.Second);
        // One ticket per full interval, but only while the gap is strictly over 15 minutes.
        // Example: a 40-minute gap with 6 minutes left gives 2 tickets and a 10-minute remainder.
        // Then 6 < 10 gives a third ticket and leaves 11 minutes.
        while (TimeSpan.Compare(beforeBetweenTime,ticketTimeInterval) >= 1)
        {
            beforeBetweenTime -= ticketTimeInterval;
            AddTicket(1,false);
        }
        // Compare returns exactly -1, 0 or 1, so these cases cover every result.
        switch (System.TimeSpan.Compare(leftTime, beforeBetweenTime))
        {
            case 1:
                leftTime -= beforeBetweenTime;
                break;
            case 0:
                leftTime -= beforeBetweenTime;
                break;
            case -1:
                leftTime = ticketTimeInterval - (beforeBetweenTime - leftTime);
                AddTicket(1, false);
                break;
        }

        SaveNowTime();
    }

    static int DayNumber(DateTime _time)
    {
        return (int)(_time.Ticks / TimeSpan.TicksPerDay);
    }

    public void MinusLeftTime()
    {
        // While full, the timer is held at zero.
        if (ticket >= maxTicketCount)
        {
            leftTime = new TimeSpan(0, 0, 0);
            return;
        }
        
        if(leftTime.Minutes  == 0 && leftTime.Seconds == 0)
        {
            leftTime = ticketTimeInterval;
            AddTicket(1, false);
        }
        // Counts down one second per call.
        leftTime = leftTime.Add(new TimeSpan(0, 0, -1));
        if (leftTime.Minutes == 0 && leftTime.Seconds == 0)
        {
            leftTime = ticketTimeInterval;
            AddTicket(1, false);
            SaveNowTime();
        }
    }
    /// <summary>
    /// With _isExturn true, the five-ticket cap is ignored. Otherwise additions stop at five. The
    /// count is persisted at once.
    /// </summary>
    public void AddTicket(int _count, bool _isExturn) {
        for (int i = 0; i < _count; i++)
        {
            if (ticket >= maxTicketCount && !_isExturn)
                break;

            ticket++;
        }

        ObscuredPrefs.SetInt("Ticket", ticket);
        ObscuredPrefs.Save();
    }

    public void MinusTicket() {
        // Spending from full restarts a whole 15-minute countdown.
        if(ticket >= maxTicketCount)
            leftTime = ticketTimeInterval;

        Debug.Log("Ticket: "+ticket+"\n Left Time: " + leftTime);
        ticket--;
        // The count never drops below zero.
        if (ticket < 0)
            ticket = 0;
        ObscuredPrefs.SetInt("Ticket", ticket);
        ObscuredPrefs.Save();
    }
}
