using UnityEngine;

/// <summary>
/// Shot prefabs, indexed by the weapon table's W_ indices and the special shots' OB_INDEX.
/// </summary>
public class ObManager : MonoBehaviour {

	public static ObManager instance;
	public GameObject[] OB_Bullet;
	public GameObject[] OB_Gunfire;
	public GameObject[] OB_Bullet_Empty;
	public GameObject[] OB_Bullet_Sp;

	void Awake () {
		instance = this;
	}
}
