/// <summary>
/// The saved game. DataManager keeps it in PlayerPrefs as XML; a new one is a new game.
/// </summary>
public class GameData {

	public string UserName = "";
	public string playerName = "";
	public int[] INAPP = new int[10];
	// The first map is 1.
	public int Selected_Map_Number = 1;
	public int Gold;
	public int Gem;
	public int Level = 1;
	public int Exp;
	// Free ability points.
	public int SP;
	public int Stone;
	public int Skin_Equiped;
	public bool[] Unlock_Skin = { true, false, false, false, false, false, false, false, false, false };
	public bool[] Unlock_Weapon = new bool[100];
	public int[] Weapon_Inven = new int[100];
	public int[] Weapon_Inven_Plus = new int[100];
	// Slot 0 is the hero's.
	public int[] Weapon_Equiped = new int[5];
	public int[] Weapon_Equiped_Plus = new int[5];
	public int[] Weapon_Equiped_Sp = new int[5];
	// Which skills the auto-skill buff fires.
	public bool[] Skill_Unlock = { true, true, true, true };
	public int[] Skill_Lv = new int[4];

	// Bonus levels; DataBaseScript multiplies each by its per-level value in bonus.csv.
	public int[] Ability_Lv = new int[10];
	public int[] Acc_Lv = new int[7];
	public int[] Manual_Lv = new int[5];
	public int[] SkinCL_Lv = new int[10];

	public int EVENT_TICKET;
	public int DEFENSE_TICKET;
	public int OCCUPATION_TICKET;
	public int RAIDTICKET;
	// Seconds left of each buff, as DataStreamManager.TimeBuff.
	public float[] Buff_Time = new float[16];
}
