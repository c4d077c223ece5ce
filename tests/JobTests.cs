/*
 * Plays the home screen through its jobs. Each test rebuilds the scene over a few saved values
 * with Start, calls component methods directly, and advances the simulated clock with StandIn.Run
 * before reading results. Results come back from named scene objects: texts, image colors and
 * sprite names, button interactability, animator parameters, scrollbar values, PlayerPrefs, and
 * the shell and ticket totals. Sounds, store answers and ads appear only as console lines, so
 * those checks capture the console with Logged. StandIn.Run rounds seconds to whole frames of 1/64
 * s, so Run(1.5f) is 96 frames and Run(0.1f) is 6.
 */
using System.Linq;
using Home;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of the home screen, played as the host plays it.
public class JobTests : SceneTest
{
    [Fact]
    public void StageInfoDimsIconsPastTheClearedCountAndEasesTheBar()
    {
        Start(("NowStage", 3));
        // Waiting 96 frames before reading lets the eased progress bar reach its width, which is
        // compared to two decimal places.
        StandIn.Run(1.5f);
        Assert.Equal("STAGE 2", TextOf("StageText"));
        Assert.Equal("(2/50)", TextOf("ProgressText"));
        // The icon of the stage shown stays white and the one past it is dimmed to 0.3 grey; Color
        // compares each channel exactly.
        Assert.Equal(Color.white, Get<Image>("StageIcon2").color);
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f), Get<Image>("StageIcon3").color);
        Assert.Equal(16, Get<Image>("ProgressFill").rectTransform.rect.width, 2);
    }

    [Fact]
    public void LevelUpPaysShellsShowsTheNextCostAndLepieJumpsThenDancesHome()
    {
        Start(("Pear", 1000));
        // LevelUp runs inside Logged because the level-up sound appears only as a console line:
        // PlayClipAtPoint logs the clip's name, and Resources.Load names each clip by its path.
        string log = Logged(() => Get<SkillButton>("1").LevelUp());
        // 1000 shells less the level-one cost of 100 leave 900, and the next level is priced at
        // 200.
        Assert.Equal(900, MoneyData.Pear);
        Assert.Equal("LV. 2", TextOf("SkillLevel1"));
        Assert.Equal("200", TextOf("SkillCost1"));
        Assert.True(Get<ParticleSystem>("SkillParticle1").isPlaying && Get<ParticleSystem>("LepieParticle").isPlaying);
        Assert.Contains("Sound/LevelUp", log);
        // The hat already shows dance 3001 right after the level-up, before any frame has run.
        Assert.Equal(3001, Dance("LepieHat"));
        // After 6 frames the button is still enlarged; after 96 more, Lepie is back on the home
        // dance and the button is at scale 1.
        StandIn.Run(0.1f);
        Assert.True(HomeScene.Objects["1"].transform.localScale.x > 1);
        StandIn.Run(1.5f);
        Assert.Equal(LepieDanceTest.GetHomeDanceValue, Dance("Lepie"));
        Assert.Equal(1, HomeScene.Objects["1"].transform.localScale.x);
    }

    [Fact]
    public void ToDressOpensTheShopOnTheDressTabAndEasesTheScrollbar()
    {
        Start();
        // ToDress opens the shop at once and leaves the selected tab's button non-interactable,
        // but the scrollbar reaches its end only after 32 frames.
        Get<ToInApp>("ToInApp").ToDress();
        Assert.True(Shown("Shop") && Shown("ShopPage4"));
        Assert.False(Get<Button>("ShopTag4").interactable);
        StandIn.Run(0.5f);
        Assert.Equal(1, Get<Scrollbar>("ShopTagScrollbar").value, 2);
    }

    [Fact]
    public void AShellProductAsksThroughItsPopupAndTheStoreAnswersUnpaid()
    {
        Start();
        Get<ToInApp>("ToInApp").ToPear();
        // Ask fills the purchase popup from the second shell product before anything is bought.
        Get<PearInAppButton>("PearProduct2").Ask();
        Assert.Equal("550", TextOf("InAppCount"));
        Assert.Equal("8.99", TextOf("InAppCost"));
        Assert.Equal("Icon/Pear_2", Get<Image>("InAppIcon").sprite.name);
        // The store reports the product unpaid, the popup closes, and the balance stays 0 because
        // no Pear value was saved.
        Assert.Contains("IAP: pear_550 not paid", Logged(() => Get<InAppPopup>("InAppPopup").Buy()));
        Assert.False(Shown("InAppPopup"));
        Assert.Equal(0, MoneyData.Pear);
        Get<ToInApp>("ToInApp").ToTicket();
        // Ticket products are bought straight from their button with no popup, passing null as the
        // pointer event data.
        Assert.Contains("IAP: ticket_5 not paid", Logged(() => Get<Button>("TicketProduct").OnPointerClick(null)));
    }

    [Fact]
    public void ThePaidRouletteChargesSpinsAndRewardsThenCloseGivesTheButtonBack()
    {
        Start(("Pear", 1000));
        // Spin takes the 500 shells at once and locks the button; 2.1 s is 134 frames, after which
        // the reward popup is up.
        Get<Roulette>("Roulette_500").Spin();
        Assert.Equal(500, MoneyData.Pear);
        Assert.False(Get<Button>("Roulette_500").interactable);
        StandIn.Run(2.1f);
        Assert.True(Shown("RewardPopup"));
        // The test does not fix which reward is won, so it checks only the Korean story before the
        // colored name and the ending after it.
        Assert.StartsWith("소라의 선물소리를 듣고\n<color=#0045FF>", TextOf("RewardText"));
        Assert.EndsWith("</color>을(를) 얻었습니다.", TextOf("RewardText"));
        // Only closing the reward popup makes the button interactable again.
        Get<InAppRewardPopup>("RewardPopup").ClosePopup();
        Assert.True(Get<Button>("Roulette_500").interactable);
    }

    [Fact]
    public void TheTicketCountdownRunsFromFifteenMinutesAfterSpendingAndIsSaved()
    {
        Start();
        Assert.Equal("5", TextOf("TicketCount"));
        // Spending one of the default five tickets starts the refill countdown at 15:00; 3 s is
        // 192 frames, leaving 14:57.
        Get<TicketUI>("TicketUI").TicketMinusDebug();
        StandIn.Run(3);
        Assert.Equal("4", TextOf("TicketCount"));
        Assert.Equal("14:57", TextOf("TicketLeftTime"));
        Assert.Equal(4, PlayerPrefs.GetInt("Ticket"));

        // Hidden and shown again, the countdown goes on from where it was.
        HomeScene.Objects["TicketUI"].SetActive(false);
        // Deactivating sent OnDisable and stopped the object's coroutines; reactivating sends only
        // OnEnable, because Awake has already run.
        HomeScene.Objects["TicketUI"].SetActive(true);
        Assert.StartsWith("14:5", TextOf("TicketLeftTime"));
    }

    [Fact]
    public void SoloSpendsATicketAndLoadsTheSoloScene()
    {
        Start();
        // ToSolo spends a ticket at once, shows the fade, raises the ticket animation and counts
        // the spend for the quest; the scene changes only after 64 frames.
        Get<SoloButton>("SoloButton").ToSolo();
        Assert.Equal("4", TextOf("TicketCount"));
        Assert.True(Shown("Fade") && Get<Animator>("TicketAnimator").GetBool("Appear"));
        Assert.Equal(1, PlayerPrefs.GetInt("Quest_Ticket_Minus"));
        StandIn.Run(1);
        Assert.Equal("Solo", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheNewDancePopupShowsTheDanceAndClosingOpensTheDanceListAtIt()
    {
        Start();
        SoloGetDancePopup popup = Get<SoloGetDancePopup>("GetDancePopup");
        popup.OpenPopup();
        // OpenPopup comes before Init, which fills the title, star rank and text for dance 210 and
        // sets the costume sprite.
        popup.Init(210);
        Assert.Equal("소라 춤", TextOf("GetDanceTitle"));
        Assert.Equal("(3성)", TextOf("GetDanceStar"));
        Assert.Equal("소라 춤을(를) 획득하였습니다!", TextOf("GetDanceText"));
        Assert.Equal("Costume/cloth_0", Get<Image>("Costume_cloth").sprite.name);
        // After 160 frames, the popup's dancer is animating and its accessory layer plays dance
        // 210.
        StandIn.Run(2.5f);
        Assert.True(Get<LepieDanceTest>("PopupLepie").IsAnimating);
        Assert.Equal(210, Dance("PopupLepieAcc"));
        popup.ClosePopup();
        // Six frames after closing, the dance list is open with its second tag selected and
        // scrolled to 1 - 2/7, about 0.714, checked to three places.
        StandIn.Run(0.1f);
        Assert.True(Shown("DanceList") && !Shown("GetDancePopup"));
        Assert.False(Get<Button>("DanceTag2").interactable);
        Assert.Equal(1 - 2 / 7f, Get<Scrollbar>("DanceScrollbar2").value, 3);
    }

    [Fact]
    public void TheDuplicateDancePopupPaysShellsByStarRankAndPlaysAgain()
    {
        Start();
        SoloGetHadDancePopup popup = Get<SoloGetHadDancePopup>("HadDancePopup");
        popup.OpenPopup();
        // Init for a dance already owned pays 310 shells at once, and its text is built from the
        // localized dance name.
        popup.Init(101);
        Assert.Equal(310, MoneyData.Pear);
        Assert.Equal("310", TextOf("HadDancePear"));
        Assert.Equal("Icon/Dance_101", Get<Image>("HadDanceIcon").sprite.name);
        Assert.Equal("이미 보유하고 있는 조개 춤을(를) 얻어 310조개를 얻었습니다", TextOf("HadDanceText"));
        // Changing the language rewrites the shown text in place, without calling Init again.
        LanguageContainer.ChangeLanguage(E_Language.English);
        Assert.Equal("Get 310 shells! (Got the same Clam Dance card already)", TextOf("HadDanceText"));
        popup.ToSolo();
        // ToSolo here spends one of the default five tickets.
        Assert.Equal(4, TicketData.Instance.Ticket);
    }

    [Fact]
    public void TheContestNeedsSixDeckDances()
    {
        // Enumerable.Range(0, 5) saves deck slots 0 to 4, one short of six, so the first check
        // shows the popup; saving slot 5 lets the second check load StageChoice.
        Start(Enumerable.Range(0, 5).Select(i => ("DanceDeck_" + i, 1)).ToArray());
        Get<ToContestButton>("ContestButton").CheckToContest();
        Assert.True(Shown("NoDeckPopup"));
        PlayerPrefs.SetInt("DanceDeck_5", 1);
        Get<ToContestButton>("ContestButton").CheckToContest();
        Assert.Equal("StageChoice", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TouchingLepieSometimesPlaysTheTouchDanceThenTheHomeDance()
    {
        Start();
        // A touch only sometimes starts dance 3003, so touching repeats up to 200 times until it
        // does; if it never does, the assertion below fails.
        for (int i = 0; i < 200 && Dance("Lepie") != 3003; i++)
            Get<TouchLepieEmotion>("Lepie").SetLepie();
        Assert.Equal(3003, Dance("LepieShoes"));
        // After 160 frames, the shoes layer is back on the home dance.
        StandIn.Run(2.5f);
        Assert.Equal(LepieDanceTest.GetHomeDanceValue, Dance("LepieShoes"));
    }

    [Fact]
    public void LabelsFollowTheLanguage()
    {
        Start();
        LanguageContainer.ChangeLanguage(E_Language.English);
        Assert.Equal("Perfect score goes up", TextOf("SkillDiscript1"));
        LanguageContainer.ChangeLanguage(E_Language.Korea);
        Assert.Equal("퍼펙트 점수가 올라갑니다", TextOf("SkillDiscript1"));
    }

    [Fact]
    public void TheDancersPartsDanceInStepAndTheBattleAnimatorToggles()
    {
        Start();
        Get<LepieDanceTest>("Lepie").Dance(210);
        Assert.All(new[] { "Lepie", "LepieHat", "LepieCloth", "LepieShoes", "LepieAcc" }, part => Assert.Equal(210, Dance(part)));
        // Disturbance(true) raises the disturbance flag and sets the cloth layer's dance value to
        // 0.
        Get<LepieDanceTest>("Lepie").Disturbance(true);
        Assert.True(Get<Animator>("LepieDisturbance").GetBool("Disturbance"));
        Assert.Equal(0, Dance("LepieCloth"));
    }

    [Fact]
    public void TheLongNoteIsHeldFromItsFirstHitToItsSecond()
    {
        Start();
        // A Perfect on the first note starts the hold and a Good on the second ends it; both hits
        // count as good.
        Get<RhytymGameNote>("Note1").Perfect();
        Assert.True(RhythmGameLongNote.IsPlay);
        Get<RhytymGameNote>("Note2").Good();
        Assert.False(RhythmGameLongNote.IsPlay);
        Assert.Equal(new[] { true, true }, Get<RhythmGameLongNote>("LongNote").IsGood);
    }

    [Fact]
    public void HitWindowsAreTheNotesSpanOnItsNodeSlidBackInside()
    {
        Start();
        Vector2[] left = HomeScene.NodeIndexes[0].Range, right = HomeScene.NodeIndexes[1].Range;
        // Float bounds widened to double carry binary error, since 0.1f is not exactly 0.1, so the
        // inexact ends are rounded to three places before the tuples are compared.
        Assert.Equal((0, 0.1, 0, 0.12), (left[0].x, System.Math.Round(left[0].y, 3), left[1].x, System.Math.Round(left[1].y, 3)));
        Assert.Equal((0.9, 1, 0.88, 1), (System.Math.Round(right[0].x, 3), right[0].y, System.Math.Round(right[1].x, 3), right[1].y));
    }

    [Fact]
    public void TheAdPanelShowsVideosAndTheBanner()
    {
        Start();
        TempAd ad = Get<TempAd>("TempAd");
        string log = Logged(() => { ad.ShowRv(); ad.ShowIs(); ad.ShowBn(); ad.HideBn(); });
        // Console lines are split, trimmed and rejoined with | so that line endings and blank
        // lines do not matter; show rv is logged between the rewarded video and the interstitial.
        Assert.Equal("Ad: rewarded video|show rv|Ad: interstitial|Ad: banner shown|Ad: banner hidden", string.Join("|", log.Split('\n', System.StringSplitOptions.RemoveEmptyEntries | System.StringSplitOptions.TrimEntries)));
    }
}
