using QFramework;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One key a level, in play order.
/// </summary>
public enum ConfigQuestionKey
{
    Q1,
    Q2,
    Q3,
    Q4,
    Q5,
    Q6,
    Q7,
    Q8,
    Q9,
    Q10,
}

/// <summary>
/// options holds the choices separated by '|'; answer is the text of the right one.
/// </summary>
public enum ConfigQuestionType
{
    question,
    options,
    answer,
    tips,
}

public partial class DataConfigQuestion : Singleton<DataConfigQuestion>
{
    /// <summary>
    /// Folder prefix that InitDate loads the question table from.
    /// </summary>
    public const string loadPath = "GameData/";

    public Dictionary<ConfigQuestionKey, Dictionary<ConfigQuestionType, string>> dDataObj;

    private DataConfigQuestion()
    {
        
    }

    public override void OnSingletonInit()
    {
        // Loads only once, so a table already filled is never reloaded.
        if (dDataObj == null)
        {
            InitDate();
        }
    }

    void InitDate()
    {
        dDataObj = DXUtils.JsonToTable<ConfigQuestionKey, ConfigQuestionType>(Resources.Load<TextAsset>(loadPath + "DataConfigQuestion").text);
    }

    public Dictionary<ConfigQuestionType, string> GetContentByKey(ConfigQuestionKey _key)
    {
        // Throws KeyNotFoundException if the key has no entry; nothing here returns null for a
        // missing key.
        return dDataObj[_key];
    }
    public Dictionary<ConfigQuestionType, string> GetContentByKey(string _key)
    {
        // Enum.Parse is case-sensitive and throws ArgumentException on a name that is not in
        // ConfigQuestionKey.
        return dDataObj[(ConfigQuestionKey)System.Enum.Parse(typeof(ConfigQuestionKey), _key)];
    }
    public string GetContentByKeyAndType(ConfigQuestionKey _key, ConfigQuestionType _type)
    {
        return dDataObj[_key][_type];
    }

    public string GetContentByKeyAndType(string _key, ConfigQuestionType _type)
    {
        return dDataObj[(ConfigQuestionKey)System.Enum.Parse(typeof(ConfigQuestionKey), _key)][_type];
    }
    /// <summary>
    /// Splits the stored string on one separator, so "a|b|c" with '|' gives three items; an empty
    /// string gives one empty item.
    /// </summary>
    public string[] GetContentArr(ConfigQuestionKey _key, ConfigQuestionType _type, char str)
    {
        return dDataObj[_key][_type].Split(str);
    }
}
