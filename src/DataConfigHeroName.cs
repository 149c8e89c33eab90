using System.Collections.Generic;
using UnityEngine;
using QFramework;

public enum ConfigHeroNameKey
{
	A1,
	A2,
	A3,
	A4,
	A5,
	A6,
	A7,
	A8,
}

public enum ConfigHeroNameType
{
	name,
	nameDes,
	unlockLevel
}


public partial class DataConfigHeroName : Singleton<DataConfigHeroName>
{
	/// <summary>
	/// Eight title rows, each with a name, its description and the level that unlocks it.
	/// </summary>
	public Dictionary<ConfigHeroNameKey, Dictionary<ConfigHeroNameType, string>> dDataObj;
	public const string loadPath = "GameData/";

	private DataConfigHeroName()
	{
	}

	public override void OnSingletonInit()
	{
		// Built once; a table already assigned is never reloaded.
		if(dDataObj == null)
		{
			InitDate();
		}
	}

	void InitDate()
	{
		dDataObj = DXUtils.JsonToTable<ConfigHeroNameKey, ConfigHeroNameType>(Resources.Load<TextAsset>(loadPath + "DataConfigHeroName").text);
	}

	public Dictionary<ConfigHeroNameType, string> GetContentByKey(ConfigHeroNameKey _key)
	{ return dDataObj[_key]; }

	/// <summary>
	/// The string key must be a ConfigHeroNameKey name such as "A3"; anything else throws.
	/// </summary>
	public Dictionary<ConfigHeroNameType, string> GetContentByKey(string _key)
	{ return dDataObj[(ConfigHeroNameKey)System.Enum.Parse(typeof(ConfigHeroNameKey), _key)]; }

	public string GetContentByKeyAndType(ConfigHeroNameKey _key, ConfigHeroNameType _type)
	{ return dDataObj[_key][_type]; }

	public string GetContentByKeyAndType(string _key, ConfigHeroNameType _type)
	{ return dDataObj[(ConfigHeroNameKey)System.Enum.Parse(typeof(ConfigHeroNameKey), _key)][_type]; }

	/// <summary>
	/// Splits the name cell, e.g. "A B" with ' ' gives ["A","B"].
	/// </summary>
	public string[] GetContentArr(ConfigHeroNameKey _key, ConfigHeroNameType _type, char str)
	{ return dDataObj[_key][_type].Split(str); }
}
