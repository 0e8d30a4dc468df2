/*
 * Checks the options screen that Game_Option drives: stored PlayerPrefs and save data shown on
 * start, toggles that flip their keys, link, buff, offer and language buttons, and Play Games
 * sign-in with cloud save and load. Results are read from labels, active flags, PlayerPrefs,
 * snapshot files and the printed lines.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class Option_Tests : Lobby_Test {

	[Fact]
	public void Options_screen_shows_the_stored_settings()
	{
		// Set before Start so the lobby it builds reads them; Language 1 is expected to select the
		// second entry checked below.
		foreach (string key in new[] { "autooff", "texton1", "effect2d_on", "Language", "ADS_BANNER" }) PlayerPrefs.SetInt(key, 1);
		Start(data => { data.UserName = "Kim"; data.playerName = "id-7"; });
		Assert.Equal(new[] { "Kim", "id-7", "1.0", "TYPE 2" }, new[] { Option.Label_UserName.text, Option.Label_UserId.text, Option.Label_Version.text, Option.Label_Banner.text });
		Assert.True(Option.BTN_AUTO_ON.activeSelf);
		Assert.Equal(Color.green, Option.Label_Auto.color);
		Assert.Equal(new[] { "Btn_Off", "Btn_Off", "Btn_On", "Btn_On", "Btn_On" }, System.Array.ConvertAll(Option.Sprite_ONOFF, s => s.spriteName));
		Assert.True(Option.Language_Selected[1].activeSelf && !Option.Language_Selected[0].activeSelf);
		Assert.False(Option.Effect_Bg[0].activeSelf);
	}

	[Fact]
	public void Setting_toggles_flip_their_flag_and_redraw()
	{
		Start();
		Run("Game_Option Btn_DT", "Game_Option Btn_Effect_2d", "Game_Option Btn_BGM", "Game_Option Btn_EFFECTSOUND", "Game_Option Btn_toauto", "Game_Option toadsbanner");
		foreach (string key in new[] { "texton1", "effect2d_on", "bgmoff", "effectoff", "autooff", "ADS_BANNER" }) Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal("Btn_Off", Option.Sprite_ONOFF[0].spriteName);
		Assert.False(Option.Effect_Bg[0].activeSelf);
		Assert.Contains("[music] stop", Printed);
		Assert.Contains("[ads] banner type 2", Printed);
		Assert.Equal("TYPE 2", Option.Label_Banner.text);
		Run("wait 1.1");
		Assert.Equal(Hero.BULLET_MAX - 1, Hero.BULLET_NOW);
		Assert.Empty(Object.FindObjectsOfType<Item_Bullet_Empty>());
		Run("Game_Option buff_buy 0", "Game_Option Btn_BGM");
		Assert.DoesNotContain("[sound]", Printed);
		// Replace drops carriage returns so the check holds with either line ending; the second
		// Btn_BGM turns the music back on as the last printed line.
		Assert.EndsWith("[music] play BGM\n", Printed.Replace("\r", ""));
	}

	[Fact]
	public void Server_down_quits_and_makes_buffs_free_at_the_next_start()
	{
		Start();
		Run("Game_Option Btn_serverdown");
		Assert.True(Engine.QuitRequested);
		Assert.False(Shop_Script.instance.OfflineMode);
		Restart();
		Run("Game_Option buff_buy 2");
		Assert.True(DataStreamManager.instance.BuffBool[2]);
		Assert.DoesNotContain("[ads] video", Printed);
	}

	[Fact]
	public void Language_button_stores_it_and_reloads_the_scene()
	{
		Start();
		Game_Option before = Option;
		Run("Game_Option BTN_LANGUAGE 1");
		// LoadLevel only sets Engine.pendingLevel, which Frame handles by clearing the scene and
		// calling LoadScene, so a different Game_Option instance shows the reload ran.
		Assert.NotSame(before, Option);
		Assert.True(Option.Language_Selected[1].activeSelf && !Option.Language_Selected[0].activeSelf);
		Run("Game_Option loadend_error");
		Assert.Equal("저장된 데이터가 없습니다", EffectManager.instance.Label_SystemMessage.text);
	}

	[Fact]
	public void Link_buttons_open_their_addresses()
	{
		Start();
		Run("Game_Option tofacebook", "Game_Option toreview", "Game_Option tocommunity");
		Assert.Contains("[url] " + Etc_Manager.instance.URL_FACEBOOK + "\n[url] " + Etc_Manager.instance.URL_STORE_ANDROID + "\n[url] " + Etc_Manager.instance.URL_NAVER, Printed.Replace("\r", ""));
	}

	[Fact]
	public void Buff_timers_show_the_time_left_and_run_down_to_off()
	{
		Start();
		Run("Game_Option Buff_Go 0", "Game_Option Buff_Go 0", "Game_Option Buff_Go 12");
		// 1199 seconds is 19 * 60 + 59, matching the 19:59 that two presses of buff 0 show.
		Assert.Equal("19:59", Option.Label_UA_GOLD2X_TIME.text);
		Assert.Equal("09:59", Option.Label_UA_GOLD_TIME.text);
		Assert.Equal("1199", Option.ULT_BUFF_LABEL_LASTTIME[0].text);
		Assert.True(Option.ULT_BUFF_ICON_ON[0].activeSelf);
		// With one second left, the 1.1 s wait runs the buff out and the icon turns to its off
		// state.
		DataStreamManager.instance.TimeBuff[0] = 1;
		Run("wait 1.1");
		Assert.False(DataStreamManager.instance.BuffBool[0]);
		Assert.Equal("", Option.ULT_BUFF_LABEL_LASTTIME[0].text);
		Assert.Equal(0.3f, Option.ULT_BUFF_ICON_SPRITE_FLAME[0].alpha);
		Assert.True(Option.ULT_BUFF_ICON_OFF[0].activeSelf);
	}

	[Fact]
	public void Offer_buttons_show_the_offer_while_off_and_the_active_state_while_on()
	{
		Start();
		Assert.True(Option.UNITYADS_GEM[0].activeSelf && !Option.UNITYADS_GEM[1].activeSelf);
		Run("Game_Option buff_buy 11");
		Assert.True(Option.UNITYADS_GEM[1].activeSelf && !Option.UNITYADS_GEM[0].activeSelf);
		Assert.True(Option.BUFF_1_GOLD2X[0].activeSelf);
	}

	[Fact]
	public void Base_buff_icon_is_dimmed_on_map_1_and_lit_elsewhere()
	{
		Start();
		Assert.True(Option.ULT_BUFF_BASE_ICON_OFF.activeSelf && !Option.ULT_BUFF_BASE_ICON_ON.activeSelf);
		Assert.Equal(0.3f, Option.ULT_BUFF_BASE_ICON_SPRITE_FLAME.alpha);
		Engine.Clear();
		Start(data => data.Selected_Map_Number = 2);
		Assert.True(Option.ULT_BUFF_BASE_ICON_ON.activeSelf && !Option.ULT_BUFF_BASE_ICON_OFF.activeSelf);
		Assert.Equal(1f, Option.ULT_BUFF_BASE_ICON_SPRITE_FLAME.alpha);
	}

	[Fact]
	public void First_start_runs_the_tutorial_once()
	{
		Start();
		Assert.True(Lobby_Tutorial.instance.Tutorial_Ob.activeSelf);
		Restart();
		// Restart keeps the temporary folder's prefs and saves, so the second start is expected to
		// skip the tutorial.
		Assert.False(Lobby_Tutorial.instance.Tutorial_Ob.activeSelf);
	}

	[Fact]
	public void Achievements_and_leaderboards_sign_in_first_then_show()
	{
		Start();
		Run("Game_Option toachieve");
		Assert.DoesNotContain("[play games] achievements", Printed);
		// The first press only signs in: authenticate reads PLAYGAMES_PLAYER_NAME and
		// PLAYGAMES_PLAYER_ID, which Lobby_Test sets to Tester and id-test, and Data is expected
		// to hold them.
		Assert.Equal(new[] { "Tester", "id-test" }, new[] { Data.UserName, Data.playerName });
		Run("Game_Option toachieve", "Game_Option toleader", "Game_Option toleader_select 2");
		// With the sign-in file written, the second press shows achievements; each show is
		// followed by a Clip_Effect sound.
		Assert.Contains("[play games] achievements\n[sound] Clip_Effect\n[play games] leaderboards\n[sound] Clip_Effect\n[play games] leaderboard LEADERBOARD_2", Printed.Replace("\r", ""));
	}

	[Fact]
	public void Cloud_save_waits_then_reports_and_returns_to_state_0()
	{
		Start();
		Run("Game_Option toachieve", "Game_Option to_s_save");
		Assert.True(GameScript_UI.instance.UI_POPUP[4].activeSelf);
		// SendMessage runs no frame, and saveSnapshot reports through Later, whose queue only
		// EventPump's Update empties, so state 3 holds until the single Frame below delivers
		// snapshotSavedEvent.
		Option.gameObject.SendMessage("tosave");
		Assert.Equal(3, GameScript_UI.instance.UI_0_STATE);
		Engine.Frame();
		Assert.Equal(0, GameScript_UI.instance.UI_0_STATE);
		Assert.Equal("Data saved", EffectManager.instance.Label_SystemMessage.text);
		Assert.True(File.Exists(Path.Combine(Folder, "snapshots", "USERDATA_GSUR")));
		File.Delete(Path.Combine(Folder, "snapshots", "USERDATA_GSUR"));
		// A folder under the snapshot's name makes File.WriteAllText fail with one of the
		// exceptions saveSnapshot catches, so snapshotSaveFailedEvent follows.
		Directory.CreateDirectory(Path.Combine(Folder, "snapshots", "USERDATA_GSUR"));
		Run("Game_Option tosave");
		Assert.Equal("Save failed", EffectManager.instance.Label_SystemMessage.text);
	}

	[Fact]
	public void Cloud_load_reloads_the_scene_with_the_data()
	{
		Start();
		Run("Game_Option totest_lvup", "Game_Option toachieve", "Game_Option tosave", "Game_Option toreset");
		Restart();
		// toreset and Restart return the level to 1, while the snapshot keeps the raised level
		// that the load brings back.
		Assert.Equal(1, Data.Level);
		Run("Game_Option to_s_load", "Game_Option toload");
		Assert.Equal("Data loaded", EffectManager.instance.Label_SystemMessage.text);
		Run("wait 1.6");
		Assert.Equal(5, Data.Level);
		Assert.Contains("[level] load GamePlay", Printed);
	}

	[Fact]
	public void Cloud_load_reports_a_missing_or_unreadable_snapshot()
	{
		Start();
		Run("Game_Option toachieve", "Game_Option toload");
		// No snapshot file exists yet, so loadSnapshot raises snapshotMissingEvent.
		Assert.Equal("No saved data", EffectManager.instance.Label_SystemMessage.text);
		Assert.Equal(0, GameScript_UI.instance.UI_0_STATE);
		// Bytes that are not valid UTF-8 make the strict UTF8Encoding in loadSnapshot throw
		// DecoderFallbackException, which gives snapshotUnreadableEvent.
		File.WriteAllBytes(Path.Combine(Folder, "snapshots", "USERDATA_GSUR"), new byte[] { 0xff, 0xfe, 0x80 });
		Run("Game_Option toload");
		Assert.Equal("Load failed", EffectManager.instance.Label_SystemMessage.text);
		Assert.Equal(0, GameScript_UI.instance.UI_0_STATE);
	}

	[Fact]
	public void SecondToTime_switches_to_hours_at_an_hour()
	{
		Start();
		Assert.Equal("59:59", DataBaseScript.instance.SecondToTime(3599));
		// 3599 s is 59:59 in minutes and seconds; 3600 s is an hour, so the text gains an hour
		// field.
		Assert.Equal("1:00:00", DataBaseScript.instance.SecondToTime(3600));
	}
}
