using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene as code, as Unity would load it.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// The Main object with both controllers and the Config object with its update panel. The
    /// version check reads checkUrl; nothing runs until the first frame.
    /// </summary>
    public static Config Load(string checkUrl)
    {
        Application.platform = RuntimePlatform.Android;
        var main = new GameObject("Main");
        main.AddComponent<MainUIController>();
        main.AddComponent<MainGameController>();

        var config = new GameObject("Config").AddComponent<Config>();
        config.checkUrl = checkUrl;
        config.updateObj = new GameObject("updateObj");
        config.updateObj.transform.parent = config.transform;
        config.updateTipsText = Child<Text>(config.updateObj, "updateTipsText");
        config.updateTipsText.text = "发现新版本，是否更新？";
        Child<Button>(config.updateObj, "btn_update").onClick.AddListener(config.ButtonClick_Update);
        Child<Button>(config.updateObj, "btn_dontUpdate").onClick.AddListener(config.ButtonClick_DontUpdate);
        return config;
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child.AddComponent<T>();
    }
}
