// Stand-in for the NGUI widgets that the game's scripts set: only the members that they call.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
	public float alpha = 1;
	public Color color = Color.white;
	public float fillAmount = 1;
}

public class UISlider : MonoBehaviour {
	public float value;
}
