/*
 * Checks sign-in, answering a level, tips and energy, the gift after a win and the monster
 * collection, each driven only through the Play helpers. Every test begins with Start or SignedIn.
 * These replace the saved preferences with an in-memory set and reload the scene with new
 * PlayerData, ADMgr and event handlers, so no test depends on another's state. Click presses a
 * button and then runs one frame. Objects are found by the end of their path, among shown objects
 * only.
 */
using QFramework;
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
    [Fact]
    public void SignInIsOfferedOnceADay()
    {
        // With nothing saved this is a first launch, so the sign-in view is up and the main panel
        // is not shown yet.
        Start();
        Assert.False(IsShown("UIMainPanel(Clone)"));
        Assert.Equal("第1天", Text("txt_day"));
        // The single claim records day one and leaves 4 tips and 3 energy. The hero name and
        // collection button stay hidden while no level has been won.
        Click("btn_get");
        Assert.Equal(1, Player.signInDayNum);
        Assert.Equal("4", Text("txt_tips"));
        Assert.Equal("3", Text("txt_energy"));
        Assert.False(IsShown("heroName"));
        Assert.False(IsShown("btn_collect"));

        // Restart keeps the preferences written so far, so this is a second launch on the same day
        // and the main panel shows at once.
        Restart();
        Assert.True(IsShown("UIMainPanel(Clone)"));
        Assert.Equal(4, Player.tipsCards);
        // Sending the show-sign-in event again on the same day shows neither claim button.
        TypeEventSystem.Send<GameShowSignInUI>();
        Assert.False(IsShown("btn_get"));
        Assert.False(IsShown("btn_double"));
    }

    [Fact]
    public void DoubleSignInGivesTwiceTheAward()
    {
        Start();
        // The double claim ends at 5 tips and 4 energy, one more of each than btn_get leaves, and
        // also goes straight to the main panel.
        Click("btn_double");
        Assert.Equal(5, Player.tipsCards);
        Assert.Equal(4, Player.energyNum);
        Assert.True(IsShown("UIMainPanel(Clone)"));
    }

    [Fact]
    public void RightAnswerWinsTheLevelAndCollectsOnce()
    {
        // Two energy keeps the answer from taking the no-energy path. Winning level 0 raises the
        // record, adds the first monster, opens the gift panel and names title A1 on the unlock
        // panel.
        SignedIn(("my_energy", 2));
        Click("btn_start");
        Answer(RightOption(0));
        Assert.Equal(1, Player.historyBarrierNum);
        Assert.Equal(1, Player.collectMonsterNum);
        Assert.True(IsShown("UIGiftPanel(Clone)"));
        Assert.Equal(Singleton<DataConfigHeroName>.Instance.GetContentByKeyAndType("A1", ConfigHeroNameType.name), Text("UIUnlockPanel(Clone)/txt_name"));
        Click("UIUnlockPanel(Clone)/btn_ok");

        // Answering level 0 again after the unlock panel is dismissed must not count a second win.
        // The record, collection and highest title stay at 1, and no unlock panel shows.
        Answer(RightOption(0));
        Assert.Equal(1, Player.historyBarrierNum);
        Assert.Equal(1, Player.collectMonsterNum);
        Assert.Equal(1, Player.maxHeroNameLevel);
        Assert.False(IsShown("UIUnlockPanel(Clone)"));
    }

    [Fact]
    public void WrongAnswerCostsOneEnergyAndShowsTheErrorView()
    {
        SignedIn(("my_energy", 2));
        Click("btn_start");
        // Picks a wrong option: 1 when the right one is 0, otherwise 0.
        Answer(RightOption(0) == 0 ? 1 : 0);
        // The game panel's own counter is read by its full path, and it shows energy dropping from
        // 2 to 1.
        Assert.Equal("1", Text("UIGamePanel(Clone)/txt_energy"));
        Click("errorView/btn_error");
        Assert.False(IsShown("errorView"));
        Assert.Equal(0, Player.historyBarrierNum);
    }

    [Fact]
    public void WithNoEnergyAnAnswerPlaysAnAdInsteadOfBeingJudged()
    {
        SignedIn(("my_energy", 1));
        Click("btn_start");
        // ChoiceError is called directly so that the answer below finds no energy left. Energy
        // then reads 1, with no win and no gift.
        Player.ChoiceError();
        Answer(RightOption(0));
        Assert.Equal(1, Player.energyNum);
        Assert.Equal(0, Player.historyBarrierNum);
        Assert.False(IsShown("UIGiftPanel(Clone)"));
    }

    [Fact]
    public void TipsUseACardOrAnAdAndEnergyAnAd()
    {
        // The first btn_tips spends the only card and shows Q1's tip text. The second, with no
        // cards left, ends with the counter at 1, and btn_energy raises energy from 2 to 3.
        SignedIn(("my_energy", 2), ("my_tipsNum", 1));
        Click("btn_start");
        Click("btn_tips");
        Assert.Equal("0", Text("UIGamePanel(Clone)/txt_tips"));
        Assert.Equal(Singleton<DataConfigQuestion>.Instance.GetContentByKeyAndType(ConfigQuestionKey.Q1, ConfigQuestionType.tips), Text("txt_tipsInfo"));

        Click("btn_tips");
        Assert.Equal("1", Text("UIGamePanel(Clone)/txt_tips"));
        Click("btn_energy");
        Assert.Equal("3", Text("UIGamePanel(Clone)/txt_energy"));
    }

    [Fact]
    public void GiftTakenThenSharedGivesTheShownAmountsAndOpensTheNextLevel()
    {
        SignedIn(("my_energy", 2), ("my_tipsNum", 0));
        Click("btn_start");
        Answer(RightOption(0));
        Click("btn_watchAd");
        // The first character of each amount label is skipped before parsing.
        var energyShown = int.Parse(Text("GotGiftAndShareTc/txt_energynum").Substring(1));
        var tipsShown = int.Parse(Text("GotGiftAndShareTc/txt_tipsnum").Substring(1));
        // The gift is either energy or tips. If the energy icon is shown, energy rose from 2 by
        // its amount and tips stay 0; otherwise tips equal their shown amount and energy stays 2.
        Assert.Equal(IsShown("GotGiftAndShareTc/energy") ? (2 + energyShown, 0) : (2, tipsShown), (Player.energyNum, Player.tipsCards));
        Assert.Equal(1, Player.historyGiftLevel);

        var (energy, tips) = (Player.energyNum, Player.tipsCards);
        Click("btn_share");
        // Sharing adds twice each shown amount on top of what the gift left.
        Assert.Equal((energy + 2 * energyShown, tips + 2 * tipsShown), (Player.energyNum, Player.tipsCards));
        Click("GotDoubleAwardTc/btn_back");
        Assert.False(IsShown("UIGiftPanel(Clone)"));
        Assert.Equal("第2关", Text("UIGamePanel(Clone)/txt_barrierNum"));
    }

    [Fact]
    public void GiftLeftShowsTheWinViewThenTheNextLevel()
    {
        SignedIn(("my_energy", 2));
        Click("btn_start");
        Answer(RightOption(0));
        // Leaving the gift untaken shows the win view, and its next button opens the second level.
        Click("UIGiftPanel(Clone)/btn_back");
        Assert.False(IsShown("UIGiftPanel(Clone)"));
        Assert.True(IsShown("winView/flower"));
        Click("winView/btn_next");
        Assert.Equal("第2关", Text("UIGamePanel(Clone)/txt_barrierNum"));

        // Going home shows the new record on the main panel. Now that a level is won, the
        // collection button and hero name appear, which were hidden after the first sign-in.
        Click("btn_home");
        Assert.Equal("第2关", Text("UIMainPanel(Clone)/txt_barrierNum"));
        Assert.True(IsShown("btn_collect"));
        Assert.True(IsShown("heroName"));
    }

    [Fact]
    public void CollectionShowsTheCollectedMonstersOnly()
    {
        // With one monster collected, the counter reads 1/10 and the first item shows monster1's
        // name and description. The tenth item, index 9, shows ??? in place of its name.
        SignedIn(("my_collectMonsterNum", 1));
        Click("btn_collect");
        Assert.Equal("1/10", Text("txt_num"));
        Assert.Equal("九尾狐", Text("monsterItemPrefabs(Clone)/txt_name"));
        Assert.Equal("青丘之山的九尾之狐", Text("monsterItemPrefabs(Clone)/txt_des"));
        Assert.Equal("???", Text("monsterItemPrefabs(Clone)/txt_name", 9));
        Click("UICollectPanel(Clone)/btn_back");
        Assert.False(IsShown("UICollectPanel(Clone)"));
    }
}
