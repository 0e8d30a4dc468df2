using UnityEngine;

/// <summary>
/// The player's wallet, experience and tickets, and the save of the whole game.
/// </summary>
public class GameScript_GSM : MonoBehaviour {

	public static GameScript_GSM instance;

	public int EVENT_TICKET;
	public int DEFENSE_TICKET;
	public int OCCUPATION_TICKET;
	public int RAIDTICKET;

	GameData Data { get { return DataManager.Instance.gameData; } }

	void Awake () {
		instance = this;
		EVENT_TICKET = Data.EVENT_TICKET;
		DEFENSE_TICKET = Data.DEFENSE_TICKET;
		OCCUPATION_TICKET = Data.OCCUPATION_TICKET;
		RAIDTICKET = Data.RAIDTICKET;
		// The options screen shows it.
		PlayerPrefs.SetString("VERSION", Application.version);
	}

	void Update () {
		Game_Option.instance.Make_Gem_Drone();
	}

	public void GetGem(int gem_)
	{
		Data.Gem += gem_;
		DataManager.Instance.SaveData();
	}

	/// <summary>Doubled while buff 0 (gold x2) runs.</summary>
	public void GetGold(int gold_)
	{
		Data.Gold += DataStreamManager.instance.BuffBool[0] ? gold_ * 2 : gold_;
		DataManager.Instance.SaveData();
	}

	public int Now_Gem()
	{
		return Data.Gem;
	}

	public void Minus_Gem(int gem_)
	{
		Data.Gem -= gem_;
		DataManager.Instance.SaveData();
	}

	/// <summary>Each level needs Level * 100 experience and gives one SP.</summary>
	public void GetExp(int exp_)
	{
		Data.Exp += exp_;
		while (Data.Exp >= Data.Level * 100)
		{
			Data.Exp -= Data.Level * 100;
			Data.Level++;
			Data.SP++;
		}
		PlayerData_Save();
	}

	/// <summary>Gives back the points spent on ability levels.</summary>
	public void Reset_Sp()
	{
		for (int index_a = 0; index_a < Data.Ability_Lv.Length; index_a++)
		{
			Data.SP += Data.Ability_Lv[index_a];
			Data.Ability_Lv[index_a] = 0;
		}
	}

	public void ToTestGet()
	{
		GetGold(1000000);
		GetGem(10000);
	}

	public void ToTestGet_Skin()
	{
		for (int index_a = 0; index_a < Data.Unlock_Skin.Length; index_a++)
		{
			Data.Unlock_Skin[index_a] = true;
		}
		PlayerData_Save();
	}

	/// <summary>Puts tickets, buff timers and the hero's skill charge into the save.</summary>
	public void PlayerData_Save()
	{
		Data.EVENT_TICKET = EVENT_TICKET;
		Data.DEFENSE_TICKET = DEFENSE_TICKET;
		Data.OCCUPATION_TICKET = OCCUPATION_TICKET;
		Data.RAIDTICKET = RAIDTICKET;
		Data.Buff_Time = (float[])DataStreamManager.instance.TimeBuff.Clone();
		for (int index_a = 0; index_a < 4; index_a++)
		{
			PlayerPrefs.SetFloat("SKILL_CT_" + (index_a + 1), Player_Hero_Lobby.instance.ULT_Stream[index_a]);
		}
		DataManager.Instance.SaveData();
	}
}
