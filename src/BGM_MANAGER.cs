using UnityEngine;

/// <summary>
/// The background music: stopped while "bgmoff" is 1, else playing.
/// </summary>
public class BGM_MANAGER : MonoBehaviour {

	public static BGM_MANAGER instance;
	public AudioSource BGM;

	void Awake () {
		instance = this;
	}

	void Start () {
		SetBgm();
	}

	public void SetBgm()
	{
		if (PlayerPrefs.GetInt("bgmoff") == 1)
		{
			BGM.Stop();
		}
		else
		{
			BGM.Play();
		}
	}
}
