using UnityEngine;

/// <summary>
/// Item prefabs: the +N popups (7 gem, 2 gold) and the gem drone.
/// </summary>
public class ItemManager : MonoBehaviour {

	public static ItemManager instance;
	public GameObject[] Sprite_Number;
	public GameObject Drone_Item_Gem;

	void Awake () {
		instance = this;
	}
}
