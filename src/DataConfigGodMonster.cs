using System.Collections.Generic;
using UnityEngine;
using QFramework;

public enum ConfigGodMonsterKey
{
	monster1,
	monster2,
	monster3,
	monster4,
	monster5,
	monster6,
	monster7,
	monster8,
	monster9,
	monster10,
}

public enum ConfigGodMonsterType
{
	name,
	describe,
}


public partial class DataConfigGodMonster : Singleton<DataConfigGodMonster>
{
	/// <summary>
	/// Ten monster rows, each holding a name and a describe string.
	/// </summary>
	public Dictionary<ConfigGodMonsterKey, Dictionary<ConfigGodMonsterType, string>> dDataObj;
	public const string loadPath = "GameData/";

	private DataConfigGodMonster()
	{
	}

	public override void OnSingletonInit()
	{
		// Table is built only on first use, while dDataObj is still null.
		if(dDataObj == null)
		{
			InitDate();
		}
	}

	void InitDate()
	{
		dDataObj = DXUtils.JsonToTable<ConfigGodMonsterKey, ConfigGodMonsterType>(Resources.Load<TextAsset>(loadPath + "DataConfigGodMonster").text);
	}

	public Dictionary<ConfigGodMonsterType, string> GetContentByKey(ConfigGodMonsterKey _key)
	{ return dDataObj[_key]; }

	/// <summary>
	/// Enum.Parse is case-sensitive here, so "Monster1" throws while "monster1" works.
	/// </summary>
	public Dictionary<ConfigGodMonsterType, string> GetContentByKey(string _key)
	{ return dDataObj[(ConfigGodMonsterKey)System.Enum.Parse(typeof(ConfigGodMonsterKey), _key)]; }

	public string GetContentByKeyAndType(ConfigGodMonsterKey _key, ConfigGodMonsterType _type)
	{ return dDataObj[_key][_type]; }

	public string GetContentByKeyAndType(string _key, ConfigGodMonsterType _type)
	{ return dDataObj[(ConfigGodMonsterKey)System.Enum.Parse(typeof(ConfigGodMonsterKey), _key)][_type]; }

	/// <summary>
	/// Splits the cell by str, e.g. "x;y;z" with ';' gives three parts.
	/// </summary>
	public string[] GetContentArr(ConfigGodMonsterKey _key, ConfigGodMonsterType _type, char str)
	{ return dDataObj[_key][_type].Split(str); }
}
