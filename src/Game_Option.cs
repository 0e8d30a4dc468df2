/*
 * Runs the options and lobby panel. On start it paints toggle sprites, labels and buff buttons
 * from PlayerPrefs and shared game data. Each frame it refreshes the buff countdowns and advances
 * a gem-drone spawn timer. Button handlers either flip a 0/1 PlayerPrefs flag and repaint through
 * SetUI_Option, or pass buff, cloud save/load and leaderboard requests to other singletons. Buff
 * state lives in DataStreamManager's TimeBuff and BuffBool arrays at indexes 0–2 and 11–15;
 * Buff_Go adds the time and Check_Video_Btn repaints the matching buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Game_Option : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the last Game_Option to wake is the one other code reaches.
	/// </summary>
	public static Game_Option instance;
	/// <summary>
	/// The four ULT_BUFF_* arrays run in parallel for buffs 0–2; SetUI_StreamTime reads indexes 0,
	/// 1 and 2 of each, so each needs at least three entries.
	/// </summary>
	public GameObject[] ULT_BUFF_ICON_ON;
	public GameObject[] ULT_BUFF_ICON_OFF;
	public UISprite[] ULT_BUFF_ICON_SPRITE_FLAME;
	public UILabel[] ULT_BUFF_LABEL_LASTTIME;

	public GameObject ULT_BUFF_BASE_ICON_ON;
	public GameObject ULT_BUFF_BASE_ICON_OFF;
	public UISprite ULT_BUFF_BASE_ICON_SPRITE_FLAME;

	public UISprite[] Sprite_ONOFF;
	public UILabel Label_UserName;
	public UILabel Label_UserId;
	public UILabel Label_Version;
	public GameObject[] Language_Selected;
	public UILabel Label_Banner;
	public UISprite Sprite_Banner;
	/// <summary>
	/// Each UNITYADS_* and BUFF_* array is an off/on pair: Check_Video_Btn shows element 0 while
	/// the buff is inactive and element 1 while it is active, so each needs two entries.
	/// </summary>
	public GameObject[] UNITYADS_GEM;
	public GameObject[] UNITYADS_GOLD;
	public GameObject[] UNITYADS_KEY;
	public GameObject[] UNITYADS_SKIN;
	public GameObject[] UNITYADS_MATERIAL;
	public UILabel Label_UA_GEM_TIME;
	public UILabel Label_UA_GOLD_TIME;
	public UILabel Label_UA_KEY_TIME;
	public UILabel Label_UA_SKIN_TIME;
	public UILabel Label_UA_MATERIAL_TIME;

	public GameObject[] BUFF_1_GOLD2X;
	public GameObject[] BUFF_2_AUTOSKILL;
	public GameObject[] BUFF_3_AUTOITEM;

	public UILabel Label_UA_GOLD2X_TIME;
	public UILabel Label_UA_AUTOSKILL_TIME;
	public UILabel Label_UA_AUTOITEM_TIME;

	public GameObject BTN_AUTO_ON;
	public GameObject BTN_AUTO_OFF;
	public UILabel Label_Auto;

	public GameObject Drone_Gem_Ob;
	/// <summary>
	/// Seconds counted toward the next drone; the count only grows while Bool_Drone_Make_On is
	/// false and drops to 0 when it reaches Time_Drone_Make.
	/// </summary>
	float Time_Drone_Make_Stream;
	float Time_Drone_Make = 300;
	/// <summary>
	/// The timer raises this flag and Make_Gem_Drone clears it once a drone is spawned; while it is
	/// raised the count stays frozen.
	/// </summary>
	bool Bool_Drone_Make_On;

	public GameObject[] Effect_Bg;


	void Start_DroneTime()
	{
		// Picks the drone interval: 300 s when INAPP[4] is 0, otherwise a whole number from 400 to
		// 799, because the int overload of Random.Range excludes its maximum.
		if (DataManager.Instance.gameData.INAPP[4] == 0)
		{
			Time_Drone_Make = 300;
		}
		else
		{

			Time_Drone_Make = Random.Range(400, 800);
		}
	}



	// Use this for initialization
	void Awake () {
		instance = this;
		// The screen stays on while this screen exists.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Runs in Awake, so the interval is set before the first Update starts feeding the timer.
		Start_DroneTime();
	}

	void Start () {
		SetUI_Option();
		Check_Video_Btn();

		SetUI_Base_Buff();

		Check_Tutorial();


	}

	void Check_Tutorial()
	{
		// GetInt returns 0 for an absent key, so the first run starts the tutorial; the key is
		// then set to 1 and later starts skip it.
		if (PlayerPrefs.GetInt("Tutorial") == 0)
		{
			totutorial();
			PlayerPrefs.SetInt("Tutorial", 1);
		}


	}



	// Update is called once per frame
	void Update () {

		// The labels and the drone timer advance only here, so they stop whenever this component
		// is disabled.
		SetUI_StreamTime();
	}


	void SetUI_StreamTime()
	{
				// Each label shows its TimeBuff entry truncated to whole seconds before
				// SecondToTime formats it; for example, 599.7 becomes 599.
				Label_UA_GOLD2X_TIME.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[0]);
				Label_UA_AUTOSKILL_TIME.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[1]);
				Label_UA_AUTOITEM_TIME.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[2]);

				Label_UA_GEM_TIME.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[11]);
				Label_UA_GOLD_TIME.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[12]);
				Label_UA_KEY_TIME.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[13]);
				Label_UA_SKIN_TIME.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[14]);
				Label_UA_MATERIAL_TIME.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[15]);

		// Only buffs 0–2 have a ULT icon set. An active buff shows its remaining seconds as a bare
		// integer with a full-opacity frame; an inactive one shows an empty label with the frame
		// dimmed to 0.3.
		for (int index_a = 0; index_a < 3; index_a++)
		{
			if (DataStreamManager.instance.BuffBool[index_a])
			{
				ULT_BUFF_ICON_ON[index_a].SetActive(true);
				ULT_BUFF_ICON_OFF[index_a].SetActive(false);
				ULT_BUFF_ICON_SPRITE_FLAME[index_a].alpha = 1f;
				ULT_BUFF_LABEL_LASTTIME[index_a].text = "" + (int)DataStreamManager.instance.TimeBuff[index_a];
			}
			
			else
			{
				ULT_BUFF_ICON_ON[index_a].SetActive(false);
				ULT_BUFF_ICON_OFF[index_a].SetActive(true);
				ULT_BUFF_ICON_SPRITE_FLAME[index_a].alpha = 0.3f;
				ULT_BUFF_LABEL_LASTTIME[index_a].text = "";
			}
		}

		if (!Bool_Drone_Make_On){
			// Time.deltaTime is scaled time, so a timeScale of 0 also halts the drone countdown.
			Time_Drone_Make_Stream += Time.deltaTime;			
		}

		// With Time_Drone_Make at 300, the flag goes up on the frame the total reaches 300 s and
		// the total restarts at 0. Counting then waits until Make_Gem_Drone clears the flag.
		if (Time_Drone_Make_Stream >= Time_Drone_Make)
		{
			Bool_Drone_Make_On = true;
			Time_Drone_Make_Stream = 0;
		}


	}


	public void SetUI_Base_Buff()
	{
		// Map 1 shows the base buff as off with a 0.3-alpha frame; every other map shows it on at
		// full opacity.
		if (DataManager.Instance.gameData.Selected_Map_Number == 1)
			{
				ULT_BUFF_BASE_ICON_ON.SetActive(false);
				ULT_BUFF_BASE_ICON_OFF.SetActive(true);
				ULT_BUFF_BASE_ICON_SPRITE_FLAME.alpha = 0.3f;
			}
			
			else
			{
				ULT_BUFF_BASE_ICON_ON.SetActive(true);
				ULT_BUFF_BASE_ICON_OFF.SetActive(false);
				ULT_BUFF_BASE_ICON_SPRITE_FLAME.alpha = 1f;
			}
		}


	/// <summary>
	/// Within this class it runs only from Start and at the end of Buff_Go. The button pairs
	/// therefore show BuffBool as of those calls, while the countdown labels update every frame.
	/// </summary>
	public void Check_Video_Btn()
	{
		//BUFF_1_GOLD2X
		if (DataStreamManager.instance.BuffBool[0] == false)
		{
			BUFF_1_GOLD2X[0].SetActive(true);
			BUFF_1_GOLD2X[1].SetActive(false);
		}
		
		else
		{
			BUFF_1_GOLD2X[0].SetActive(false);
			BUFF_1_GOLD2X[1].SetActive(true);
		}
		
		//BUFF_2_AUTOSKILL
		if (DataStreamManager.instance.BuffBool[1] == false)
		{
			BUFF_2_AUTOSKILL[0].SetActive(true);
			BUFF_2_AUTOSKILL[1].SetActive(false);
		}
		
		else
		{
			BUFF_2_AUTOSKILL[0].SetActive(false);
			BUFF_2_AUTOSKILL[1].SetActive(true);
		}
		
		//BUFF_3_AUTOITEM
		if (DataStreamManager.instance.BuffBool[2] == false)
		{
			BUFF_3_AUTOITEM[0].SetActive(true);
			BUFF_3_AUTOITEM[1].SetActive(false);
		}
		
		else
		{
			BUFF_3_AUTOITEM[0].SetActive(false);
			BUFF_3_AUTOITEM[1].SetActive(true);
		}
		
		//UNITYADS_GEM
		if (DataStreamManager.instance.BuffBool[11] == false)
		{
			UNITYADS_GEM[0].SetActive(true);
			UNITYADS_GEM[1].SetActive(false);
		}
		
		else
		{
			UNITYADS_GEM[0].SetActive(false);
			UNITYADS_GEM[1].SetActive(true);
		}
		
		//UNITYADS_GOLD
		if (DataStreamManager.instance.BuffBool[12] == false)
		{
			UNITYADS_GOLD[0].SetActive(true);
			UNITYADS_GOLD[1].SetActive(false);
		}
		
		else
		{
			UNITYADS_GOLD[0].SetActive(false);
			UNITYADS_GOLD[1].SetActive(true);
		}
		
		//UNITYADS_KEY
		if (DataStreamManager.instance.BuffBool[13] == false)
		{
			UNITYADS_KEY[0].SetActive(true);
			UNITYADS_KEY[1].SetActive(false);
		}
		
		else
		{
			UNITYADS_KEY[0].SetActive(false);
			UNITYADS_KEY[1].SetActive(true);
		}
		
		//UNITYADS_SKIN
		if (DataStreamManager.instance.BuffBool[14] == false)
		{
			UNITYADS_SKIN[0].SetActive(true);
			UNITYADS_SKIN[1].SetActive(false);
		}
		
		else
		{
			UNITYADS_SKIN[0].SetActive(false);
			UNITYADS_SKIN[1].SetActive(true);
		}
		
		
		//UNITYADS_MATERIAL
		if (DataStreamManager.instance.BuffBool[15] == false)
		{
			UNITYADS_MATERIAL[0].SetActive(true);
			UNITYADS_MATERIAL[1].SetActive(false);
		}
		
		else
		{
			UNITYADS_MATERIAL[0].SetActive(false);
			UNITYADS_MATERIAL[1].SetActive(true);
		}
		
	}


	void SetUI_Option()
	{
		Label_UserName.text = "" + DataManager.Instance.gameData.UserName;
		Label_UserId.text = "" + DataManager.Instance.gameData.playerName;
		Label_Version.text = "" + PlayerPrefs.GetString("VERSION");

		// Missing keys read as 0, so on a fresh install the auto button shows as off with a white
		// label.
		if (PlayerPrefs.GetInt("autooff") == 0)
		{
			BTN_AUTO_ON.SetActive(false);
			BTN_AUTO_OFF.SetActive(true);
			Label_Auto.color = Color.white;
		}

		else
		{
			BTN_AUTO_ON.SetActive(true);
			BTN_AUTO_OFF.SetActive(false);
			Label_Auto.color = Color.green;
		}

		//texton1
		if (PlayerPrefs.GetInt("texton1") == 0)
		{
			// For the five flags below, 0 selects the Btn_On sprite and 1 selects Btn_Off. The
			// flags fill Sprite_ONOFF slots 0–4 in the order texton1, effect2d_on, bgmoff,
			// effectoff, serverdown.
			Sprite_ONOFF[0].spriteName = "Btn_On";
		}
		
		else
		{
			Sprite_ONOFF[0].spriteName = "Btn_Off";
		}
		
		//effect2d_on
		if (PlayerPrefs.GetInt("effect2d_on") == 0)
		{
			Sprite_ONOFF[1].spriteName = "Btn_On";
		}
		
		else
		{
			Sprite_ONOFF[1].spriteName = "Btn_Off";
		}
		
		//bgmoff
		if (PlayerPrefs.GetInt("bgmoff") == 0)
		{
			Sprite_ONOFF[2].spriteName = "Btn_On";
		}
		
		else
		{
			Sprite_ONOFF[2].spriteName = "Btn_Off";
		}

		//effectoff
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			Sprite_ONOFF[3].spriteName = "Btn_On";
		}
		
		else
		{
			Sprite_ONOFF[3].spriteName = "Btn_Off";
		}

		//serverdown
		if (PlayerPrefs.GetInt("serverdown") == 0)
		{
			Sprite_ONOFF[4].spriteName = "Btn_On";
		}
		
		else
		{
			Sprite_ONOFF[4].spriteName = "Btn_Off";
		}

		// All markers are hidden first so only one stays visible; the stored Language value must
		// be a valid Language_Selected index or the lookup below throws.
		for (int index_a = 0; index_a < Language_Selected.Length; index_a++)
		{
			Language_Selected[index_a].SetActive(false);
		}
		Language_Selected[PlayerPrefs.GetInt("Language")].SetActive(true);



		// ADS_BANNER 0 shows TYPE 1 with a white sprite; any other value shows TYPE 2 in green.
		if (PlayerPrefs.GetInt("ADS_BANNER") == 0)
		{
			Label_Banner.text = "TYPE 1";
			Sprite_Banner.color = Color.white;
		}
		
		else
		{
			Label_Banner.text = "TYPE 2";
			Sprite_Banner.color = Color.green;
		}

		// When effect2d_on is 0 every Effect_Bg object is active; any other value hides them all.
		if (PlayerPrefs.GetInt("effect2d_on") == 0)
		{
			for (int index_a = 0; index_a < Effect_Bg.Length; index_a++)
			{
				Effect_Bg[index_a].SetActive(true);
			}
		}
		else
		{
			for (int index_a = 0; index_a < Effect_Bg.Length; index_a++)
			{
				Effect_Bg[index_a].SetActive(false);
			}
		}
		
	}


	/// <summary>
	/// Stores the chosen index, then reloads the GamePlay scene so the whole UI is rebuilt and
	/// SetUI_Option marks that language. The index i must fit Language_Selected.
	/// </summary>
	void BTN_LANGUAGE(int i)
	{
		EffectManager.instance.AudioPlay(0);
		PlayerPrefs.SetInt("Language", i);
		Application.LoadLevel("GamePlay");
	}


	/// <summary>
	/// Each of the three link handlers opens a URL held by Etc_Manager; they differ only in which
	/// field they read.
	/// </summary>
	void tofacebook()
	{
		Application.OpenURL(Etc_Manager.instance.URL_FACEBOOK);
	}
	void toreview()
	{
		Application.OpenURL(Etc_Manager.instance.URL_STORE_ANDROID);
	}

	void tocommunity()
	{
		Application.OpenURL(Etc_Manager.instance.URL_NAVER);
	}

	/// <summary>
	/// Each Btn_ toggle flips its key between 0 and 1, then repaints the whole panel through
	/// SetUI_Option.
	/// </summary>
	void Btn_DT()
	{
		if (PlayerPrefs.GetInt("texton1") == 0)
		{
			PlayerPrefs.SetInt("texton1", 1);
		}
		
		else
		{
			PlayerPrefs.SetInt("texton1", 0);
		}
		
		SetUI_Option();
	}

	void Btn_Effect_2d()
	{
		if (PlayerPrefs.GetInt("effect2d_on") == 0)
		{
			PlayerPrefs.SetInt("effect2d_on", 1);
		}
		
		else
		{
			PlayerPrefs.SetInt("effect2d_on", 0);
		}
		
		SetUI_Option();
	}


	void Btn_BGM()
	{
		if (PlayerPrefs.GetInt("bgmoff") == 0)
		{
			PlayerPrefs.SetInt("bgmoff", 1);
		}
		
		else
		{
			PlayerPrefs.SetInt("bgmoff", 0);
		}
		
		SetUI_Option();

		// SetBgm is called only after the new value is stored and the panel is repainted.
		BGM_MANAGER.instance.SetBgm();
	}


	
	void Btn_EFFECTSOUND()
	{
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			PlayerPrefs.SetInt("effectoff", 1);
		}
		
		else
		{
			PlayerPrefs.SetInt("effectoff", 0);
		}
		
		SetUI_Option();
	}
	
	void Btn_serverdown()
	{
		if (PlayerPrefs.GetInt("serverdown") == 0)
		{
			PlayerPrefs.SetInt("serverdown", 1);
		}
		
		else
		{
			PlayerPrefs.SetInt("serverdown", 0);
		}
		
		SetUI_Option();
		
		// The new flag value is written before the application quits.
		Application.Quit();
	}


	void Btn_toauto()
	{
		if (PlayerPrefs.GetInt("autooff") == 0)
		{
			PlayerPrefs.SetInt("autooff", 1);
		}
		
		else
		{
			PlayerPrefs.SetInt("autooff", 0);
		}
		
		SetUI_Option();
	}



	
	/// <summary>
	/// When the player is not signed in, this only starts authentication and does not open the
	/// achievements view, so the player must tap again. The click sound plays on both paths.
	/// </summary>
	void toachieve()
	{
		
		if(Prime31.PlayGameServices.isSignedIn())
		{	
			Prime31.PlayGameServices.showAchievements();
		}
		
		else
		{
			Prime31.PlayGameServices.authenticate();
		}
		EffectManager.instance.AudioPlay(0);
	}
	
	void toleader()
	{
		if(Prime31.PlayGameServices.isSignedIn())
		{
			Prime31.PlayGameServices.showLeaderboards();
		}
		
		else
		{
			Prime31.PlayGameServices.authenticate();
		}
		EffectManager.instance.AudioPlay(0);
	}
	

	/// <summary>
	/// Uses the same sign-in gate as toleader and passes s_numb_ through to SocialManager to choose
	/// the board.
	/// </summary>
	void toleader_select(int s_numb_)
	{
		
		if(Prime31.PlayGameServices.isSignedIn())
		{
			SocialManager.instance.Show_Leaderboard_Select(s_numb_);
		}
		
		else
		{
			Prime31.PlayGameServices.authenticate();
		}
		EffectManager.instance.AudioPlay(0);
	}



	void toadsbanner()
	{
		if (PlayerPrefs.GetInt("ADS_BANNER") == 0)
		{
			PlayerPrefs.SetInt("ADS_BANNER", 1);
		}
		
		else
		{
			PlayerPrefs.SetInt("ADS_BANNER", 0);
		}
		
		SetUI_Option();
		
		FullAD_Ingame.instance.BannerMake();
	}


	/// <summary>
	/// Wipes all data through DataManager, then quits the application.
	/// </summary>
	void toreset()
	{
		DataManager.Instance.DeleteAllData_Debug();
		Application.Quit();
	}

	void totest()
	{
		GameScript_GSM.instance.ToTestGet();
	}
	void totest_skin()
	{
		GameScript_GSM.instance.ToTestGet_Skin();
	}
	/// <summary>
	/// Marks weapon slots 0–99 as unlocked, so Unlock_Weapon needs at least 100 entries, then
	/// saves.
	/// </summary>
	void totest_unlock()
	{
		for (int index_a = 0; index_a < 100; index_a++)
		{
			DataManager.Instance.gameData.Unlock_Weapon[index_a] = true;
		}
		GameScript_GSM.instance.PlayerData_Save();
	}
	/// <summary>
	/// Fills inventory slots 1–10 in pairs that share a Weapon_Inven value (7, 15, 25, 40, 33).
	/// Within each pair, Weapon_Inven_Plus is 5 for the first slot and 9 for the second; the data
	/// is then saved.
	/// </summary>
	void totest_weapon_get()
	{
		DataManager.Instance.gameData.Weapon_Inven[1] = 7;
		DataManager.Instance.gameData.Weapon_Inven_Plus[1] = 5;
		DataManager.Instance.gameData.Weapon_Inven[2] = 7;
		DataManager.Instance.gameData.Weapon_Inven_Plus[2] = 9;
		
		DataManager.Instance.gameData.Weapon_Inven[3] = 15;
		DataManager.Instance.gameData.Weapon_Inven_Plus[3] = 5;
		DataManager.Instance.gameData.Weapon_Inven[4] = 15;
		DataManager.Instance.gameData.Weapon_Inven_Plus[4] = 9;
		
		DataManager.Instance.gameData.Weapon_Inven[5] = 25;
		DataManager.Instance.gameData.Weapon_Inven_Plus[5] = 5;
		DataManager.Instance.gameData.Weapon_Inven[6] = 25;
		DataManager.Instance.gameData.Weapon_Inven_Plus[6] = 9;
		
		DataManager.Instance.gameData.Weapon_Inven[7] = 40;
		DataManager.Instance.gameData.Weapon_Inven_Plus[7] = 5;
		DataManager.Instance.gameData.Weapon_Inven[8] = 40;
		DataManager.Instance.gameData.Weapon_Inven_Plus[8] = 9;
		
		DataManager.Instance.gameData.Weapon_Inven[9] = 33;
		DataManager.Instance.gameData.Weapon_Inven_Plus[9] = 5;
		DataManager.Instance.gameData.Weapon_Inven[10] = 33;
		DataManager.Instance.gameData.Weapon_Inven_Plus[10] = 9;

		GameScript_GSM.instance.PlayerData_Save();


	}

	void totest_lvup()
	{
		GameScript_GSM.instance.GetExp(1000);
	}

	/// <summary>
	/// Adds one to each of the four ticket counters, then saves.
	/// </summary>
	void totest_ticket()
	{
		GameScript_GSM.instance.EVENT_TICKET++;
		GameScript_GSM.instance.DEFENSE_TICKET++;
		GameScript_GSM.instance.OCCUPATION_TICKET++;
		GameScript_GSM.instance.RAIDTICKET++;
		GameScript_GSM.instance.PlayerData_Save();
	}


	/// <summary>
	/// Switches the UI to state 4 and saves locally; to_s_load only switches to state 5 and loads
	/// nothing itself.
	/// </summary>
	void to_s_save()
	{
		GameScript_UI.instance.UI_0_STATE = 4;
		GameScript_UI.instance.SetUI_1();
		EffectManager.instance.AudioPlay_Click(0);

		GameScript_GSM.instance.PlayerData_Save();
	}

	void to_s_load()
	{
		GameScript_UI.instance.UI_0_STATE = 5;
		GameScript_UI.instance.SetUI_1();
		EffectManager.instance.AudioPlay_Click(0);

		
	}
	
	/// <summary>
	/// Cloud save needs sign-in; without it this only starts authentication. After the request the
	/// UI sits in state 3, which tox (state 0) or the scene reload in loadend later leaves.
	/// </summary>
	void tosave()
	{
		if(Prime31.PlayGameServices.isSignedIn())
		{	
			DataManager.Instance.SaveData_Cloud();
			GameScript_UI.instance.UI_0_STATE = 3;
			GameScript_UI.instance.SetUI_1();

		}
		
		else
		{
			Prime31.PlayGameServices.authenticate();
		}
	}
	void toload()
	{
		if(Prime31.PlayGameServices.isSignedIn())
		{
			Prime31.PlayGameServices.loadSnapshot("USERDATA_GSUR");
			
			GameScript_UI.instance.UI_0_STATE = 3;
			GameScript_UI.instance.SetUI_1();
		}
		
		else
		{
			Prime31.PlayGameServices.authenticate();
		}
	}

	/// <summary>
	/// The error handlers show their message at level 2, then return the UI to state 0 through tox.
	/// </summary>
	void loadend_error()
	{
		EffectManager.instance.SystemMessage("None_Data_Error",2);
		tox();
	}

	void loadend_error_2()
	{
		EffectManager.instance.SystemMessage("Load_Error",2);
		tox();
	}

	void saveend_error()
	{
		EffectManager.instance.SystemMessage("Save_Error",2);
		tox();
	}

	void tox()
	{
		GameScript_UI.instance.UI_0_STATE = 0;
		GameScript_UI.instance.SetUI_1();
		EffectManager.instance.AudioPlay_Click(0);
	}

	void saveend()
	{
		EffectManager.instance.SystemMessage("Data Save(Complete)",1);
		tox();
	}

	/// <summary>
	/// Shows the success message, hands the data string to DataManager, then reloads GamePlay after
	/// 1.5 s.
	/// </summary>
	void loadend(string getdata_)
	{
		EffectManager.instance.SystemMessage("Data Load(Complete)",1);
		DataManager.Instance.LoadData_Cloud(getdata_);
		// The coroutine is started by name, so renaming LoadWaitScene without updating this string
		// stops the reload.
		StartCoroutine("LoadWaitScene");
		
	}
	IEnumerator LoadWaitScene()
	{
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("GamePlay");
	}



	/// <summary>
	/// In offline mode the buff is granted at once, with no video and no gem cost. Online, buffs 0,
	/// 1 and 11–15 go through a video with the same number, and buff 2 costs 100 gems and applies
	/// immediately. Any other number does nothing except the click sound, which plays on every
	/// path.
	/// </summary>
	public void buff_buy(int buff_numb_)
	{
		if (Shop_Script.instance.OfflineMode)
		{
			Buff_Go(buff_numb_);
		}

		else
		{
			switch(buff_numb_)
			{
			case 0:
				UnityAds_GSUR.instance.ViewVideo_Buff(buff_numb_);
				break;
				
			case 1:
				UnityAds_GSUR.instance.ViewVideo_Buff(buff_numb_);
				break;
				
			case 2:
				if(GameScript_GSM.instance.Now_Gem() >= 100)
				{
					GameScript_GSM.instance.Minus_Gem(100);
					Buff_Go(buff_numb_);
				}
				
				else
				{
					
				}
				break;
				
			case 11:
				UnityAds_GSUR.instance.ViewVideo_Buff(buff_numb_);
				break;
				
			case 12:
				UnityAds_GSUR.instance.ViewVideo_Buff(buff_numb_);
				break;
				
			case 13:
				UnityAds_GSUR.instance.ViewVideo_Buff(buff_numb_);
				break;
				
			case 14:
				UnityAds_GSUR.instance.ViewVideo_Buff(buff_numb_);
				break;
				
			case 15:
				UnityAds_GSUR.instance.ViewVideo_Buff(buff_numb_);
				break;
				
			}
		}
		
		EffectManager.instance.AudioPlay_Click(0);
	}

	/// <summary>
	/// Adds time rather than setting it, so repeated grants stack; for example, TimeBuff[0] at 250
	/// becomes 850. Buff 2 adds 3600 s and every other case adds 600 s. Buffs 11 and 12 also pay 5
	/// gems or 10000 gold, 13 gives one occupation ticket, and 14 and 15 trigger a free skin or
	/// stone purchase.
	/// </summary>
	public void Buff_Go(int Buff_numb_)
	{
		switch(Buff_numb_)
		{
		case 0:
			DataStreamManager.instance.TimeBuff[Buff_numb_] += 600;
			DataStreamManager.instance.BuffBool[Buff_numb_] = true;
			GameScript_GSM.instance.PlayerData_Save();
			break;
		case 1:
			DataStreamManager.instance.TimeBuff[Buff_numb_] += 600;
			DataStreamManager.instance.BuffBool[Buff_numb_] = true;
			GameScript_GSM.instance.PlayerData_Save();
			break;
		case 2:
			DataStreamManager.instance.TimeBuff[Buff_numb_] += 3600;
			DataStreamManager.instance.BuffBool[Buff_numb_] = true;
			GameScript_GSM.instance.PlayerData_Save();
			break;
		case 11:
			DataStreamManager.instance.TimeBuff[Buff_numb_] += 600;
			DataStreamManager.instance.BuffBool[Buff_numb_] = true;
			GameScript_GSM.instance.GetGem(5);
			EffectManager.instance.SystemMessage_Gem("5",0);
			break;
		case 12:
			DataStreamManager.instance.TimeBuff[Buff_numb_] += 600;
			DataStreamManager.instance.BuffBool[Buff_numb_] = true;
			GameScript_GSM.instance.GetGold(10000);
			EffectManager.instance.SystemMessage_Gem("10000",1);
			break;
		case 13:
			DataStreamManager.instance.TimeBuff[Buff_numb_] += 600;
			GameScript_GSM.instance.OCCUPATION_TICKET++;
			DataStreamManager.instance.BuffBool[Buff_numb_] = true;
			GameScript_GSM.instance.PlayerData_Save();
			break;
		case 14:
			DataStreamManager.instance.TimeBuff[Buff_numb_] += 600;
			DataStreamManager.instance.BuffBool[Buff_numb_] = true;
			Shop_Script.instance.BUY_SKIN_FREE();
			break;
		case 15:
			DataStreamManager.instance.TimeBuff[Buff_numb_] += 600;
			DataStreamManager.instance.BuffBool[Buff_numb_] = true;
			Shop_Script.instance.BUY_STONE_FREE();
			break;
		}
		
		// Every path, including an unmatched number, repaints the button pairs and then calls
		// toclose.
		Check_Video_Btn();
		
		GameScript_UI.instance.toclose();
	}


	/// <summary>
	/// Spawns a copy of the drone prefab at the prefab's own position and rotation, but only when
	/// the flag is raised and no drone exists. Unity's == null is also true for a destroyed object,
	/// so a new drone can appear once the old one is gone. Clearing the flag restarts the timer.
	/// </summary>
	public void Make_Gem_Drone()
	{
		if (Bool_Drone_Make_On && Drone_Gem_Ob == null){
			Drone_Gem_Ob = Instantiate(ItemManager.instance.Drone_Item_Gem, ItemManager.instance.Drone_Item_Gem.transform.position, ItemManager.instance.Drone_Item_Gem.transform.rotation) as GameObject;
			Bool_Drone_Make_On = false;
		}
	}

	public void GetGem_Drone_5x()
	{
		UnityAds_GSUR.instance.ViewVideo_Gem_Drone();
	}

	/// <summary>
	/// With DontRequireReceiver, the message causes no error if the drone has no GetGem_End
	/// handler. The UI returns to state 0 either way, including when no drone exists.
	/// </summary>
	public void GetGem_Drone_end()
	{
		if (Drone_Gem_Ob != null)
		{
			Drone_Gem_Ob.SendMessage("GetGem_End", SendMessageOptions.DontRequireReceiver);
		}

		GameScript_UI.instance.UI_0_STATE = 0;
		GameScript_UI.instance.SetUI_1();

	}

	public void GetGem_Drone_5x_end()
	{
		if (Drone_Gem_Ob != null)
		{
			Drone_Gem_Ob.SendMessage("GetGem_End_5x", SendMessageOptions.DontRequireReceiver);
		}
		
		GameScript_UI.instance.UI_0_STATE = 0;
		GameScript_UI.instance.SetUI_1();
		
	}



	/// <summary>
	/// Does nothing unless at least 500 gems are held. On success the gems are spent before
	/// Reset_Sp and the save, so the save records both changes.
	/// </summary>
	public void buy_reset_sp()
	{
		if(GameScript_GSM.instance.Now_Gem() >= 500)
		{
			GameScript_GSM.instance.Minus_Gem(500);
			GameScript_GSM.instance.Reset_Sp();
			GameScript_GSM.instance.PlayerData_Save();
			GameScript_UI.instance.toclose();
			EffectManager.instance.AudioPlay_Success(0);
			UIEF_W_Script.instance.Make_UI_Effect(1);
		}
		else
		{
			
		}
	}

	/// <summary>
	/// Costs 20 gems and fills ULT_Stream slots 0–3 to their ULT_MAX values, then saves before
	/// Stream_ULT refreshes the lobby hero.
	/// </summary>
	public void buy_skill_charge()
	{
		if(GameScript_GSM.instance.Now_Gem() >= 20)
		{
			GameScript_GSM.instance.Minus_Gem(20);
			Player_Hero_Lobby.instance.ULT_Stream[0] = Player_Hero_Lobby.instance.ULT_MAX[0];
			Player_Hero_Lobby.instance.ULT_Stream[1] = Player_Hero_Lobby.instance.ULT_MAX[1];
			Player_Hero_Lobby.instance.ULT_Stream[2] = Player_Hero_Lobby.instance.ULT_MAX[2];
			Player_Hero_Lobby.instance.ULT_Stream[3] = Player_Hero_Lobby.instance.ULT_MAX[3];
			GameScript_GSM.instance.PlayerData_Save();
			Player_Hero_Lobby.instance.Stream_ULT();
			GameScript_UI.instance.toclose();
			EffectManager.instance.AudioPlay_Success(0);
			UIEF_W_Script.instance.Make_UI_Effect(1);
		}
		else
		{
			
		}
	}

	public void totutorial()
	{
		Lobby_Tutorial.instance.totutorial();
	}


}
