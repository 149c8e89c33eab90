using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using MiniJSON;

/// <summary>
/// Platform checks and the conversions used to read the version file and the data tables.
/// </summary>
public static class DXUtils
{
    public static bool IsAndroid
    {
        get { return Application.platform == RuntimePlatform.Android; }
    }

    public static bool IsiOS
    {
        get { return Application.platform == RuntimePlatform.IPhonePlayer; }
    }

    /// <summary>
    /// The dictionary under key, or null when the dictionary or the key is missing.
    /// </summary>
    public static IDictionary DicToDic(IDictionary dic, string key)
    {
        return dic != null && dic.Contains(key) ? dic[key] as IDictionary : null;
    }

    /// <summary>
    /// The value under key as text, or "" when the dictionary or the key is missing.
    /// </summary>
    public static string DicToString(IDictionary dic, string key)
    {
        return dic != null && dic.Contains(key) ? dic[key] + "" : "";
    }

    public static int StringToInt(string str)
    {
        return int.Parse(str, CultureInfo.InvariantCulture);
    }

    public static float StringToFloat(string str)
    {
        return float.Parse(str, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// "1.0.2" with '.' gives [1, 0, 2].
    /// </summary>
    public static int[] StringToIntArr(string str, char separator)
    {
        return Array.ConvertAll(str.Split(separator), StringToInt);
    }

    /// <summary>
    /// Reads a data table, a JSON object of rows { "row key": { "column": "text" } }.
    /// </summary>
    public static Dictionary<TKey, Dictionary<TType, string>> JsonToTable<TKey, TType>(string json) where TKey : struct where TType : struct
    {
        var table = new Dictionary<TKey, Dictionary<TType, string>>();
        foreach (DictionaryEntry row in (IDictionary)Json.Deserialize(json))
        {
            var columns = new Dictionary<TType, string>();
            foreach (DictionaryEntry cell in (IDictionary)row.Value)
            {
                columns[Enum.Parse<TType>((string)cell.Key)] = cell.Value + "";
            }
            table[Enum.Parse<TKey>((string)row.Key)] = columns;
        }
        return table;
    }
}
