using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does and plays it through its buttons.
/// </summary>
static class Play
{
    public static long Now => TimeTool.GetNowUTCTime();

    public static PlayerData Player => Singleton<PlayerData>.Instance;

    /// <summary>A first start with only these values saved.</summary>
    public static void Start(params (string key, object value)[] saved)
    {
        PlayerPrefs.UseFile(null);
        foreach (var (key, value) in saved) PlayerPrefs.SetString(key, value + "");
        Restart();
    }

    /// <summary>A player who has logged in and signed in today, with these values saved too.</summary>
    public static void SignedIn(params (string key, object value)[] saved) =>
        Start(new (string, object)[] { ("my_loginTimer", Now), ("my_signInTimer", Now), ("my_addEnergyTimer", Now) }.Concat(saved).ToArray());

    /// <summary>The program started again with the values saved so far; runs the first frame.</summary>
    public static void Restart()
    {
        Load("");
        Scene.RunFrame();
    }

    /// <summary>Loads the scene as the host does, on an empty scene and new singletons and events.</summary>
    public static Config Load(string checkUrl)
    {
        Scene.roots.Clear();
        foreach (var type in new[] { typeof(Singleton<PlayerData>), typeof(Singleton<ADMgr>) })
        {
            type.GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        ((IDictionary)typeof(TypeEventSystem).GetField("handlers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        return GameScene.Load(checkUrl);
    }

    /// <summary>The index-th shown object whose path ends in path, such as "addNum/btn_ok"; null when none.</summary>
    public static GameObject Find(string path, int index = 0) =>
        Scene.roots.ToList().SelectMany(root => Shown(root, "")).Where(s => s.path.EndsWith("/" + path)).Select(s => s.gameObject).ElementAtOrDefault(index);

    static IEnumerable<(string path, GameObject gameObject)> Shown(GameObject gameObject, string parent) =>
        !gameObject.activeSelf ? Enumerable.Empty<(string, GameObject)>()
        : gameObject.transform.Cast<Transform>().SelectMany(child => Shown(child.gameObject, parent + "/" + gameObject.name))
            .Prepend((parent + "/" + gameObject.name, gameObject));

    public static bool IsShown(string path) => Find(path) != null;

    public static string Text(string path, int index = 0) => Find(path, index).GetComponent<Text>().text;

    /// <summary>Clicks the button, then runs a frame.</summary>
    public static void Click(string path, int index = 0)
    {
        Find(path, index).GetComponent<Button>().onClick.Invoke();
        Scene.RunFrame();
    }

    /// <summary>Index of the right option of the level (zero-based).</summary>
    public static int RightOption(int level)
    {
        var question = Singleton<DataConfigQuestion>.Instance.GetContentByKey((ConfigQuestionKey)level);
        return Array.IndexOf(question[ConfigQuestionType.options].Split('|'), question[ConfigQuestionType.answer]);
    }

    public static void Answer(int option) => Click("optionItemPrefabs(Clone)", option);
}
