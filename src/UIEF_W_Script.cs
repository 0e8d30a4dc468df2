/*
 * Make_UI_Effect clones the UI_Effect prefab at index i, which must be in range.
 */
using UnityEngine;

/// <summary>
/// Full-screen UI effects.
/// </summary>
public class UIEF_W_Script : MonoBehaviour {

	public static UIEF_W_Script instance;
	public GameObject[] UI_Effect;

	void Awake () {
		instance = this;
	}

	public void Make_UI_Effect(int i)
	{
		Instantiate(UI_Effect[i]);
	}
}
