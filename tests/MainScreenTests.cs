/*
 * Checks the main-screen rules kept across launches, the title chooser, the data tables, DAction,
 * reward ads and the update check. Timed rules are set up by saving timestamps relative to Now, in
 * seconds, before SignedIn reloads the scene, so Now - 86400 reads as one day earlier. Values the
 * game saves are read back through PlayerPrefs. The update tests call Load with a version source
 * and then run a frame before the panel is checked.
 */
using System.IO;
using QFramework;
using UnityEngine;
using Xunit;
using static Play;

public class MainScreenTests
{
    [Fact]
    public void NewDayTopsUpTipsToThreeAndKeepsHigherEnergy()
    {
        // A login one day ago counts as a new day. A tip count below 3 is raised to 3 and saved,
        // while energy of 5, above the refill cap, is left alone.
        SignedIn(("my_loginTimer", Now - 86400), ("my_tipsNum", 1), ("my_energy", 5));
        Assert.Equal("3", Text("txt_tips"));
        Assert.Equal("5", Text("txt_energy"));
        Assert.Equal("3", PlayerPrefs.GetString("my_tipsNum", ""));
    }

    [Fact]
    public void EnergyRefillsOneATenMinutesUpToTwo()
    {
        // At one point per ten minutes, 35 minutes would give 0 + 3 = 3, but the refill stops at
        // 2.
        SignedIn(("my_energy", 0), ("my_addEnergyTimer", Now - 35 * 60));
        Assert.Equal("2", Text("txt_energy"));

        // After only 5 minutes nothing is added. The first frame then writes txt_time, which must
        // begin with 0.
        SignedIn(("my_energy", 0), ("my_addEnergyTimer", Now - 5 * 60));
        Assert.Equal(0, Player.energyNum);
        Scene.RunFrame();
        Assert.StartsWith("0", Text("txt_time"));
    }

    [Fact]
    public void AdsOnTheMainScreenGiveEnergyAndTips()
    {
        SignedIn(("my_energy", 2), ("my_tipsNum", 0));
        // OK on the prompt adds one energy and closes it. The same prompt for tips adds one tip,
        // and No closes it without changing the count.
        Click("energy_add");
        Assert.Equal("是否观看广告增加 1 点体力", Text("addNum/txt_add"));
        Click("addNum/btn_ok");
        Assert.Equal("3", Text("txt_energy"));
        Assert.False(IsShown("addNum"));

        Click("tips_add");
        Click("addNum/btn_ok");
        Assert.Equal("1", Text("txt_tips"));

        Click("tips_add");
        Click("addNum/btn_no");
        Assert.False(IsShown("addNum"));
        Assert.Equal(1, Player.tipsCards);
    }

    [Fact]
    public void StartWithNoEnergyOffersAnAdThenOpensTheLevel()
    {
        // With no energy, Start asks for an ad first, and OK opens level one with the single point
        // gained.
        SignedIn(("my_energy", 0));
        Click("btn_start");
        Assert.Equal("体力不足，是否观看广告增加 1 点体力", Text("addNum/txt_add"));
        Click("addNum/btn_ok");
        Assert.False(IsShown("UIMainPanel(Clone)"));
        Assert.Equal("第1关", Text("UIGamePanel(Clone)/txt_barrierNum"));
        Assert.Equal(1, Player.energyNum);
    }

    [Fact]
    public void LevelsPastTheRecordAreLocked()
    {
        // A record of 2 makes the main screen offer the third level. Of the ten level buttons,
        // only those past index 2 show a lock.
        SignedIn(("my_energy", 2), ("my_historyBarrierNum", 2), ("my_MaxHeroNameLevel", 2), ("my_curHeroNameLevel", 2));
        Assert.Equal("第3关", Text("txt_barrierNum"));
        for (int i = 0; i < 10; i++)
        {
            Assert.Equal(i > 2, Find("barrierChoicePrefabs(Clone)", i).transform.Find("barrier_lock").gameObject.activeSelf);
        }

        // Locked index 3 leaves the main panel up, while unlocked index 1 opens the second level.
        Click("barrierChoicePrefabs(Clone)", 3);
        Assert.True(IsShown("UIMainPanel(Clone)"));
        Click("barrierChoicePrefabs(Clone)", 1);
        Assert.Equal("第2关", Text("UIGamePanel(Clone)/txt_barrierNum"));
    }

    [Fact]
    public void ChoosingAnUnlockedTitleShowsAndKeepsIt()
    {
        // Current title 2 shows A2's name. Find counts only shown matches, so a second take button
        // exists, no third one is shown, and the third item's name is a white ???.
        SignedIn(("my_historyBarrierNum", 3), ("my_MaxHeroNameLevel", 2), ("my_curHeroNameLevel", 2));
        var titles = Singleton<DataConfigHeroName>.Instance;
        Assert.Equal(titles.GetContentByKey("A2")[ConfigHeroNameType.name], Text("heroName/Text"));
        Click("heroName/btn_change");
        Assert.NotNull(Find("heroNameItemPrefabs(Clone)/btn_got", 1));
        Assert.Null(Find("heroNameItemPrefabs(Clone)/btn_got", 2));
        Assert.Equal("<color=#FFFFFF>???</color>", Text("heroNameItemPrefabs(Clone)/txt_name", 2));

        // The first take button switches the name to A1's, closes the chooser and saves 1 as the
        // current title.
        Click("heroNameItemPrefabs(Clone)/btn_got");
        Assert.Equal(titles.GetContentByKey("A1")[ConfigHeroNameType.name], Text("heroName/Text"));
        Assert.False(IsShown("heroNameShowTc"));
        Assert.Equal("1", PlayerPrefs.GetString("my_curHeroNameLevel", ""));
    }

    [Fact]
    public void DataTablesAreReadByKey()
    {
        // RightOption returns -1 when the answer is not among the '|'-separated options, so each
        // of the first ten questions must contain its answer.
        for (int level = 0; level < 10; level++)
        {
            Assert.True(RightOption(level) >= 0);
        }
        // Unlock levels of A1 to A8 must rise strictly and stay at most 10. Starting unlockLevel
        // at 0 makes A1 need at least 1.
        int unlockLevel = 0;
        for (int i = 1; i <= 8; i++)
        {
            int next = DXUtils.StringToInt(Singleton<DataConfigHeroName>.Instance.GetContentByKeyAndType("A" + i, ConfigHeroNameType.unlockLevel));
            Assert.InRange(next, unlockLevel + 1, 10);
            unlockLevel = next;
        }
        Assert.Equal("九尾狐", Singleton<DataConfigGodMonster>.Instance.GetContentByKeyAndType("monster1", ConfigGodMonsterType.name));
    }

    [Fact]
    public void DActionRunsAHandlerAddedTwiceOnce()
    {
        var action = new DAction();
        int runs = 0;
        System.Action handler = () => runs++;
        action.Add(handler);
        action.Add(handler);
        action.Invoke();
        Assert.Equal(1, runs);
    }

    [Fact]
    public void RewardAdRunsItsCallbackWhenShownAfterLoadingOrPreloaded()
    {
        // An empty URL gives a new ADMgr, and the first play runs its callback exactly once.
        Load("");
        int runs = 0;
        Singleton<ADMgr>.Instance.PlayRewardVideoAd(() => runs++);
        Assert.Equal(1, runs);

        // Checking the ad state alone must not rerun the earlier callback. The next play runs only
        // its own callback, bringing runs to 2.
        Singleton<ADMgr>.Instance.CheckRewardVideoAdState();
        Assert.Equal(1, runs);
        Singleton<ADMgr>.Instance.PlayRewardVideoAd(() => runs++);
        Assert.Equal(2, runs);
    }

    [Fact]
    public void VersionFileWithANewerVersionShowsTheUpdatePanel()
    {
        var file = Path.GetTempFileName();
        File.WriteAllText(file, "{\"android\": {\"version\": \"1.1.0\", \"downUrl\": \"u\"}}");
        Load(new System.Uri(file).AbsoluteUri);
        Scene.RunFrame();
        Assert.True(IsShown("updateObj"));
        Click("btn_dontUpdate");
        Assert.False(IsShown("updateObj"));

        File.WriteAllText(file, "{\"android\": {\"version\": \"1.0.0\"}}");
        // A plain path is read the same way, and published 1.0.0 leaves the panel hidden.
        Load(file);
        Scene.RunFrame();
        Assert.False(IsShown("updateObj"));
    }

    [Fact]
    public void VersionsCompareDottedPartByPart()
    {
        // Versions compare part by part: 1.0.0 is not behind 0.12.0 even though 12 > 0 in the
        // second part, and 1.10.0 is behind 2.0.0 because the first part decides.
        foreach (var (version, published, shown) in new[] { ("1.0.0", "0.12.0", false), ("1.10.0", "2.0.0", true) })
        {
            // Each case reloads and edits the returned Config before any frame runs, so the frame
            // below checks these values.
            var config = Load("");
            config.version = version;
            config.isCheckLocalVersion = true;
            config.localVersionInfoStr = "{\"android\": {\"version\": \"" + published + "\"}}";
            Scene.RunFrame();
            Assert.Equal(shown, IsShown("updateObj"));
        }
    }
}
