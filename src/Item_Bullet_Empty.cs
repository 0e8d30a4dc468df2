/*
 * Pushes the body up and to its local left by Speed on spawn, then destroys it after 3 s.
 */
using UnityEngine;

public class Item_Bullet_Empty : MonoBehaviour {

	public float Speed = 50;

	void Start () {
		GetComponent<Rigidbody2D>().AddForce(transform.up * Speed);
		GetComponent<Rigidbody2D>().AddForce(transform.right * Speed * (-1));

		Destroy(gameObject, 3);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
