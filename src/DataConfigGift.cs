using System.Collections.Generic;
using UnityEngine;
using QFramework;

public enum ConfigGiftKey
{
	Gift1,
	Gift2,
	Gift3,
	Gift4,
	Gift5
}

public enum ConfigGiftType
{
	text,
	coin,
	hear,
	GiftWeight,
	Gift1Max,
	Gift2Max
}


public partial class DataConfigGift : Singleton<DataConfigGift>
{
	/// <summary>
	/// One row per gift, with its columns as strings.
	/// </summary>
	public Dictionary<ConfigGiftKey, Dictionary<ConfigGiftType, string>> dDataObj;
	public const string loadPath = "GameData/";

	private DataConfigGift()
	{
	}

	public override void OnSingletonInit()
	{
		// Loads once; later calls leave the loaded table as it is.
		if(dDataObj == null)
		{
			InitDate();
		}
	}

	void InitDate()
	{
		dDataObj = DXUtils.JsonToTable<ConfigGiftKey, ConfigGiftType>(Resources.Load<TextAsset>(loadPath + "DataConfigGift").text);
	}

	public Dictionary<ConfigGiftType, string> GetContentByKey(ConfigGiftKey _key)
	{ return dDataObj[_key]; }

	/// <summary>
	/// The key name is parsed with Enum.Parse and throws if it is not a ConfigGiftKey name.
	/// </summary>
	public Dictionary<ConfigGiftType, string> GetContentByKey(string _key)
	{ return dDataObj[(ConfigGiftKey)System.Enum.Parse(typeof(ConfigGiftKey), _key)]; }

	public string GetContentByKeyAndType(ConfigGiftKey _key, ConfigGiftType _type)
	{ return dDataObj[_key][_type]; }

	public string GetContentByKeyAndType(string _key, ConfigGiftType _type)
	{ return dDataObj[(ConfigGiftKey)System.Enum.Parse(typeof(ConfigGiftKey), _key)][_type]; }

	/// <summary>
	/// Splits the cell by the given separator, e.g. "a|b" with '|' gives ["a","b"].
	/// </summary>
	public string[] GetContentArr(ConfigGiftKey _key, ConfigGiftType _type, char str)
	{ return dDataObj[_key][_type].Split(str); }
}
