using UnityEngine;

/// <summary>
/// The popup prefabs' script: a "+N" or a skill name on its own label, gone after a second.
/// </summary>
public class UI_Text_Popup : MonoBehaviour {

	void Start () {
		Destroy(gameObject, 1);
	}

	void SetTextData(int number_)
	{
		GetComponent<UILabel>().text = "+" + number_;
	}

	void SetUI_Text(string text_)
	{
		GetComponent<UILabel>().text = text_;
	}

	void SetPOS(Vector3 pos_)
	{
		transform.position = pos_;
	}
}
