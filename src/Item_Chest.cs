using UnityEngine;

public class Item_Chest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// One random push: x from -200 to -101 (leftward), y from 0 to 249.
		Vector2 dir_ = new Vector2(Random.Range(-200,-100),Random.Range(0,250));

		GetComponent<Rigidbody2D>().AddForce(dir_);
	}
	
	// Update is called once per frame
	void Update () {
	
	}






}
