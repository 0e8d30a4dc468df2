/*
 * Shows only the GUN_OB entry at the index passed to SetGun and hides the rest; the index must be
 * in range.
 */
using UnityEngine;

public class Gun_Select_Object : MonoBehaviour {

	public GameObject[] GUN_OB;
	int Gunnumb_;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void SetGun(int gunnumber_)
	{
		Gunnumb_ = gunnumber_;
		
		for (int index_a = 0; index_a < GUN_OB.Length; index_a++)
		{
			GUN_OB[index_a].SetActive(false);
		}
		
		GUN_OB[Gunnumb_].SetActive(true);
		
	}
}
