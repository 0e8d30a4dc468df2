using UnityEngine;

/// <summary>
/// The gem drone: a tap opens its popup; the popup's buttons reach GetGem_End (1x) or
/// GetGem_End_5x through Game_Option, and either removes the drone.
/// </summary>
public class Drone_Gem : MonoBehaviour {

	public int GETGEM = 10;

	void OnClick()
	{
		GameScript_UI.instance.UI_0_STATE = 6;
		GameScript_UI.instance.SetUI_1();
	}

	void GetGem_End()
	{
		GameScript_GSM.instance.GetGem(GETGEM);
		Destroy(gameObject);
	}

	void GetGem_End_5x()
	{
		GameScript_GSM.instance.GetGem(GETGEM * 5);
		Destroy(gameObject);
	}
}
