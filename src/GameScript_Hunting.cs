using UnityEngine;

/// <summary>
/// Hunting mode: the gold collected there is tallied on its own label.
/// </summary>
public class GameScript_Hunting : MonoBehaviour {

	public static GameScript_Hunting instance;
	public UILabel Label_Gold_Hunting;
	public int Gold_Hunting;

	void Awake () {
		instance = this;
	}

	public void GetGold(int gold_)
	{
		Gold_Hunting += gold_;
		Label_Gold_Hunting.text = "" + Gold_Hunting;
	}
}
