using System.Collections.Generic;
using QFramework;
using QFramework.Example;
using UnityEngine;

public class MainGameController : MonoBehaviour
{
    public int curBarrier = 0;
    public int watchTipsTimer = 0;//题目5秒内带图
    private Dictionary<ConfigQuestionType, string> barrierInfo;

    private void Awake() 
    {
        TypeEventSystem.Register<GameNext>(OnGoNextBarrier);
        TypeEventSystem.Register<GameBegin>(StartGame);
    }

    private void Start()
    {

    }

    private void OnDestroy()
    {
        TypeEventSystem.UnRegister<GameNext>(OnGoNextBarrier);
        TypeEventSystem.UnRegister<GameBegin>(StartGame);
    }

    void StartGame(GameBegin gameBegin = null)
    {
        // The level count is the number of ConfigQuestionKey values. A saved level past the end is
        // held at the last one, e.g. 10 keys and saved 12 gives 9.
        int barrierNum = System.Enum.GetValues(typeof(ConfigQuestionKey)).Length;
        curBarrier = Singleton<PlayerData>.Instance.curBarrierNum;
        if (curBarrier + 1 > barrierNum)
        {
            curBarrier = barrierNum - 1;
        }
        barrierInfo = Singleton<DataConfigQuestion>.Instance.GetContentByKey((ConfigQuestionKey)curBarrier);

        UIKit.OpenPanel<UIGamePanel>(new UIGamePanelData()
        {
            barrierInfo = barrierInfo,
            barrierNum = curBarrier
        });
    }

    void OnGoNextBarrier(GameNext gameNext)
    {
        UIKit.ClosePanel<UIGamePanel>();
        // Moving past the last level wraps back to the first.
        curBarrier++;
        if(curBarrier >= System.Enum.GetValues(typeof(ConfigQuestionKey)).Length)
        {
            Debug.Log("已是，最后一关");
            curBarrier = 0;
        }
        barrierInfo = Singleton<DataConfigQuestion>.Instance.GetContentByKey((ConfigQuestionKey)curBarrier);
        UIKit.OpenPanel<UIGamePanel>(new UIGamePanelData(){
            barrierInfo = barrierInfo,
            barrierNum = curBarrier
        });
    }
}
