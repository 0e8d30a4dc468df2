using System.Linq;
using UnityEngine;

/// <summary>
/// Free shop rewards, and offline mode: while "serverdown" was 1 at start, buffs are free.
/// </summary>
public class Shop_Script : MonoBehaviour {

	public static Shop_Script instance;
	public bool OfflineMode;

	void Awake () {
		instance = this;
		OfflineMode = PlayerPrefs.GetInt("serverdown") == 1;
	}

	/// <summary>Unlocks one of the locked skins, at random.</summary>
	public void BUY_SKIN_FREE()
	{
		bool[] skins_ = DataManager.Instance.gameData.Unlock_Skin;
		int[] locked_ = Enumerable.Range(0, skins_.Length).Where(index_a => !skins_[index_a]).ToArray();
		if (locked_.Length > 0)
		{
			skins_[locked_[Random.Range(0, locked_.Length)]] = true;
		}
		GameScript_GSM.instance.PlayerData_Save();
	}

	public void BUY_STONE_FREE()
	{
		DataManager.Instance.gameData.Stone++;
		GameScript_GSM.instance.PlayerData_Save();
	}
}
