using UnityEngine;

/// <summary>
/// The lobby's popups: UI_0_STATE 0 none, 3 waiting, 4 save, 5 load, 6 gem drone.
/// </summary>
public class GameScript_UI : MonoBehaviour {

	public static GameScript_UI instance;
	public int UI_0_STATE;
	public GameObject[] UI_POPUP;

	void Awake () {
		instance = this;
	}

	public void SetUI_1()
	{
		for (int index_a = 1; index_a < UI_POPUP.Length; index_a++)
		{
			UI_POPUP[index_a].SetActive(index_a == UI_0_STATE);
		}
	}

	public void toclose()
	{
		UI_0_STATE = 0;
		SetUI_1();
	}
}
