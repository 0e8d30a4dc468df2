using UnityEngine;

/// <summary>
/// Lobby sounds, silent while "effectoff" is 1, and the system message line.
/// </summary>
public class EffectManager : MonoBehaviour {

	public static EffectManager instance;
	public AudioSource Audio_Effect;
	public AudioClip[] Clip_Effect;
	public AudioClip[] Clip_Click;
	public AudioClip[] Clip_Success;
	public UILabel Label_SystemMessage;
	public UISprite Sprite_SystemMessage_Icon;

	void Awake () {
		instance = this;
	}

	void Play(AudioClip clip_)
	{
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			Audio_Effect.PlayOneShot(clip_);
		}
	}

	public void AudioPlay(int i) { Play(Clip_Effect[i]); }
	public void AudioPlay_Click(int i) { Play(Clip_Click[i]); }
	public void AudioPlay_Success(int i) { Play(Clip_Success[i]); }

	/// <summary>Shows the key's text in the current language; type 1 is a success, in green.</summary>
	public void SystemMessage(string key, int type)
	{
		Label_SystemMessage.text = DataBaseScript.instance.Get_String(key);
		Label_SystemMessage.color = type == 1 ? Color.green : Color.white;
	}

	/// <summary>Shows "+amount" with the gem (0) or gold (1) icon.</summary>
	public void SystemMessage_Gem(string amount, int kind)
	{
		Label_SystemMessage.text = "+" + amount;
		Sprite_SystemMessage_Icon.spriteName = kind == 0 ? "Icon_Gem" : "Icon_Gold";
	}
}
