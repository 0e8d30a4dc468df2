using UnityEngine;

/// <summary>
/// The addresses that the options screen opens; settings, set in the scene.
/// </summary>
public class Etc_Manager : MonoBehaviour {

	public static Etc_Manager instance;
	public string URL_FACEBOOK = "https://www.facebook.com/";
	public string URL_STORE_ANDROID = "https://play.google.com/store/apps";
	public string URL_NAVER = "https://cafe.naver.com/";

	void Awake () {
		instance = this;
	}
}
