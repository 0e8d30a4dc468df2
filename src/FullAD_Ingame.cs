using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The banner ad, of the type stored in "ADS_BANNER".
/// </summary>
public class FullAD_Ingame : MonoBehaviour {

	public static FullAD_Ingame instance;

	void Awake () {
		instance = this;
	}

	void Start () {
		BannerMake();
	}

	public void BannerMake()
	{
		Advertisement.HideBanner();
		Advertisement.ShowBanner(PlayerPrefs.GetInt("ADS_BANNER"));
	}
}
