using UnityEngine;
using QFramework;

/// <summary>
/// Wrapper around PlayerPrefs; every key starts with "my_" and the default for a missing key is 0.
/// </summary>
public class LocalPlayerPrefsCC :ISingleton
{
    private LocalPlayerPrefsCC()
    {
    }
    public static LocalPlayerPrefsCC Instance { get { return SingletonProperty<LocalPlayerPrefsCC>.Instance; } }

    public void OnSingletonInit()
    {
    }
    /// <summary>
    /// 获得本地登录界面时间
    /// </summary>
    /// <returns></returns>
    public long GetLoginTimer()
    {
        // Timestamps are stored as strings because PlayerPrefs has no long type; long.Parse throws
        // if the saved text is not a number.
        return long.Parse(PlayerPrefs.GetString("my_loginTimer", "0"));
    }

    /// <summary>
    /// 设置登录时间
    /// </summary>
    /// <param name="loginTimer"></param>
    public void SetLoginTimer(string loginTimer)
    {
        // The value has to be a decimal integer string, or the matching Get call throws.
        PlayerPrefs.SetString("my_loginTimer", loginTimer);
    }

    public long GetAddEnergyTimer()
    {
        return long.Parse(PlayerPrefs.GetString("my_addEnergyTimer", "0"));
    }
    public void SetAddEnergyTimer(string addEnergyTimer)
    {
        PlayerPrefs.SetString("my_addEnergyTimer", addEnergyTimer);
    }
    public int GetTipsCard()
    {
        return PlayerPrefs.GetInt("my_tipsNum", 0);
    }
    /// <summary>
    /// 设置提示卡
    /// </summary>
    /// <param name="tipsNum"></param>
    public void SettipsCard(int tipsNum)
    {
        PlayerPrefs.SetInt("my_tipsNum", tipsNum);
    }
    public int GetEnergy()
    {
        return PlayerPrefs.GetInt("my_energy", 0);
    }
    /// <summary>
    /// 设置体力
    /// </summary>
    /// <param name="energy"></param>
    public void SetEnergy(int energy)
    {
        PlayerPrefs.SetInt("my_energy", energy);
    }
    /// <summary>
    /// 获取最新关数的记录
    /// </summary>
    /// <returns></returns>
    public int GetHistoryBarrierNum()
    {
        return PlayerPrefs.GetInt("my_historyBarrierNum", 0);
    }
    /// <summary>
    /// 设置最新关数的记录
    /// </summary>
    /// <param name="barrierNum"></param>
    public void SetHistoryBarrierNum(int barrierNum)
    {
        PlayerPrefs.SetInt("my_historyBarrierNum", barrierNum);
    }
    /// <summary>
    /// 获取上次签到时间
    /// </summary>
    /// <returns></returns>
    public long GetLastSignInTimer()
    {
        return long.Parse(PlayerPrefs.GetString("my_signInTimer", "0"));
    }
    /// <summary>
    /// 设置上次签到时间
    /// </summary>
    /// <param name="signInTimer"></param>
    public void SetLastSignInTimer(string signInTimer)
    {
        PlayerPrefs.SetString("my_signInTimer", signInTimer);
    }
    /// <summary>
    /// 获取最新签到信息
    /// </summary>
    /// <returns></returns>
    public int GetSignInDayNum()
    {
        return PlayerPrefs.GetInt("my_signInDayNum", 0);
    }
    /// <summary>
    /// 设置签到天数
    /// </summary>
    /// <param name="signInDayNum"></param>
    public void SetSignInDayNum(int signInDayNum)
    {
        PlayerPrefs.SetInt("my_signInDayNum", signInDayNum);
    }
    /// <summary>
    /// 获取当前英雄解锁头像
    /// </summary>
    /// <returns></returns>
    public int GetCurHeroNameLevel()
    {
        return PlayerPrefs.GetInt("my_curHeroNameLevel", 0);
    }
    /// <summary>
    /// 设置当前头像
    /// </summary>
    /// <param name="curHeroNameLevel"></param>
    public void SetCurHeroNameLevel(int curHeroNameLevel)
    {
        PlayerPrefs.SetInt("my_curHeroNameLevel", curHeroNameLevel);
    }
    /// <summary>
    /// 获取最新英雄解锁头像
    /// </summary>
    /// <returns></returns>
    public int GetMaxHeroNameLevel()
    {
        // The key is "my_MaxHeroNameLevel", with a capital M, unlike the other keys; renaming it
        // would lose the saved value.
        return PlayerPrefs.GetInt("my_MaxHeroNameLevel", 0);
    }
    /// <summary>
    /// 设置最新头像
    /// </summary>
    /// <param name="maxHeroNameLevel"></param>
    public void SetMaxHeroNameLevel(int maxHeroNameLevel)
    {
        PlayerPrefs.SetInt("my_MaxHeroNameLevel", maxHeroNameLevel);
    }
    /// <summary>
    /// 获取收集怪兽信息
    /// </summary>
    /// <returns></returns>
    public int GetCollectMonsterNum()
    {
        return PlayerPrefs.GetInt("my_collectMonsterNum", 0);
    }
    /// <summary>
    /// 设置收集怪兽信息
    /// </summary>
    /// <param name="collectMonsterNum"></param>
    public void SetCollectMonsterNum(int collectMonsterNum)
    {
        PlayerPrefs.SetInt("my_collectMonsterNum", collectMonsterNum);
    }
    /// <summary>
    /// 获取领取礼物记录
    /// </summary>
    /// <returns></returns>
    public int GetHistoryGiftLevel()
    {
        return PlayerPrefs.GetInt("my_historyGiftLevel", 0);
    }
    /// <summary>
    /// 设置领取礼物
    /// </summary>
    /// <param name="histroyGiftLevel"></param>
    public void SetHistoryGiftLevel(int histroyGiftLevel)
    {
        PlayerPrefs.SetInt("my_historyGiftLevel", histroyGiftLevel);
    }
}
