/*
 * Checks the rules that the home screen's jobs rest on: ticket refill from a saved closing time,
 * the ticket cap, the shell check before a level-up, tag selection and scrolling, roulette rewards
 * and their wording, retry costs, play without tickets, and long-note misses. Each test rebuilds
 * the scene with Start over chosen saved values, calls component methods directly and advances the
 * simulated clock with StandIn.Run. ClosedAt writes ticket prefs as of a chosen closing time, and
 * Element makes a roulette element that carries a chosen reward.
 */
using System;
using System.Collections.Generic;
using Home;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules and the branches that the jobs rest on.
public class RuleTests : SceneTest
{
    // Saves as the game does; a save from before the day was kept has no day.
    static void ClosedAt(DateTime _time, int _tickets, bool _withDay = true)
    {
        // Ticket_Minute_Left is 5 in every case, and hour, minute and second hold only the time of
        // day.
        List<(string, int)> prefs = new List<(string, int)> { ("Ticket", _tickets), ("Ticket_Hour", _time.Hour), ("Ticket_Minute", _time.Minute), ("Ticket_Second", _time.Second), ("Ticket_Minute_Left", 5) };
        // Ticket_Day is the whole number of days since DateTime's zero value, found as Ticks
        // divided by TicksPerDay.
        if (_withDay)
            prefs.Add(("Ticket_Day", (int)(_time.Ticks / TimeSpan.TicksPerDay)));
        // Start reads these values through TicketData.LoadBeforeTime before it builds the scene.
        Start(prefs.ToArray());
    }

    [Fact]
    public void TicketsRefillForTheTimeTheGameWasClosedAcrossMidnightToo()
    {
        // 40 minutes with 5 left: two whole intervals, then 5 < 10 gives a third and leaves 10
        // minutes, less the second already counted down.
        ClosedAt(DateTime.Now.AddMinutes(-40), 0);
        Assert.Equal(3, TicketData.Instance.Ticket);
        Assert.Equal(9, TicketData.Instance.LeftTime.Minutes);

        // A saved time of day later than now was yesterday's: 23 hours refill to the cap.
        ClosedAt(DateTime.Now.AddHours(1), 0, false);
        Assert.Equal(5, TicketData.Instance.Ticket);

        // A day and five minutes is more than five minutes.
        ClosedAt(DateTime.Now.AddDays(-1).AddMinutes(-5), 0);
        // By time of day alone only five minutes have passed; reaching the cap of 5 shows that the
        // saved day counted too.
        Assert.Equal(5, TicketData.Instance.Ticket);
    }

    [Fact]
    public void AddedTicketsStopAtFiveUnlessExtra()
    {
        Start(("Ticket", 3));
        // 3 + 4 is held at the cap of 5; with extra set, 2 more go past it to 7, and the sum is
        // stored in PlayerPrefs.
        TicketData.Instance.AddTicket(4, false);
        Assert.Equal(5, TicketData.Instance.Ticket);
        TicketData.Instance.AddTicket(2, true);
        Assert.Equal(7, PlayerPrefs.GetInt("Ticket"));
    }

    [Fact]
    public void TooFewShellsGreysTheRowAndLevelUpOpensTheShellTabInstead()
    {
        Start(("Pear", 150));
        // With 150 shells the second row keeps its blue and the third turns grey; Color compares
        // each channel exactly, so the expected floats are written in full.
        Assert.Equal(new Color(0.16078432f, 0.7294118f, 1f), Get<Button>("SkillBuy2").targetGraphic.color);
        Assert.Equal(new Color(0.454901960f, 0.454901960f, 0.454901960f), Get<Button>("SkillBuy3").targetGraphic.color);
        // LevelUp on the unaffordable row takes no shells and keeps the level, opening the shell
        // tab of the shop instead.
        Get<SkillButton>("3").LevelUp();
        Assert.Equal(150, MoneyData.Pear);
        Assert.Equal("LV. 1", TextOf("SkillLevel3"));
        Assert.True(Shown("ShopPage2"));
    }

    [Fact]
    public void SelectingATagUnselectsTheOthersAndScrollsToItsPlace()
    {
        Start();
        UI_ScrollTagList tags = Get<UI_ScrollTagList>("ShopTags");
        // Selecting tag 1 after tag 4 gives tag 4 back its plain sprite and interactability and
        // hides its page; 32 frames later the scrollbar is at 0.5.
        tags.TagOn(4);
        tags.TagOn(1);
        StandIn.Run(0.5f);
        Assert.True(Get<Button>("ShopTag4").interactable);
        Assert.Equal("UI/Tag", Get<Image>("ShopTag4").sprite.name);
        Assert.False(Shown("ShopPage4"));
        Assert.Equal("UI/Tag_Selected", Get<Image>("ShopTag1").sprite.name);
        Assert.Equal(0.5, Get<Scrollbar>("ShopTagScrollbar").value, 2);

        // When every tag fits there is nothing to scroll.
        HomeScene.Set(tags, ("maxShowTagCount", 5)).TagOn(4);
        StandIn.Run(0.5f);
        Assert.Equal(0, Get<Scrollbar>("ShopTagScrollbar").value, 2);
    }

    /// <summary>
    /// Builds a bare RouletteElement and sets its e_RouletteReward through HomeScene.Set, which
    /// returns the element.
    /// </summary>
    static RouletteElement Element(E_RouletteReward _reward) => HomeScene.Set(new RouletteElement(), ("e_RouletteReward", _reward));

    [Fact]
    public void RewardsGrantShellsAndTicketsByTheirNameAndDressesOnceWithAWarningAfter()
    {
        Start(("Ticket", 4));
        InAppRewardPopup popup = Get<InAppRewardPopup>("RewardPopup");
        Roulette roulette = Get<Roulette>("Roulette_1500");
        popup.GetRouletteReward(roulette, Element(E_RouletteReward.Pear_3000), false);
        // Pear_3000 adds 3000 shells to a zero balance, and a shell reward shows the ad button.
        Assert.Equal(3000, MoneyData.Pear);
        Assert.Equal("거북이가 숨긴보물\n<color=#0045FF>조개 3000개</color>을(를) 얻었습니다.", TextOf("RewardText"));
        Assert.True(Shown("RewardAdsButton"));

        popup.GetRouletteReward(roulette, Element(E_RouletteReward.Ticket_5), false);
        // 4 + 5 = 9 goes past the cap of 5 that AddTicket keeps when extra is false.
        Assert.Equal(9, TicketData.Instance.Ticket);
        Assert.Equal("Icon/Ticket", Get<Image>("RewardIcon").sprite.name);
        Assert.False(Shown("RewardAdsButton"));

        // The first Acc reward marks dress 750 bought; the second finds it owned and shows the
        // warning but keeps the dress icon.
        popup.GetRouletteReward(roulette, Element(E_RouletteReward.Acc), false);
        Assert.True(DressBoughtData.GetBoughtDress(750));
        Assert.Equal("거북이가 숨긴보물\n<color=#0045FF>진주 목걸이</color>을(를) 얻었습니다.", TextOf("RewardText"));
        popup.GetRouletteReward(roulette, Element(E_RouletteReward.Acc), false);
        Assert.Equal("이미 있는 옷이에요....", TextOf("RewardText"));
        Assert.Equal("Icon/acc_750", Get<Image>("RewardIcon").sprite.name);
    }

    [Fact]
    public void EachRouletteTellsItsOwnStoryInEnglish()
    {
        Start();
        LanguageContainer.ChangeLanguage(E_Language.English);
        InAppRewardPopup popup = Get<InAppRewardPopup>("RewardPopup");
        // Each roulette puts its own story text around the same colored reward name.
        popup.GetRouletteReward(Get<Roulette>("Roulette_Ads"), Element(E_RouletteReward.Pear_100), true);
        Assert.Equal("You find <color=#0045FF>100 chell</color> with blessing of King Clam", TextOf("RewardText"));
        popup.GetRouletteReward(Get<Roulette>("Roulette_1500"), Element(E_RouletteReward.Ticket_1), false);
        Assert.Equal("You find <color=#0045FF>1 ticket</color> hidden by turtle", TextOf("RewardText"));
    }

    [Fact]
    public void RetryIsFreeOnTheAdsRouletteAndChargesThePaidOne()
    {
        Start(("Pear", 5000));
        InAppRewardPopup popup = Get<InAppRewardPopup>("RewardPopup");
        // The ads roulette takes no shells; after 134 frames its reward popup is up.
        Get<Roulette>("Roulette_Ads").Spin();
        Assert.Equal(5000, MoneyData.Pear);
        StandIn.Run(2.1f);
        int pear = MoneyData.Pear;
        // Retry on the ads roulette costs nothing, and 38 frames later its button is still locked.
        popup.Retry();
        StandIn.Run(0.6f);
        Assert.Equal(pear, MoneyData.Pear);
        Assert.False(Get<Button>("Roulette_Ads").interactable);

        StandIn.Run(2);
        Get<Roulette>("Roulette_1500").Spin();
        StandIn.Run(2.1f);
        pear = MoneyData.Pear;
        popup.Retry();
        StandIn.Run(0.6f);
        // Retry on the 1500 roulette costs 2000 shells, shown as -2000.
        Assert.Equal(pear - 2000, MoneyData.Pear);
        Assert.Equal("-2000", TextOf("RewardReCount"));
    }

    [Fact]
    public void TheNewDancePopupWithoutTicketsOpensTheTicketTabAndCloses()
    {
        Start(("Ticket", 0));
        SoloGetDancePopup popup = Get<SoloGetDancePopup>("GetDancePopup");
        popup.OpenPopup();
        // With no tickets, Init shows the no-ticket notice, and ToSolo then opens the ticket tab
        // of the shop and closes the popup.
        popup.Init(1);
        Assert.True(Shown("GetDanceNoTicket"));
        popup.ToSolo();
        Assert.True(Shown("ShopPage1") && !Shown("GetDancePopup"));
    }

    [Fact]
    public void WithoutTicketsSoloOpensTheTicketTabAndClosesTheDuplicatePopup()
    {
        Start(("Ticket", 0));
        // Without tickets, ToSolo opens the ticket tab instead of loading Solo, and 64 frames
        // later the scene is still Home.
        Get<SoloButton>("SoloButton").ToSolo();
        Assert.True(Shown("ShopPage1"));
        Get<SoloGetHadDancePopup>("HadDancePopup").OpenPopup();
        Get<SoloGetHadDancePopup>("HadDancePopup").ToSolo();
        Assert.False(Shown("HadDancePopup"));
        StandIn.Run(1);
        Assert.Equal("Home", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AMissAfterTheFirstHitFailsTheRestAndKeepsTheHit()
    {
        Start();
        Get<RhytymGameNote>("Note1").Good();
        // A miss on the second note after the first hit shows the long-note miss, hides the second
        // note and ends the hold; the Perfect that follows changes nothing.
        Get<RhytymGameNote>("Note2").Miss(true);
        Get<RhytymGameNote>("Note2").Perfect();
        Assert.True(Shown("LongNoteMiss") && Shown("Note1") && !Shown("Note2"));
        Assert.Equal(new[] { true, false }, Get<RhythmGameLongNote>("LongNote").IsGood);
        Assert.False(RhythmGameLongNote.IsPlay);
    }
}
