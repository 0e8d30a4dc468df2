using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The CSV tables of Resources/, read once when the manager is made. Rows are indexed by id from
/// 0, in file order; refBonus and refStrings are keyed by their first column.
/// </summary>
public class DataTableManager : Singleton<DataTableManager> {

	public Ref_Weapon[] refWeapons;
	// ID, S_BULLET, S_RELOAD, S_AT_SPEED
	public string[][] refSkins;
	// ID, CHARGE, POWERUP_TIME, POWERUP_TIME_PER_LV, VALUE
	public string[][] refSkills;
	// ID, OB_INDEX, CHANCE (hundredths of a percent)
	public string[][] refSp;
	// NAME, LV_INDEX, PER_LV
	public Dictionary<string, string[]> refBonus;
	// KEY, one column per language
	public Dictionary<string, string[]> refStrings;

	void Awake () {
		string[][] weapons = Rows("weapons");
		refWeapons = weapons.Skip(1).Select(row => {
			Ref_Weapon weapon = new Ref_Weapon();
			for (int index_a = 0; index_a < row.Length; index_a++)
			{
				FieldInfo field = typeof(Ref_Weapon).GetField(weapons[0][index_a]);
				if (field != null) field.SetValue(weapon, Convert.ChangeType(row[index_a], field.FieldType, CultureInfo.InvariantCulture));
			}
			return weapon;
		}).ToArray();
		refSkins = Rows("skins").Skip(1).ToArray();
		refSkills = Rows("skills").Skip(1).ToArray();
		refSp = Rows("sp").Skip(1).ToArray();
		refBonus = Rows("bonus").Skip(1).ToDictionary(row => row[0]);
		refStrings = Rows("strings").Skip(1).ToDictionary(row => row[0]);
	}

	static string[][] Rows(string file)
	{
		return Resources.Load<TextAsset>(file).text.Split('\n').Select(line => line.Trim()).Where(line => line != "").Select(line => line.Split(',')).ToArray();
	}
}
