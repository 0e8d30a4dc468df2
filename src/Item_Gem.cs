/*
 * A gem pickup that spawns with a random push (x from −100 to 99, y from 0 to 199), lives 60 s,
 * and with AUTO_GET collects itself after 3 s. GetItem shows a floating GETGEM number, plays a
 * sound and destroys the gem.
 */
using UnityEngine;
using System.Collections;

public class Item_Gem : MonoBehaviour {

	public bool MODE_HUNTING;
	public bool AUTO_GET;

	// Use this for initialization
	void Start () {

		Vector2 dir_ = new Vector2(Random.Range(-100,100),Random.Range(0,200));
		
		GetComponent<Rigidbody2D>().AddForce(dir_);

		if (AUTO_GET)
		{
			StartCoroutine("WaitGetGem");	
		}

		Destroy(gameObject, 60);
	}

	public int GETGEM = 10;
	public void Set_Gem(int gem_int)
	{
		GETGEM = gem_int;
	}

	IEnumerator WaitGetGem()
	{
		yield return new WaitForSeconds(3);
		GetItem();
	}


	public void GetItem()
	{
		GameObject PlusNumber_OB = Instantiate(ItemManager.instance.Sprite_Number[7], transform.position, ItemManager.instance.Sprite_Number[2].transform.rotation) as GameObject;
		PlusNumber_OB.SendMessage("SetTextData", GETGEM, SendMessageOptions.RequireReceiver);

		// In MODE_HUNTING no gems are credited; only the number and the sound appear.
		if (!MODE_HUNTING)
		{
			GameScript_GSM.instance.GetGem(GETGEM);
		}

		else
		{
		}
		
		
		EffectManager_GamePlay.instance.AudioPlay(0);
		Destroy(gameObject);
	}
}
