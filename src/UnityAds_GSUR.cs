using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded videos: a reward is given only when the video finished.
/// </summary>
public class UnityAds_GSUR : MonoBehaviour {

	public static UnityAds_GSUR instance;

	void Awake () {
		instance = this;
	}

	public void ViewVideo_Buff(int buff_numb_)
	{
		Advertisement.Show("rewardedVideo", result => {
			if (result == ShowResult.Finished) Game_Option.instance.Buff_Go(buff_numb_);
		});
	}

	public void ViewVideo_Gem_Drone()
	{
		Advertisement.Show("rewardedVideo", result => {
			if (result == ShowResult.Finished) Game_Option.instance.GetGem_Drone_5x_end();
		});
	}
}
