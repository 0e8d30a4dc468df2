/*
 * A gold pickup that spawns with a random push (x from −220 to −101, y from 100 to 399), lives 60
 * s, and with AUTO_GET collects itself after 1 s. GetItem shows a floating GETGOLD number, credits
 * the gold, plays a sound and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Item_Gold : MonoBehaviour {

	public bool MODE_HUNTING;
	public bool AUTO_GET;

	// Use this for initialization
	void Start () {
		Vector2 dir_ = new Vector2(Random.Range(-220,-100),Random.Range(100,400));

		GetComponent<Rigidbody2D>().AddForce(dir_);

		if (AUTO_GET)
		{
			StartCoroutine("WaitGetGold");	
		}

		Destroy(gameObject, 60);
	}

	public int GETGOLD = 10;
	public void Set_Gold(int gold_int)
	{
		GETGOLD = gold_int;
	}

	IEnumerator WaitGetGold()
	{
		yield return new WaitForSeconds(1);
		GetItem();
	}


	public void GetItem()
	{
		GameObject PlusNumber_OB = Instantiate(ItemManager.instance.Sprite_Number[2], transform.position, ItemManager.instance.Sprite_Number[2].transform.rotation) as GameObject;
		PlusNumber_OB.SendMessage("SetTextData", GETGOLD, SendMessageOptions.RequireReceiver);
		
		// Outside hunting mode the main game total receives the gold; in hunting mode
		// GameScript_Hunting receives it instead.
		if (!MODE_HUNTING)
		{
			GameScript_GSM.instance.GetGold(GETGOLD);
		}
		
		else
		{
			GameScript_Hunting.instance.GetGold(GETGOLD);
		}
		
		
		EffectManager_GamePlay.instance.AudioPlay(0);
		Destroy(gameObject);
	}


}
