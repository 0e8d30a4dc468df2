/*
 * Links Play Games events to the game. On sign-in the player's name and id go into gameData and
 * are saved at once. Each snapshot save or load result is passed on by SendMessage to the
 * Game_Option object under a handler name. Handlers are added in Awake and removed in OnDestroy,
 * so a destroyed manager gets no more events.
 */
using Prime31;
using UnityEngine;

/// <summary>
/// Joins the Play Games service to the game: the signed-in player goes into gameData, and the
/// snapshot results go to the options screen's handlers.
/// </summary>
public class SocialManager : MonoBehaviour {

	public static SocialManager instance;
	/// <summary>
	/// Holds four ids by default; Show_Leaderboard_Select uses its argument as an index into this
	/// array.
	/// </summary>
	public string[] LEADERBOARD_ID = { "LEADERBOARD_0", "LEADERBOARD_1", "LEADERBOARD_2", "LEADERBOARD_3" };

	void Awake () {
		instance = this;
		PlayGameServices.signedInEvent += SignedIn;
		PlayGameServices.snapshotSavedEvent += saveend;
		PlayGameServices.snapshotSaveFailedEvent += saveend_error;
		PlayGameServices.snapshotLoadedEvent += loadend;
		PlayGameServices.snapshotMissingEvent += loadend_error;
		PlayGameServices.snapshotUnreadableEvent += loadend_error_2;
	}

	void OnDestroy () {
		PlayGameServices.signedInEvent -= SignedIn;
		PlayGameServices.snapshotSavedEvent -= saveend;
		PlayGameServices.snapshotSaveFailedEvent -= saveend_error;
		PlayGameServices.snapshotLoadedEvent -= loadend;
		PlayGameServices.snapshotMissingEvent -= loadend_error;
		PlayGameServices.snapshotUnreadableEvent -= loadend_error_2;
	}

	public void Show_Leaderboard_Select(int s_numb_)
	{
		PlayGameServices.showLeaderboard(LEADERBOARD_ID[s_numb_]);
	}

	void SignedIn(string name_, string id_)
	{
		DataManager.Instance.gameData.UserName = name_;
		DataManager.Instance.gameData.playerName = id_;
		DataManager.Instance.SaveData();
	}

	void saveend() { Game_Option.instance.gameObject.SendMessage("saveend"); }
	void saveend_error() { Game_Option.instance.gameObject.SendMessage("saveend_error"); }
	/// <summary>
	/// The snapshot text goes along as the message argument.
	/// </summary>
	void loadend(string getdata_) { Game_Option.instance.gameObject.SendMessage("loadend", getdata_); }
	void loadend_error() { Game_Option.instance.gameObject.SendMessage("loadend_error"); }
	void loadend_error_2() { Game_Option.instance.gameObject.SendMessage("loadend_error_2"); }
}
