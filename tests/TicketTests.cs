using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TicketTests
{
    [Fact]
    public void SpendingFromFiveStartsTheFifteenMinuteCountdownAndIsSaved()
    {
        PlayerPrefs.DeleteAll();
        TicketData.Instance.LoadBeforeTime();

        TicketData.Instance.MinusTicket();

        Assert.Equal(4, TicketData.Instance.Ticket);
        Assert.Equal(new System.TimeSpan(0, 15, 0), TicketData.Instance.LeftTime);
        Assert.Equal(4, PlayerPrefs.GetInt("Ticket"));
    }
}
