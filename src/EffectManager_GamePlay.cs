using UnityEngine;

/// <summary>
/// Play field sounds, silent while "effectoff" is 1, and the text popup prefabs.
/// </summary>
public class EffectManager_GamePlay : MonoBehaviour {

	public static EffectManager_GamePlay instance;
	public AudioSource Audio_Effect;
	public AudioClip[] Clip_Effect;
	public GameObject[] NGUI_TEXT;

	void Awake () {
		instance = this;
	}

	public void AudioPlay(int i)
	{
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			Audio_Effect.PlayOneShot(Clip_Effect[i]);
		}
	}
}
