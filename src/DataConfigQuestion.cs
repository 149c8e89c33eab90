using QFramework;
using System.Collections.Generic;

public partial class DataConfigQuestion : Singleton<DataConfigQuestion>
{
    /// <summary>
    /// Folder prefix for the question data files; InitDate, which fills dDataObj, is the one
    /// expected to use it.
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
