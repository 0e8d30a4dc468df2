/*
 * totutorial activates the tutorial object, which the built scene keeps hidden until then.
 */
using UnityEngine;

/// <summary>
/// The lobby's tutorial.
/// </summary>
public class Lobby_Tutorial : MonoBehaviour {

	public static Lobby_Tutorial instance;
	public GameObject Tutorial_Ob;

	void Awake () {
		instance = this;
	}

	public void totutorial()
	{
		Tutorial_Ob.SetActive(true);
	}
}
