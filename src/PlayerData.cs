/*
 * Keeps the player's progress and resources in memory, loading them from LocalPlayerPrefsCC when
 * the singleton starts and writing most changes back through it. UpdateLoginTimer is the per-login
 * entry point: it may top up tips cards and energy, stamps the login time, then checks sign-in
 * state and the monster collection size. Energy regains one point per full 600 units of
 * TimeTool.GetNowUTCTime since addEnergyTimer, capped at 2. AddEnergy, AddTipsCard,
 * UpdateEnergyNum, LookTips and ChoiceError also send a GameUpdateInfo event so listeners can
 * refresh.
 */
using UnityEngine;
using QFramework;

public class PlayerData : Singleton<PlayerData>
{
    public long loginTimer;//登录时间
    public long addEnergyTimer;//体力时间
    public int curBarrierNum;//当前关数
    public int historyBarrierNum;//历史关数
    public int tipsCards;//提示卡
    public int energyNum;//体力值
    public bool isSignIn;//是否签到
    public int signInDayNum;//签到天数
    public long lastSignTimer;//上次签到时间
    public int curHeroNameLevel;//上次解锁的头像
    public int maxHeroNameLevel;//历史解锁
    public int collectMonsterNum;//收集怪物的数量
    public int maxCollectMonsterNum;//最大收集数量
    public int passLevel;//当前在失败页面的关数
    public int historyGiftLevel; //领取礼物记录

    public bool isAudio = true;//音效开关

    private PlayerData()
    {

    }

    /// <summary>
    /// curBarrierNum, isSignIn and maxCollectMonsterNum are not loaded here, passLevel starts at 0
    /// every time, and isAudio keeps its default of true.
    /// </summary>
    public override void OnSingletonInit()
    {
        Debug.Log("初始化信息");
        loginTimer = LocalPlayerPrefsCC.Instance.GetLoginTimer();
        addEnergyTimer = LocalPlayerPrefsCC.Instance.GetAddEnergyTimer();
        historyBarrierNum = LocalPlayerPrefsCC.Instance.GetHistoryBarrierNum();
        tipsCards = LocalPlayerPrefsCC.Instance.GetTipsCard();
        energyNum = LocalPlayerPrefsCC.Instance.GetEnergy();
        lastSignTimer = LocalPlayerPrefsCC.Instance.GetLastSignInTimer();
        signInDayNum = LocalPlayerPrefsCC.Instance.GetSignInDayNum();
        curHeroNameLevel = LocalPlayerPrefsCC.Instance.GetCurHeroNameLevel();
        maxHeroNameLevel = LocalPlayerPrefsCC.Instance.GetMaxHeroNameLevel();
        collectMonsterNum = LocalPlayerPrefsCC.Instance.GetCollectMonsterNum();
        historyGiftLevel = LocalPlayerPrefsCC.Instance.GetHistoryGiftLevel();
        passLevel = 0;
        Debug.Log(loginTimer);
        Debug.Log(addEnergyTimer);
        Debug.Log(historyBarrierNum);
        Debug.Log(tipsCards);
        Debug.Log(energyNum);
        Debug.Log("签到天数：" + signInDayNum);
    }


    /// <summary>
    /// 更新登录时间
    /// </summary>
    public void UpdateLoginTimer()
    {
        Debug.Log("更新登录时间");
        Debug.Log(TimeTool.GetNowUTCTime());
        // Top-up only raises values, never lowers them: 1 energy becomes 2 and 5 tips cards stay
        // 5. The regen clock restarts from now. This path sends no GameUpdateInfo event.
        if (TimeTool.IsTomorrow(loginTimer))
        {
            addEnergyTimer = TimeTool.GetNowUTCTime();
            if (tipsCards < 3) tipsCards = 3;
            if (energyNum < 2) energyNum = 2;
            LocalPlayerPrefsCC.Instance.SetAddEnergyTimer(addEnergyTimer + "");
            LocalPlayerPrefsCC.Instance.SettipsCard(tipsCards);
            LocalPlayerPrefsCC.Instance.SetEnergy(energyNum);
        }
        // The login time is stored only after the check above, so that check compares against the
        // previous login.
        loginTimer = TimeTool.GetNowUTCTime();
        LocalPlayerPrefsCC.Instance.SetLoginTimer(loginTimer + "");
        //如果是当前日期登录检测签到时间
        CheckSignInTimer();
        CheckMonsterInfo();
    }

    /// <summary>
    /// 检测签到信息
    /// </summary>
    public bool CheckSignInTimer()
    {
        Debug.Log("检测签到时间");
        // isSignIn is never saved and is rebuilt here from lastSignTimer. The streak resets only
        // once it has reached 5 or more: 5 becomes 0, while 3 is kept.
        if (TimeTool.IsTomorrow(lastSignTimer))//未签到
        {
            isSignIn = false;
            if (signInDayNum >= 5)//重置签到天数
            {
                signInDayNum = 0;
                LocalPlayerPrefsCC.Instance.SetSignInDayNum(signInDayNum);
            }
        }
        else//已经签到过
        {
            isSignIn = true;
        }
        return isSignIn;
    }

    /// <summary>
    /// 增加礼物记录
    /// </summary>
    public void AddGiftData()
    {
        historyGiftLevel++;
        LocalPlayerPrefsCC.Instance.SetHistoryGiftLevel(historyGiftLevel);
    }

    /// <summary>
    /// 增加收集数量
    /// </summary>
    public void AddMonsterCollect()
    {
        collectMonsterNum++;
        LocalPlayerPrefsCC.Instance.SetCollectMonsterNum(collectMonsterNum);
    }

    public void CheckMonsterInfo()
    {
        //获取最大收集数量
        maxCollectMonsterNum = System.Enum.GetValues(typeof(ConfigGodMonsterKey)).Length;
    }


    /// <summary>
    /// 签到成功
    /// </summary>
    public void UpdateSignInInfo()
    {
        isSignIn = true;
        // Raising the streak and stamping lastSignTimer lets the next CheckSignInTimer call report
        // the player as signed in.
        signInDayNum++;
        LocalPlayerPrefsCC.Instance.SetSignInDayNum(signInDayNum);
        lastSignTimer = TimeTool.GetNowUTCTime();
        LocalPlayerPrefsCC.Instance.SetLastSignInTimer(lastSignTimer + "");
    }

    /// <summary>
    /// 设置当前英雄UI等级
    /// </summary>
    /// <param name="level"></param>
    public void SetCurHeroNameLevel(int level)
    {
        curHeroNameLevel = level;
        LocalPlayerPrefsCC.Instance.SetCurHeroNameLevel(curHeroNameLevel);
    }

    /// <summary>
    /// 增加传奇解锁
    /// </summary>
    public void AddMaxHeroNameLevel()
    {
        maxHeroNameLevel++;
        LocalPlayerPrefsCC.Instance.SetMaxHeroNameLevel(maxHeroNameLevel);
        // The current level follows the new maximum, so unlocking always selects the newest level.
        curHeroNameLevel = maxHeroNameLevel;
        LocalPlayerPrefsCC.Instance.SetCurHeroNameLevel(curHeroNameLevel);
    }



    /// <summary>
    /// 更新历史关数记录
    /// </summary>
    public void UpdateHistoryBarrierNum(int num)
    {
        // Overwrites the record directly, without the increase and range checks that ChoiceRight
        // applies.
        historyBarrierNum = num;
        LocalPlayerPrefsCC.Instance.SetHistoryBarrierNum(num);
    }
    /// <summary>
    /// 更新当前体力
    /// </summary>
    /// <param name="num"></param>
    public void AddEnergy(int num = 1)
    {
        // There is no cap here, so energy can go above the 2 that UpdateEnergyNum enforces.
        energyNum += num;
        Debug.Log("energyNum" + energyNum);
        LocalPlayerPrefsCC.Instance.SetEnergy(energyNum);
        TypeEventSystem.Send<GameUpdateInfo>();
    }
    /// <summary>
    /// 更新当前道具
    /// </summary>
    /// <param name="num"></param>
    public void AddTipsCard(int num = 1)
    {
        tipsCards += num;
        Debug.Log("tipsCards" + tipsCards);
        LocalPlayerPrefsCC.Instance.SettipsCard(tipsCards);
        TypeEventSystem.Send<GameUpdateInfo>();
    }
    public void setAddEnergyTimer()
    {
        // Restarts the regen clock without changing the energy count.
        addEnergyTimer = TimeTool.GetNowUTCTime();
        LocalPlayerPrefsCC.Instance.SetAddEnergyTimer(addEnergyTimer + "");
    }
    public void UpdateEnergyNum()
    {
        // With 1500 elapsed, 1500 / 600 gives 2 points, and the clock resets to now, so the
        // leftover 300 is dropped. Under 600 elapsed, nothing changes.
        if (TimeTool.GetNowUTCTime() - addEnergyTimer < 10 * 60)
        {
            return;
        }
        energyNum = energyNum + (int)((TimeTool.GetNowUTCTime() - addEnergyTimer) / (10 * 60));
        if (energyNum > 2)
        {
            // The cap also pulls energy above 2, for example from AddEnergy, back down to 2.
            energyNum = 2;
        }
        addEnergyTimer = TimeTool.GetNowUTCTime();
        LocalPlayerPrefsCC.Instance.SetEnergy(energyNum);
        LocalPlayerPrefsCC.Instance.SetAddEnergyTimer(addEnergyTimer + "");
        TypeEventSystem.Send<GameUpdateInfo>();
    }
    public int getEnergyTimer()
    {
        // This is the time left until the next point: 200 elapsed gives 400. It turns negative
        // once more than 600 has passed without a call to UpdateEnergyNum.
        return 10 * 60 - (int)(TimeTool.GetNowUTCTime() - addEnergyTimer);
    }
    public void LookTips()
    {
        // Decrements without a lower bound, so a count of 0 becomes -1.
        tipsCards--;
        LocalPlayerPrefsCC.Instance.SettipsCard(tipsCards);
        TypeEventSystem.Send<GameUpdateInfo>();
    }
    public void ChoiceError()
    {
        // A wrong answer costs one energy, also without a lower bound.
        energyNum--;
        LocalPlayerPrefsCC.Instance.SetEnergy(energyNum);
        TypeEventSystem.Send<GameUpdateInfo>();
    }
    public void ChoiceRight(int curNum)
    {
        // The record only moves forward and must stay within the 10 ConfigQuestionKey values. With
        // a record of 3, curNum 4 is saved, while 2 and 11 are ignored.
        if (historyBarrierNum < curNum && curNum <= System.Enum.GetValues(typeof(ConfigQuestionKey)).Length)
        {
            historyBarrierNum = curNum;
            LocalPlayerPrefsCC.Instance.SetHistoryBarrierNum(historyBarrierNum);
        }
    }
}
