/*
 * Runs the lobby hero's shooting and its four charged power-ups. Start reads saved charge from
 * PlayerPrefs, equips skin and gun, and builds combat stats by adding the weapon table values to
 * bonuses from DataBaseScript. Each frame Update ticks the power-up timers and their UI, clears
 * the click-rate window, and runs two fire timers: one for auto fire and one for a held touch.
 * Every shot goes through attack_shot, which plays the animation and 0.01 s later spawns bullets
 * in toslash and adds one charge to each idle power-up in Stream_ULT. Stream_ULT_Update calls
 * toskill_ult, which fires a power-up only once its charge reaches ULT_MAX.
 */
using UnityEngine;
using System.Collections;

public class Player_Hero_Lobby : MonoBehaviour {

	/// <summary>
	/// Set in Start, so other scripts can reach it only after this object's Start has run; if
	/// several copies exist, the last one to start wins.
	/// </summary>
	public static Player_Hero_Lobby instance;

	//Player_Ob
	public GameObject Player_Ob;

	//Gun_Ob
	public GameObject Gun_Ob;

	//Animator
	public Animator Player_Animator;

	//Status
	public int PLAYER_SKIN;
	public int HP;
	/// <summary>
	/// Copied from HP in SetPlayerData and used as the divisor for the HP bar in SetBar.
	/// </summary>
	[HideInInspector]public int HP_MAX;
	public int DAMAGE;
	public int CRI_PERSENT;
	public int CRI_DAMAGE;
	public int PASS_NUM;
	public int DOUBLESHOT_PERSENT;
	public int BULLET_MAX;
	public int BULLET_NOW;
	public int GUN_NUMBER;
	public int GUN_LV;
	public int BULLET_INDEX;
	public int GUNFIRE_INDEX;
	public int GUNFIRE_HEAD_INDEX;
	public int BULLET_EMPTY_INDEX;
	public float ATTACK_SPEED;
	public float Touching_Speed;

	private int ADDED_BULLET;
	private float REDUCE_RELOADTIME;
	private float REDUCE_AT_SPEED;
	/// <summary>
	/// Multiplier on the auto-fire timer built from skin and cube fire-rate percents: 20 percent in
	/// total gives 1.2, so the timer fills 20% faster.
	/// </summary>
	private float ATTACK_SPEED_ADDED;
	private float ATTACK_SPEED_Stream;

	//ULT
	public UISlider[] ULT_UI_Bar;
	/// <summary>
	/// Per power-up charge counted in shots: ULT_MAX is the charge needed and ULT_Stream the
	/// current charge. Going by the per-frame blocks, index 0 forces double shots, 1 forces crits,
	/// 2 gives unlimited ammo and 3 drops a bomb when it fires.
	/// </summary>
	public float[] ULT_MAX = new float[4];
	public float[] ULT_Stream = new float[4];
	/// <summary>
	/// Duration in seconds, copied into POWERUP_TIME_Stream each time the power-up fires.
	/// </summary>
	private float[] POWERUP_TIME = new float[4];
	public UILabel[] Label_POWERUP_TIME;
	public UILabel[] Label_POWERUP_VALUE;
	private float[] POWERUP_TIME_Stream = new float[4];
	/// <summary>
	/// True while a power-up runs; Stream_ULT adds no charge to a power-up while its flag is set.
	/// </summary>
	[HideInInspector]public bool[] POWERUP_MODE = new bool[4];
	public GameObject[] OB_ULT_EF;
	public GameObject[] ULT_BTN_ON;
	public GameObject[] ULT_BTN_OFF;
	/// <summary>
	/// Whether the ready button is shown, so Stream_ULT refreshes the buttons only when a power-up
	/// first becomes ready.
	/// </summary>
	private bool[] Ult_On = new bool[4];
	private float[] ULT_X_SIZE = new float[4];

	//ULT_BUFF_ICON_UI
	public GameObject[] ULT_BUFF_ICON_ON;
	public GameObject[] ULT_BUFF_ICON_OFF;
	public UILabel[] ULT_BUFF_LABEL_LASTTIME;
	public UISprite[] ULT_BUFF_ICON_SPRITE_FLAME;

	//Reload
	public bool RELOADING;
	private float RELOAD_TIME_Stream;
	public UISprite BAR_RELOAD;
	public GameObject UI_RELOAD;
	public UILabel Label_Bullet;
	/// <summary>
	/// Replaced in Get_Gun_Data by the weapon's reload time minus bonuses.
	/// </summary>
	public float RELOAD_TIME = 3;

	//Skill
	public GameObject[] Skill_Ob = new GameObject[4];

	//Attack
	private int Rand_numb_Cri;
	private int Rand_numb_Double;
	private int Send_Damage;
	private int Critical_Bool;
	private float Time_Stream_Max = 1.0f;
	/// <summary>
	/// Together with Time_Stream_Max this caps click shots at 15 within each one-second window.
	/// </summary>
	private int AutoMouse_Max = 15;
	public GameObject EF_Slash;
	public GameObject EF_Slash_Head;
	public GameObject EF_Ping;
	public GameObject EF_Ping_SP;
	public Transform Pos_Skill_Ping;
	public Transform Pos_Slash;
	public Transform Pos_Bullet_Empty;
	public GameObject Bim_Ob;
	public GameObject Bim_Empty_Ob;
	public GameObject[] Bomb_Ob;

	//HP_Bar
	public GameObject HP_Bar;
	private float HP_X_SIZE;

	//Time_CD
	private float Time_Stream;
	private int AutoMouse_Stream;
	private bool Touching;
	private float ATTACK_SPEED_Stream_Touching;

	//Bullet_Position
	public Vector3 Bullet_Pos_x;

	//Sp
	public int SP_INDEX;
	/// <summary>
	/// Scaled to 10000, because Shot_Sp rolls 1 to 10000: a value of 250 fires on 2.5% of shots.
	/// </summary>
	public int SP_PERSENT;
	private int SP_RANDNUMB;

	//etc
	public bool Mode_Hunting;
	public int DIVIVE_DAM;
	public bool Active_Player = true;

	/// <summary>
	/// Rolls once per toslash call; a hit spawns the special effect and the special bullet picked
	/// by SP_INDEX, at the same x offset as normal bullets.
	/// </summary>
	void Shot_Sp() {
		if (SP_INDEX != 0)
		{
			SP_RANDNUMB = Random.Range (1, 10001);
			if(SP_RANDNUMB <= SP_PERSENT)
			{
				Instantiate(EF_Ping_SP, Pos_Skill_Ping.position, transform.rotation);
				Instantiate(ObManager.instance.OB_Bullet_Sp[SP_INDEX], Pos_Slash.position + Bullet_Pos_x, transform.rotation);
			}
		}
	}

	void Set_Sp(int spnumb_) {
		if (spnumb_ != 0)
		{
			SP_INDEX = DataBaseScript.instance.Get_IntArray_ValueData_Sp (spnumb_) [0];
			// Base chance plus a percent of itself, with integer division: a base of 200 with
			// bonuses that sum to 50 gives 200 + 200*50/100 = 300.
			SP_PERSENT = DataBaseScript.instance.Get_IntArray_ValueData_Sp (spnumb_) [1] + DataBaseScript.instance.Get_IntArray_ValueData_Sp (spnumb_) [1] * (DataBaseScript.instance.Get_Data_Acc_SP_Per () + DataBaseScript.instance.GetData_SkinCL_Added_SP_UP_Per_Now () + DataBaseScript.instance.Get_Data_Manual_SP_Per ()) / 100;
		}
		else
		{
			SP_INDEX = 0;
			SP_PERSENT = 0;
		}
	}

	/// <summary>
	/// Clears the click counter once Time_Stream reaches one second, which opens a new window for
	/// toclick_attack.
	/// </summary>
	void Stream_auto_mouse_lock() {
		Time_Stream += Time.deltaTime;
		if (Time_Stream >= Time_Stream_Max)
		{
			Time_Stream = 0;
			AutoMouse_Stream = 0;
		}
	}

	/// <summary>
	/// Order matters: charge is loaded before SetPlayerData so that SetBar shows it, and the skin
	/// is set before the gun stats because Get_Gun_Data reads PLAYER_SKIN. The gun stats are built
	/// twice here, and each build refills the ammo.
	/// </summary>
	void Start () {
		instance = this;

		// GetFloat returns 0 when a key was never saved, so a first run starts with empty charge.
		ULT_Stream[0] = PlayerPrefs.GetFloat("SKILL_CT_1");
		ULT_Stream[1] = PlayerPrefs.GetFloat("SKILL_CT_2");
		ULT_Stream[2] = PlayerPrefs.GetFloat("SKILL_CT_3");
		ULT_Stream[3] = PlayerPrefs.GetFloat("SKILL_CT_4");

		SetPlayerSkinData ();
		SetPlayerData ();
		SetUI_Ult_btn ();
	}

	public void SetPlayerSkinData() {
		PLAYER_SKIN = Singleton<DataManager>.Instance.gameData.Skin_Equiped; 
		// DontRequireReceiver means no error is raised when Player_Ob has no SetSkin handler.
		Player_Ob.SendMessage ("SetSkin", PLAYER_SKIN, SendMessageOptions.DontRequireReceiver);
		SetPlayer_Gun ();
	}

	public void SetPlayerData() {

		// HP is fixed at 100, and HP_MAX copies it afterwards, so the bar starts full.
		HP = 100;

		Ult_Setting_Start ();

		HP_MAX = HP;
		SetPlayer_Gun ();
		SetBar ();
	}

	public void SetPlayer_Gun() {
		GUN_NUMBER = Singleton<DataManager>.Instance.gameData.Weapon_Equiped[0]; 
		GUN_LV = Singleton<DataManager>.Instance.gameData.Weapon_Equiped_Plus[0];
		Get_Gun_Data (GUN_NUMBER, GUN_LV);
	}

	/// <summary>
	/// Clears every running power-up and ready flag before it reloads charge targets and durations.
	/// </summary>
	private void Ult_Setting_Start() {
		POWERUP_TIME_Stream [0] = 0;
		POWERUP_TIME_Stream [1] = 0;
		POWERUP_TIME_Stream [2] = 0;
		POWERUP_TIME_Stream [3] = 0;
		POWERUP_MODE[0] = false;
		POWERUP_MODE[1] = false;
		POWERUP_MODE[2] = false;
		POWERUP_MODE[3] = false;
		Ult_On[0] = false;
		Ult_On[1] = false;
		Ult_On[2] = false;
		Ult_On[3] = false;
		Ult_Setting (); 
	}

	public void Ult_Setting() {
		for (int i = 0; i < 4; i++) {
			// Skill data column 0 is the charge target, cast to int before it is stored, and
			// column 1 is the duration.
			ULT_MAX[i] = (int)DataBaseScript.instance.GetData_Skill_Data_With_Upgrade (i)[0];
			POWERUP_TIME[i] = DataBaseScript.instance.GetData_Skill_Data_With_Upgrade (i)[1];
		}
	}

	/// <summary>
	/// Builds every combat stat from the weapon table row for gunnumb at level gunlv_. Each percent
	/// bonus is taken from SAD, the weapon damage plus ability damage, and they are added rather
	/// than multiplied together. Example: WD 100 and ability 10 give SAD 110, and a 20% permanent
	/// bonus plus 5 gives AD = 110*20/100 + 5 = 27.
	/// </summary>
	private void Get_Gun_Data(int gunnumb, int gunlv_) {

		//무기 스팩
		int WD = DataBaseScript.instance.GetDamage_Weapons (gunnumb, gunlv_);
		int WCRI_PERSENT = DataTableManager.Instance.refWeapons[gunnumb].W_HEAD_PERSENT;
		int WCRI_DAMAGE = DataTableManager.Instance.refWeapons[gunnumb].W_HEAD_DAMAGE;
		int WDOUBLESHOT_PERSENT = DataTableManager.Instance.refWeapons[gunnumb].W_DOUBLE_PERSENT;
		int WBULLET_MAX = DataTableManager.Instance.refWeapons[gunnumb].W_BULLET;
		int WPASS_PERSENT = DataTableManager.Instance.refWeapons[gunnumb].W_PASS_PERSENT;
		float WRELOAD_TIME = DataTableManager.Instance.refWeapons[gunnumb].W_RELOADTIME;
		float WATTACK_SPEED = DataTableManager.Instance.refWeapons[gunnumb].W_AT_SPEED;

		//스킨/스킬 적용값
		int SAD = WD + DataBaseScript.instance.GetData_Ability_Added_Damage_Now ();
		ADDED_BULLET = DataBaseScript.instance.GetData_Ability_AddedBullet_Now () + DataBaseScript.instance.GetData_Skin_Added_Bullet (PLAYER_SKIN);
		// Percent cut from the base reload: 2.0 s with 25 percent in total gives 0.5 s off.
		REDUCE_RELOADTIME = WRELOAD_TIME * (DataBaseScript.instance.GetData_Ability_ReduceReload_Now () + DataBaseScript.instance.GetData_Skin_Reload_Time (PLAYER_SKIN)) * 0.01f;
		REDUCE_AT_SPEED = WATTACK_SPEED * DataBaseScript.instance.GetData_Skin_Attack_Speed (PLAYER_SKIN) * 0.01f;
		ATTACK_SPEED_ADDED = 1.0f + (DataBaseScript.instance.GetData_Skin_Attack_Speed (PLAYER_SKIN)+DataBaseScript.instance.GetData_SkinCL_Added_Fire_Rate_Now ()) * 0.01f;
		// Float division, then truncation: SAD 110 at 15 percent gives (int)16.5 = 16.
		int SAD_PPD = (int)((SAD) * DataBaseScript.instance.GetData_Ability_P_Damage_pupple_Now () / 100.0f);
		int SAD_PPB = DataBaseScript.instance.GetData_Ability_P_Bullet_pupple_Now ();

		//특성 적용값(영구)
		int AD = SAD * DataBaseScript.instance.Get_Data_Acc_Damage_Per () / 100 + DataBaseScript.instance.Get_Data_Acc_Damage_Plus ();
		int ACRI_PER = DataBaseScript.instance.Get_Data_Acc_Cri_Per ();
		int ACRI_DMG = DataBaseScript.instance.Get_Data_Acc_Cri_Dam ();
		int ADOUB_PER = DataBaseScript.instance.Get_Data_Acc_Double_Per ();
		int APASS_PER = DataBaseScript.instance.Get_Data_Acc_Pass_Per ();

		//액션스톤 적용값(임시)
		int ASD = SAD * DataBaseScript.instance.Get_Data_Manual_Damage_Per () / 100 + DataBaseScript.instance.Get_Data_Manual_Damage_Plus ();
		int ASD_CRI_DM = DataBaseScript.instance.Get_Data_Manual_Cri_Dam ();
		int ASD_BL = DataBaseScript.instance.Get_Data_Manual_Added_Bullet_Player ();

		//스킨 큐브 적용값(영구)
		int SDD = SAD * DataBaseScript.instance.GetData_SkinCL_Added_Damage_Per_Now () / 100 + DataBaseScript.instance.GetData_SkinCL_Added_Damage_Now ();
		int SDD_CPER = DataBaseScript.instance.GetData_SkinCL_Added_Cri_Per_Now ();
		int SDD_CDUM = DataBaseScript.instance.GetData_SkinCL_Added_Cri_Dam_Now ();
		int SDD_DPER = DataBaseScript.instance.GetData_SkinCL_Added_Double_Per_Now ();
		int SDD_PPER = DataBaseScript.instance.GetData_SkinCL_Added_Pass_Per_Now ();
		int SDD_BULL = DataBaseScript.instance.GetData_SkinCL_Added_Bullet_Now ();
		float SDD_RLTM = WRELOAD_TIME *  DataBaseScript.instance.GetData_SkinCL_Added_Reload_Now () * 0.01f;

		//Player Attack
		DAMAGE = WD + DataBaseScript.instance.GetData_Ability_Added_Damage_Now () + SAD_PPD + AD + SDD + ASD;
		CRI_PERSENT = WCRI_PERSENT + DataBaseScript.instance.GetData_Ability_CriPersent_Now () + ACRI_PER + SDD_CPER;
		CRI_DAMAGE = WCRI_DAMAGE + DataBaseScript.instance.GetData_Ability_CriDamage_Now () + ACRI_DMG + SDD_CDUM + ASD_CRI_DM;
		PASS_NUM = WPASS_PERSENT + APASS_PER + SDD_PPER;
		DOUBLESHOT_PERSENT = WDOUBLESHOT_PERSENT + DataBaseScript.instance.GetData_Ability_DoublePersent_Now () + ADOUB_PER + SDD_DPER;
		BULLET_MAX = WBULLET_MAX + ADDED_BULLET + SAD_PPB + SDD_BULL + ASD_BL;
		// Each stat rebuild refills the magazine.
		BULLET_NOW = BULLET_MAX;
		RELOAD_TIME = WRELOAD_TIME - REDUCE_RELOADTIME - SDD_RLTM;
		// Floor on the reload time so the reload bar has a positive divisor: 2.0 - 1.5 - 0.6 =
		// -0.1 becomes 0.05.
		if (RELOAD_TIME <= 0) {
			RELOAD_TIME = 0.05f;
		}
		RELOAD_TIME_Stream = 0;
		// Interval in seconds that both fire timers must reach; it is the weapon's raw value, and
		// speed bonuses act on the timers instead.
		ATTACK_SPEED = WATTACK_SPEED;
		// Percent turned into a multiplier for the held-touch timer; at 0 that timer never
		// advances, so holding never fires.
		Touching_Speed = DataBaseScript.instance.GetData_Ability_TouchingSpeed_Now () * 0.01f;

		//Change_Gun_Skin_Ob
		BULLET_INDEX = DataTableManager.Instance.refWeapons[gunnumb].W_BULLET_INDEX;
		GUNFIRE_INDEX = DataTableManager.Instance.refWeapons[gunnumb].W_GUNFIRE_INDEX;
		GUNFIRE_HEAD_INDEX = DataTableManager.Instance.refWeapons[gunnumb].W_GUNFIRE_INDEX;
		BULLET_EMPTY_INDEX = DataTableManager.Instance.refWeapons[gunnumb].W_BULLET_EMPTY_INDEX;
		Bullet_Pos_x = new Vector3 (DataTableManager.Instance.refWeapons[gunnumb].W_BULLET_X_POS, 0, 0);

		Gun_Ob.SendMessage("SetGun",gunnumb , SendMessageOptions.DontRequireReceiver);
		// Bullet, muzzle and casing prefabs are looked up by the weapon's indices in ObManager's
		// arrays.
		Bim_Ob = ObManager.instance.OB_Bullet[BULLET_INDEX];
		EF_Slash = ObManager.instance.OB_Gunfire[GUNFIRE_INDEX];
		EF_Slash_Head = ObManager.instance.OB_Gunfire[GUNFIRE_HEAD_INDEX];
		Bim_Empty_Ob = ObManager.instance.OB_Bullet_Empty[BULLET_EMPTY_INDEX];

		//Sp
		Set_Sp (Singleton<DataManager>.Instance.gameData.Weapon_Equiped_Sp[0]);

		DIVIVE_DAM = DataBaseScript.instance.Get_Divival_Damage_Now ();
	}

	/// <summary>
	/// Power-up timers and reload run before attacks, so a reload that ends this frame already
	/// counts for this frame's shots.
	/// </summary>
	void Update () {
		Stream_ULT_Update ();
		Stream_auto_mouse_lock ();

		if (Active_Player) {
			AutoAttack ();
		}
	}

	void AutoAttack() {
		// Auto timer: ATTACK_SPEED 0.5 with a multiplier of 1.25 fires every 0.4 s. It resets to 0
		// even when auto fire is off, and any time beyond the threshold is dropped.
		ATTACK_SPEED_Stream += Time.deltaTime*ATTACK_SPEED_ADDED;
		if (ATTACK_SPEED <= ATTACK_SPEED_Stream) {
			// Auto fire runs only when the saved "autooff" value is 1.
			if (PlayerPrefs.GetInt ("autooff") == 1) {
				toattack_auto ();
			}
			ATTACK_SPEED_Stream = 0;
		}

		// Held-touch timer, on the same ATTACK_SPEED threshold but scaled by Touching_Speed.
		ATTACK_SPEED_Stream_Touching += Time.deltaTime*Touching_Speed;
		if (ATTACK_SPEED <= ATTACK_SPEED_Stream_Touching) {
			if (Touching) {
				toattack_touching ();
			}
			ATTACK_SPEED_Stream_Touching = 0;
		}
	}

	/// <summary>
	/// For each power-up: while active it counts down and shows whole seconds, and while idle it
	/// hides its effect and tries toskill_ult when not in hunting mode, when BuffBool[1] is set and
	/// when the skill is unlocked. toskill_ult then checks the charge. The block for index 3 has no
	/// buff icon updates.
	/// </summary>
	void Stream_ULT_Update () {
		//Skill_PP
		if (POWERUP_MODE [0]) { //두배
			OB_ULT_EF [0].SetActive (true);
			POWERUP_TIME_Stream [0] -= Time.deltaTime;
			// The cast truncates, so 4.7 seconds left shows as 4.
			Label_POWERUP_TIME [0].text = "" + (int)POWERUP_TIME_Stream [0];
			if (POWERUP_TIME_Stream [0] <= 0) {
				POWERUP_MODE [0] = false;
			}
				
			ULT_BUFF_LABEL_LASTTIME [0].text = "" + (int)POWERUP_TIME_Stream [0];
			ULT_BUFF_ICON_ON [0].SetActive (true);
			ULT_BUFF_ICON_OFF [0].SetActive (false);
			ULT_BUFF_ICON_SPRITE_FLAME [0].alpha = 1.0f;

		} else {
			OB_ULT_EF [0].SetActive (false);
			Label_POWERUP_TIME [0].text = "";

			ULT_BUFF_LABEL_LASTTIME [0].text = "";
			ULT_BUFF_ICON_ON [0].SetActive (false);
			ULT_BUFF_ICON_OFF [0].SetActive (true);
			ULT_BUFF_ICON_SPRITE_FLAME [0].alpha = 0.3f;
			if (!Mode_Hunting) {
				if (DataStreamManager.instance.BuffBool [1] && Singleton<DataManager>.Instance.gameData.Skill_Unlock[0]) {
					toskill_ult (0);
				}
			}
		}

		//Skill_CR
		if (POWERUP_MODE [1]) { //치확
			OB_ULT_EF [1].SetActive (true);
			POWERUP_TIME_Stream [1] -= Time.deltaTime;
			Label_POWERUP_TIME [1].text = "" + (int)POWERUP_TIME_Stream [1];
			if (POWERUP_TIME_Stream [1] <= 0) {
				POWERUP_MODE [1] = false;
			}

			ULT_BUFF_LABEL_LASTTIME [1].text = "" + (int)POWERUP_TIME_Stream [1];
			ULT_BUFF_ICON_ON [1].SetActive (true);
			ULT_BUFF_ICON_OFF [1].SetActive (false);
			ULT_BUFF_ICON_SPRITE_FLAME [1].alpha = 1.0f;

		} else {
			OB_ULT_EF [1].SetActive (false);
			Label_POWERUP_TIME [1].text = "";

			ULT_BUFF_LABEL_LASTTIME [1].text = "";
			ULT_BUFF_ICON_ON [1].SetActive (false);
			ULT_BUFF_ICON_OFF [1].SetActive (true);
			ULT_BUFF_ICON_SPRITE_FLAME [1].alpha = 0.3f;

			if (!Mode_Hunting) {
				if (DataStreamManager.instance.BuffBool [1] && Singleton<DataManager>.Instance.gameData.Skill_Unlock[1]) {
					toskill_ult (1);
				}
			}
		}

		//Skill_UR
		if (POWERUP_MODE [2]) { //무제한
			OB_ULT_EF [2].SetActive (true);
			POWERUP_TIME_Stream [2] -= Time.deltaTime;
			Label_POWERUP_TIME [2].text = "" + (int)POWERUP_TIME_Stream [2];
			if (POWERUP_TIME_Stream [2] <= 0) {
				POWERUP_MODE [2] = false;
			}

			ULT_BUFF_LABEL_LASTTIME [2].text = "" + (int)POWERUP_TIME_Stream [2];
			ULT_BUFF_ICON_ON [2].SetActive (true);
			ULT_BUFF_ICON_OFF [2].SetActive (false);
			ULT_BUFF_ICON_SPRITE_FLAME [2].alpha = 1.0f;

		} else {
			OB_ULT_EF [2].SetActive (false);
			Label_POWERUP_TIME [2].text = "";

			ULT_BUFF_LABEL_LASTTIME [2].text = "";
			ULT_BUFF_ICON_ON [2].SetActive (false);
			ULT_BUFF_ICON_OFF [2].SetActive (true);
			ULT_BUFF_ICON_SPRITE_FLAME [2].alpha = 0.3f;

			if (!Mode_Hunting) {
				if (DataStreamManager.instance.BuffBool [1] && Singleton<DataManager>.Instance.gameData.Skill_Unlock[2]) {
					toskill_ult (2);
				}
			}
		}

		//Skill_BO
		if (POWERUP_MODE [3]) { //폭파
			OB_ULT_EF [3].SetActive (true);
			POWERUP_TIME_Stream [3] -= Time.deltaTime;
			Label_POWERUP_TIME [3].text = "" + (int)POWERUP_TIME_Stream [3];
			if (POWERUP_TIME_Stream [3] <= 0) {
				POWERUP_MODE [3] = false;
			}
		} else {
			OB_ULT_EF [3].SetActive (false);
			Label_POWERUP_TIME [3].text = "";

			if (!Mode_Hunting) {
				if (DataStreamManager.instance.BuffBool [1] && Singleton<DataManager>.Instance.gameData.Skill_Unlock[3]) {
					toskill_ult (3);
				}
			}
		}

		for (int i = 0; i < 4; i++) {
			// Shows charge against target, as in 12/30.
			Label_POWERUP_VALUE [i].text = ULT_Stream[i]+"/"+ULT_MAX[i];
		}

		if (POWERUP_MODE [2]) {
			Label_Bullet.text = "UNLIMIT";
		} else {
			Label_Bullet.text = ""+BULLET_NOW + " / " + BULLET_MAX;
		}

		// Reload progress is tracked here: the bar fills as RELOAD_TIME_Stream/RELOAD_TIME, and
		// the magazine refills on the first frame that the stream reaches RELOAD_TIME.
		if (RELOADING) {
			if (RELOAD_TIME_Stream < RELOAD_TIME) {
				RELOAD_TIME_Stream += Time.deltaTime;
				UI_RELOAD.gameObject.SetActive (true);
				BAR_RELOAD.fillAmount = RELOAD_TIME_Stream/RELOAD_TIME;
			} else {
				UI_RELOAD.gameObject.SetActive (false);
				RELOADING = false;
				BULLET_NOW = BULLET_MAX;
			}
		} else {
			UI_RELOAD.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Shows either the ready or the not-ready object for each power-up to match Ult_On.
	/// </summary>
	public void SetUI_Ult_btn() {
		for (int i = 0; i < 4; i++) {
			if (Ult_On[i]) {
				ULT_BTN_ON[i].SetActive(true);
				ULT_BTN_OFF[i].SetActive(false);
			} else {
				ULT_BTN_ON[i].SetActive(false);
				ULT_BTN_OFF[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Does nothing until the charge reaches ULT_MAX. Otherwise it empties the charge, starts the
	/// timer and sets POWERUP_MODE, shows the skill name as floating text, and for index 3 also
	/// drops a bomb.
	/// </summary>
	public void toskill_ult(int ultnumb_) {
		if (ULT_MAX [ultnumb_] <= ULT_Stream [ultnumb_]) {
			Ult_On[ultnumb_] = false;
			SetUI_Ult_btn ();
			Player_Animator.SetTrigger ("attack");
			ULT_Stream [ultnumb_] = 0;
			POWERUP_TIME_Stream [ultnumb_] = POWERUP_TIME [ultnumb_];
			POWERUP_MODE [ultnumb_] = true;

			// Started by name; WaitSkill then calls Stream_ULT, which charges only the other idle
			// power-ups because this one is now active.
			StartCoroutine ("WaitSkill");

			GameObject EFFOb;
			string text_ = "";
			switch (ultnumb_) {
			case 0:
				EFFOb = (GameObject)Instantiate (EffectManager_GamePlay.instance.NGUI_TEXT [1]);
				text_ = DataBaseScript.instance.Get_String_Skill_Name (ultnumb_);
				EFFOb.SendMessage ("SetUI_Text", text_, SendMessageOptions.DontRequireReceiver);
				EFFOb.SendMessage ("SetPOS", transform.position, SendMessageOptions.DontRequireReceiver);
				break;
			case 1:
				EFFOb = (GameObject)Instantiate (EffectManager_GamePlay.instance.NGUI_TEXT [1]);
				text_ = DataBaseScript.instance.Get_String_Skill_Name (ultnumb_);
				EFFOb.SendMessage ("SetUI_Text", text_, SendMessageOptions.DontRequireReceiver);
				EFFOb.SendMessage ("SetPOS", transform.position, SendMessageOptions.DontRequireReceiver);
				break;
			case 2:
				EFFOb = (GameObject)Instantiate (EffectManager_GamePlay.instance.NGUI_TEXT [1]);
				text_ = DataBaseScript.instance.Get_String_Skill_Name (ultnumb_);
				EFFOb.SendMessage ("SetUI_Text", text_, SendMessageOptions.DontRequireReceiver);
				EFFOb.SendMessage ("SetPOS", transform.position, SendMessageOptions.DontRequireReceiver);
				break;
			case 3:
				EFFOb = (GameObject)Instantiate (EffectManager_GamePlay.instance.NGUI_TEXT [1]);
				text_ = DataBaseScript.instance.Get_String_Skill_Name (ultnumb_);
				EFFOb.SendMessage ("SetUI_Text", text_, SendMessageOptions.DontRequireReceiver);
				EFFOb.SendMessage ("SetPOS", transform.position, SendMessageOptions.DontRequireReceiver);
				tobomb ();
				break;
			}
		}
	}

	/// <summary>
	/// Bomb damage is a skill percent of Send_Damage from the last toslash: 300 percent of 120
	/// gives 360. It also reuses that shot's crit flag, and before any shot both values are still
	/// 0.
	/// </summary>
	void tobomb() {
		int[] BOMB_DATA = new int[3];

		int B_DATA = DataBaseScript.instance.GetDamage_Skill_Bomb ()*Send_Damage/100;

		BOMB_DATA[0] = B_DATA;
		BOMB_DATA[1] = PASS_NUM;
		BOMB_DATA[2] = Critical_Bool;

		Vector3 EffectAddPos = new Vector3 (Random.Range (-0.2f, 0.2f), Random.Range (-0.4f, 0.4f), 0);

		GameObject h = Instantiate (Bomb_Ob[0], Pos_Slash.position+EffectAddPos, transform.rotation) as GameObject;
		h.SendMessage ("SET_DAMAGE", BOMB_DATA,SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Spawns the ping effect, then 0.2 s later adds one charge to each idle power-up and refreshes
	/// the bars.
	/// </summary>
	IEnumerator WaitSkill() {
		Instantiate(EF_Ping, Pos_Skill_Ping.position, transform.rotation);
		yield return new WaitForSeconds (0.2f);
		Stream_ULT ();
	}

	/// <summary>
	/// Click shot, counted against the 15-per-second window that Stream_auto_mouse_lock resets.
	/// </summary>
	void toclick_attack() {
		if (AutoMouse_Max > AutoMouse_Stream) {
			toattack ();
			AutoMouse_Stream++;
		}
	}

	void toclick_attack_on() {
		Touching = true;
	}

	void toclick_attack_off() {
		Touching = false;
	}

	/// <summary>
	/// Click path: vibrates when the saved "viveoff" value is 1. With an empty magazine, a click
	/// during a reload adds 0.5 s to the reload instead of firing.
	/// </summary>
	void toattack() {
		if (POWERUP_MODE [2]) {
			attack_shot ();
		} else {
			if (BULLET_NOW > 0) {
				if (PlayerPrefs.GetInt ("viveoff") == 1) {
					Handheld.Vibrate ();
				}
				BULLET_NOW--;
				attack_shot ();
			} else {
				if (RELOADING) {
					toreload_reducetime ();
				} else {
					toreload ();
				}
			}

		}
	}

	/// <summary>
	/// Auto path: with an empty magazine it only starts a reload and never speeds one up.
	/// </summary>
	void toattack_auto() {
		if (POWERUP_MODE [2]) {
			attack_shot ();
		} else {
			if (BULLET_NOW > 0) {
				BULLET_NOW--;
				attack_shot ();
			} else {
				if (!RELOADING) {
					toreload ();
				}
			}

		}
	}

	/// <summary>
	/// Held-touch path: the same as the click path without vibration, so each tick of the hold
	/// timer during a reload adds 0.5 s.
	/// </summary>
	void toattack_touching() {
		if (POWERUP_MODE [2]) {
			attack_shot ();
		} else {
			if (BULLET_NOW > 0) {
				BULLET_NOW--;
				attack_shot ();
			} else {
				if (RELOADING) {
					toreload_reducetime ();
				} else {
					toreload ();
				}
			}

		}
	}

	/// <summary>
	/// Can push the stream past RELOAD_TIME, and the reload then ends on the next frame.
	/// </summary>
	void toreload_reducetime() {
		RELOAD_TIME_Stream += 0.5f;
	}

	/// <summary>
	/// Starts or restarts a reload from zero progress.
	/// </summary>
	void toreload() {
		RELOADING = true;
		RELOAD_TIME_Stream = 0;
	}

	/// <summary>
	/// Ammo was already taken by the caller; this only animates and schedules the bullets.
	/// </summary>
	void attack_shot() {
		Player_Animator.SetTrigger ("attack");
		StartCoroutine ("WaitSlash");
	}

	IEnumerator WaitSlash() {
		yield return new WaitForSeconds (0.01f);
		toslash ();
		Stream_ULT ();
	}

	/// <summary>
	/// Adds one charge for each shot, not for each bullet, so a double shot still counts once. With
	/// a target of 30, a charge of 29 becomes 30, Ult_On is set and the button refreshes once.
	/// </summary>
	public void Stream_ULT() {
		for (int i = 0; i < 4; i++) {
			if (!POWERUP_MODE [i]) {
				if (ULT_MAX [i] > ULT_Stream [i]) {
					ULT_Stream [i] += 1;
				}
				if (ULT_MAX [i] <= ULT_Stream [i]) {
					if (!Ult_On[i]) {
						Ult_On[i] = true;
						SetUI_Ult_btn ();
					}
				}
			}
		}
		SetBar ();
	}

	public void SetBar() {
		for (int i = 0; i < 4; i++) {
			// Charge as a fraction: 15 of 30 gives 0.5.
			ULT_X_SIZE [i] = ULT_Stream[i]/ULT_MAX[i];
			ULT_UI_Bar [i].value = ULT_X_SIZE [i];
		}

		// Scales the HP bar on x: 50 of 100 HP gives half width.
		HP_X_SIZE = (float)HP / (float)HP_MAX;
		HP_Bar.transform.localScale = new Vector3(HP_X_SIZE, 1, 1);
	}

	void toslash() {
		Rand_numb_Cri = Random.Range(0,100);
		Rand_numb_Double = Random.Range(0, 100);

		Send_Damage = DAMAGE;

		// Random.Range(0,100) yields 0 to 99 and the test is >, so a CRI_PERSENT of 0 never crits,
		// and 100 or more crits every shot.
		if(CRI_PERSENT > Rand_numb_Cri) {
			Critical_Bool = 1;
			// Integer math: DAMAGE 200 with CRI_DAMAGE 150 gives 200 + 30000/100 = 500.
			Send_Damage = DAMAGE + DAMAGE * CRI_DAMAGE/100;
		} else {
			// Power-up 1 turns a failed roll into a crit.
			if (POWERUP_MODE [1]) {
				Critical_Bool = 1;
				Send_Damage = DAMAGE + DAMAGE * CRI_DAMAGE / 100;
			} else {
				Critical_Bool = 0;
			}
		}

		int[] Bullet_DATA = new int[3];
		Bullet_DATA[0] = Send_Damage;
		Bullet_DATA[1] = PASS_NUM;
		Bullet_DATA[2] = Critical_Bool;

		// Random offset so repeated shots do not stack on one spot.
		Vector3 EffectAddPos = new Vector3 (Random.Range (-0.2f, 0.2f), Random.Range (-0.4f, 0.4f), 0);
			
		if (Critical_Bool == 0) {
			Instantiate(EF_Slash, Pos_Slash.position + EffectAddPos, transform.rotation);
		} else {
			Instantiate(EF_Slash_Head, Pos_Slash.position + EffectAddPos, transform.rotation);
		}

		GameObject h = Instantiate (Bim_Ob, Pos_Slash.position+EffectAddPos+Bullet_Pos_x, transform.rotation) as GameObject;
		// Shell casings spawn only while the saved "effect2d_on" value is 0.
		if (PlayerPrefs.GetInt ("effect2d_on") == 0) {
			Instantiate (Bim_Empty_Ob, Pos_Bullet_Empty.position + EffectAddPos, transform.rotation);
		}
		h.SendMessage ("SET_DAMAGE", Bullet_DATA,SendMessageOptions.DontRequireReceiver);

		// The extra damage value is sent only when it is nonzero.
		if (DIVIVE_DAM != 0) {
			h.SendMessage ("SET_DIDIVE_DAM", DIVIVE_DAM, SendMessageOptions.DontRequireReceiver);
		}

		if (Critical_Bool == 1) {
			// Critical bullets are drawn 25% larger.
			h.transform.localScale = new Vector3(1.25f, 1.25f, 1f);
		}

		// Same 0 to 99 roll as crits. Power-up 0 forces the second bullet. It reuses
		// this shot's damage and crit flag, with its own smaller vertical jitter.
		if (DOUBLESHOT_PERSENT > Rand_numb_Double || POWERUP_MODE [0]) {
			Vector3 EffectAddPos1 = new Vector3 (Random.Range (-0.2f, 0.2f), Random.Range (-0.2f, 0.2f), 0);

			if (Critical_Bool == 0) {
				Instantiate(EF_Slash, Pos_Slash.position + EffectAddPos1, transform.rotation);
			} else {
				Instantiate(EF_Slash_Head, Pos_Slash.position + EffectAddPos1, transform.rotation);
			}

			GameObject l = Instantiate (Bim_Ob, Pos_Slash.position+EffectAddPos1+Bullet_Pos_x, transform.rotation) as GameObject;
			if (PlayerPrefs.GetInt ("effect2d_on") == 0) {
				Instantiate (Bim_Empty_Ob, Pos_Bullet_Empty.position + EffectAddPos1, transform.rotation);
			}
			l.SendMessage ("SET_DAMAGE", Bullet_DATA,SendMessageOptions.DontRequireReceiver);
			if (Critical_Bool == 1) {
				l.transform.localScale = new Vector3(1.25f, 1.25f, 1f);
			}
		}

		// The special shot roll comes after all normal bullets, once per toslash call.
		Shot_Sp ();
	}

	/// <summary>
	/// Turns the attack timers in Update on or off; power-up timers and reload keep running either
	/// way.
	/// </summary>
	public void Active_This(bool active_) {
		Active_Player = active_;
	}

	/// <summary>
	/// Only plays the death animation; stats and timers are left as they are.
	/// </summary>
	public void Death_Player() {
		Player_Animator.SetTrigger ("death");
	}
}
