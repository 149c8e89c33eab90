using System.Collections.Generic;
using UnityEngine;
using QFramework;

public enum ConfigDayAwardKey
{
	Day1,
	Day2,
	Day3,
	Day4,
	Day5,
	Day6,
	Day7,
}

public enum ConfigDayAwardType
{
	coin,
	hear,
	gift
}


public partial class DataConfigDayAward : Singleton<DataConfigDayAward>
{
	/// <summary>
	/// Outer key is the day row, inner key is the column; every value is a raw string.
	/// </summary>
	public Dictionary<ConfigDayAwardKey, Dictionary<ConfigDayAwardType, string>> dDataObj;
	public const string loadPath = "GameData/";

	/// <summary>
	/// Private, so the table is reached only through Instance.
	/// </summary>
	private DataConfigDayAward()
	{
	}

	public override void OnSingletonInit()
	{
		// Loads the table only while no data is set, so an existing table is kept.
		if(dDataObj == null)
		{
			InitDate();
		}
	}

	void InitDate()
	{
		dDataObj = DXUtils.JsonToTable<ConfigDayAwardKey, ConfigDayAwardType>(Resources.Load<TextAsset>(loadPath + "DataConfigDayAward").text);
	}

	public Dictionary<ConfigDayAwardType, string> GetContentByKey(ConfigDayAwardKey _key)
	{ return dDataObj[_key]; }

	/// <summary>
	/// The name must match a ConfigDayAwardKey exactly; an unknown name makes Enum.Parse throw.
	/// </summary>
	public Dictionary<ConfigDayAwardType, string> GetContentByKey(string _key)
	{ return dDataObj[(ConfigDayAwardKey)System.Enum.Parse(typeof(ConfigDayAwardKey), _key)]; }

	public string GetContentByKeyAndType(ConfigDayAwardKey _key, ConfigDayAwardType _type)
	{ return dDataObj[_key][_type]; }

	public string GetContentByKeyAndType(string _key, ConfigDayAwardType _type)
	{ return dDataObj[(ConfigDayAwardKey)System.Enum.Parse(typeof(ConfigDayAwardKey), _key)][_type]; }

	/// <summary>
	/// Splits one cell, e.g. "5,10" with ',' gives ["5","10"].
	/// </summary>
	public string[] GetContentArr(ConfigDayAwardKey _key, ConfigDayAwardType _type, char str)
	{ return dDataObj[_key][_type].Split(str); }
}
