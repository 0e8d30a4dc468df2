using System.Globalization;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Reads the tables together with the saved game: weapon, skin and skill values, and every bonus,
/// which is its level in gameData times its per-level value in bonus.csv.
/// </summary>
public class DataBaseScript : MonoBehaviour {

	public static DataBaseScript instance;

	void Awake () {
		instance = this;
	}

	GameData Data { get { return DataManager.Instance.gameData; } }
	DataTableManager Tables { get { return DataTableManager.Instance; } }

	static int Int(string cell) { return int.Parse(cell, CultureInfo.InvariantCulture); }
	static float Float(string cell) { return float.Parse(cell, CultureInfo.InvariantCulture); }

	/// <summary>"mm:ss" below an hour, "h:mm:ss" from an hour up.</summary>
	public string SecondToTime(int s)
	{
		if (s < 3600)
		{
			return (s / 60).ToString("00") + ":" + (s % 60).ToString("00");
		}
		return s / 3600 + ":" + (s % 3600 / 60).ToString("00") + ":" + (s % 60).ToString("00");
	}

	public int GetDamage_Weapons(int id, int plus)
	{
		return Tables.refWeapons[id].W_DAMAGE + Tables.refWeapons[id].W_DAMAGE_PLUS * plus;
	}

	public int GetData_Skin_Added_Bullet(int skin) { return Int(Tables.refSkins[skin][1]); }
	public int GetData_Skin_Reload_Time(int skin) { return Int(Tables.refSkins[skin][2]); }
	public int GetData_Skin_Attack_Speed(int skin) { return Int(Tables.refSkins[skin][3]); }

	/// <summary>The bonus named as the calling method: its level in gameData times its per-level value.</summary>
	int Bonus([CallerMemberName] string name = "")
	{
		string[] row = Tables.refBonus[name];
		int[] levels = name.Contains("_Acc_") ? Data.Acc_Lv : name.Contains("_Manual_") ? Data.Manual_Lv
			: name.Contains("_SkinCL_") ? Data.SkinCL_Lv : Data.Ability_Lv;
		return levels[Int(row[1])] * Int(row[2]);
	}

	public int GetData_Ability_Added_Damage_Now() { return Bonus(); }
	public int GetData_Ability_AddedBullet_Now() { return Bonus(); }
	public int GetData_Ability_ReduceReload_Now() { return Bonus(); }
	public int GetData_Ability_P_Damage_pupple_Now() { return Bonus(); }
	public int GetData_Ability_P_Bullet_pupple_Now() { return Bonus(); }
	public int GetData_Ability_CriPersent_Now() { return Bonus(); }
	public int GetData_Ability_CriDamage_Now() { return Bonus(); }
	public int GetData_Ability_DoublePersent_Now() { return Bonus(); }
	public int GetData_Ability_TouchingSpeed_Now() { return Bonus(); }
	public int Get_Divival_Damage_Now() { return Bonus(); }
	public int Get_Data_Acc_SP_Per() { return Bonus(); }
	public int Get_Data_Acc_Damage_Per() { return Bonus(); }
	public int Get_Data_Acc_Damage_Plus() { return Bonus(); }
	public int Get_Data_Acc_Cri_Per() { return Bonus(); }
	public int Get_Data_Acc_Cri_Dam() { return Bonus(); }
	public int Get_Data_Acc_Double_Per() { return Bonus(); }
	public int Get_Data_Acc_Pass_Per() { return Bonus(); }
	public int Get_Data_Manual_SP_Per() { return Bonus(); }
	public int Get_Data_Manual_Damage_Per() { return Bonus(); }
	public int Get_Data_Manual_Damage_Plus() { return Bonus(); }
	public int Get_Data_Manual_Cri_Dam() { return Bonus(); }
	public int Get_Data_Manual_Added_Bullet_Player() { return Bonus(); }
	public int GetData_SkinCL_Added_SP_UP_Per_Now() { return Bonus(); }
	public int GetData_SkinCL_Added_Fire_Rate_Now() { return Bonus(); }
	public int GetData_SkinCL_Added_Damage_Per_Now() { return Bonus(); }
	public int GetData_SkinCL_Added_Damage_Now() { return Bonus(); }
	public int GetData_SkinCL_Added_Cri_Per_Now() { return Bonus(); }
	public int GetData_SkinCL_Added_Cri_Dam_Now() { return Bonus(); }
	public int GetData_SkinCL_Added_Double_Per_Now() { return Bonus(); }
	public int GetData_SkinCL_Added_Pass_Per_Now() { return Bonus(); }
	public int GetData_SkinCL_Added_Bullet_Now() { return Bonus(); }
	public int GetData_SkinCL_Added_Reload_Now() { return Bonus(); }

	/// <summary>{charge needed, power-up seconds grown by Skill_Lv[i]}.</summary>
	public float[] GetData_Skill_Data_With_Upgrade(int i)
	{
		string[] skill = Tables.refSkills[i];
		return new float[] { Float(skill[1]), Float(skill[2]) + Float(skill[3]) * Data.Skill_Lv[i] };
	}

	/// <summary>The bomb skill's percent of the last shot's damage.</summary>
	public int GetDamage_Skill_Bomb()
	{
		return Int(Tables.refSkills[3][4]);
	}

	/// <summary>{OB_Bullet_Sp index, chance in hundredths of a percent}.</summary>
	public int[] Get_IntArray_ValueData_Sp(int n)
	{
		return new int[] { Int(Tables.refSp[n][1]), Int(Tables.refSp[n][2]) };
	}

	public string Get_String_Skill_Name(int i)
	{
		return Get_String("SKILL_NAME_" + i);
	}

	/// <summary>The key's text in the language of PlayerPrefs "Language", else the key itself.</summary>
	public string Get_String(string key)
	{
		string[] row;
		return Tables.refStrings.TryGetValue(key, out row) ? row[PlayerPrefs.GetInt("Language") + 1] : key;
	}
}
