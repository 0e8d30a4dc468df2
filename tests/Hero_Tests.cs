/*
 * Checks the lobby hero's shooting: stats summed from saved data, taps that spend bullets and
 * charge the four skill gauges, the tap cap, held and auto fire, reloads, crits, double and
 * special shots with their casings, and the power-ups that full gauges fire. Each test saves
 * altered data through Start or Start_Plain, then feeds Run lines such as an object's name with a
 * message, or wait with seconds, and reads the hero's fields and the spawned objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Hero_Tests : Lobby_Test {

	/// <summary>
	/// Counts only components on active objects; casings removed with Object.Destroy leave the
	/// scene, so the count falls to 0 once they are all gone.
	/// </summary>
	static int Casings { get { return Object.FindObjectsOfType<Item_Bullet_Empty>().Length; } }

	/// <summary>Starts with shots that never crit nor double, as a roll of 0 to 99 never reaches -1.</summary>
	static void Start_Plain(System.Action<GameData> change = null)
	{
		Start(change);
		// Set after Start, as Hero is the hero of the lobby that Start builds.
		Hero.CRI_PERSENT = Hero.DOUBLESHOT_PERSENT = -1;
	}

	[Fact]
	public void Hero_stats_sum_weapon_plus_level_skin_and_bonuses()
	{
		Start(data => {
			data.Weapon_Equiped[0] = 7; data.Weapon_Equiped_Plus[0] = 5; data.Skin_Equiped = 2;
			data.Ability_Lv[0] = 5; data.Ability_Lv[5] = 3; data.Acc_Lv[1] = 10; data.SkinCL_Lv[3] = 2; data.Manual_Lv[2] = 1;
		});
		Assert.Equal(new[] { 87, 15, 18 }, new[] { Hero.DAMAGE, Hero.CRI_PERSENT, Hero.BULLET_MAX });
		// Four decimal places absorb float rounding in the reload and attack times.
		Assert.Equal(1.52f, Hero.RELOAD_TIME, 4);
		Assert.Equal(0.65f, Hero.ATTACK_SPEED, 4);
		GameObject[] guns = Hero.Gun_Ob.GetComponent<Gun_Select_Object>().GUN_OB;
		Assert.Equal(new[] { 7 }, Enumerable.Range(0, guns.Length).Where(gun => guns[gun].activeSelf));
		Engine.Clear();
		Start(data => data.Ability_Lv[2] = 60);
		Assert.Equal(0.05f, Hero.RELOAD_TIME);
	}

	[Fact]
	public void Taps_spend_bullets_charge_skills_and_speed_up_the_reload()
	{
		Start_Plain();
		Run("Player_Hero_Lobby toclick_attack", "wait 0.1");
		Assert.Equal(11, Hero.BULLET_NOW);
		Assert.Equal(new[] { 1f, 1f, 1f, 1f }, Hero.ULT_Stream);
		// The first gauge shows 1 of 30; 30 is the charge that fills skill 0 in
		// Full_skills_fire_their_power_ups_and_name_popups.
		Assert.Equal("1/30", Hero.Label_POWERUP_VALUE[0].text);
		Hero.BULLET_NOW = 0;
		Run("Player_Hero_Lobby toclick_attack", "Player_Hero_Lobby toclick_attack", "Player_Hero_Lobby toclick_attack", "Player_Hero_Lobby toclick_attack");
		Assert.True(Hero.RELOADING && Hero.UI_RELOAD.activeSelf);
		Run("wait 0.5");
		Assert.Equal(12, Hero.BULLET_NOW);
		Assert.False(Hero.RELOADING);
	}

	[Fact]
	public void Taps_are_capped_at_15_a_second()
	{
		Start_Plain();
		Hero.BULLET_NOW = 30;
		// SendMessage with no Frame between calls puts all 20 taps in the same instant: 30 bullets
		// drop only to 15, and once a second has passed one more tap leaves 14.
		for (int tap = 0; tap < 20; tap++) Hero.gameObject.SendMessage("toclick_attack");
		Assert.Equal(15, Hero.BULLET_NOW);
		Run("wait 1", "Player_Hero_Lobby toclick_attack");
		Assert.Equal(14, Hero.BULLET_NOW);
	}

	[Fact]
	public void Holding_and_auto_fire_shoot_on_their_timers()
	{
		Start_Plain(data => data.Ability_Lv[8] = 10);
		Run("Player_Hero_Lobby toclick_attack_on", "wait 1");
		Assert.Equal(11, Hero.BULLET_NOW);
		Run("Player_Hero_Lobby toclick_attack_off", "Game_Option Btn_toauto", "wait 1");
		Assert.Equal(10, Hero.BULLET_NOW);
	}

	[Fact]
	public void Auto_fire_on_an_empty_magazine_only_starts_the_reload()
	{
		PlayerPrefs.SetInt("autooff", 1);
		Start_Plain();
		Hero.BULLET_NOW = 0;
		Run("wait 2.7");
		Assert.True(Hero.RELOADING);
		Run("wait 0.4");
		Assert.Equal(12, Hero.BULLET_NOW);
	}

	[Fact]
	public void Crits_double_shots_casings_and_special_shots()
	{
		Start(data => data.Weapon_Equiped_Sp[0] = 3);
		// Special index 3 with chance 500 is expected from Weapon_Equiped_Sp[0] = 3; raising the
		// chance to 10000 makes the special shot appear on the first tap.
		Assert.Equal((3, 500), (Hero.SP_INDEX, Hero.SP_PERSENT));
		Hero.CRI_PERSENT = Hero.DOUBLESHOT_PERSENT = 100;
		Hero.SP_PERSENT = 10000;
		Run("Player_Hero_Lobby toclick_attack");
		Assert.Equal(1.25f, GameObject.Find("OB_Bullet(Clone)").transform.localScale.x);
		Assert.Equal(2, Casings);
		Assert.NotNull(GameObject.Find("OB_Bullet_Sp(Clone)"));
		Run("wait 1");
		Assert.True(Object.FindObjectsOfType<Item_Bullet_Empty>()[0].transform.position.x < Hero.Pos_Bullet_Empty.position.x - 0.5f);
		Run("wait 2.1");
		Assert.Equal(0, Casings);
	}

	[Fact]
	public void Unlimited_power_up_leaves_the_magazine_alone()
	{
		Start_Plain();
		Hero.ULT_Stream[2] = 50;
		Run("Player_Hero_Lobby toskill_ult 2", "Player_Hero_Lobby toclick_attack", "wait 0.1");
		Assert.Equal(12, Hero.BULLET_NOW);
		Assert.Equal("UNLIMIT", Hero.Label_Bullet.text);
	}

	[Fact]
	public void Full_skills_fire_their_power_ups_and_name_popups()
	{
		Start_Plain();
		Run("Player_Hero_Lobby toskill_ult 3");
		Assert.False(Hero.POWERUP_MODE[3]);
		Hero.ULT_Stream[0] = 30;
		Run("Player_Hero_Lobby toskill_ult 0", "Player_Hero_Lobby toclick_attack", "wait 0.2");
		Assert.True(Hero.POWERUP_MODE[0]);
		Assert.Equal(2, Casings);
		Assert.Equal("Double Shot", GameObject.Find("NGUI_TEXT(Clone)").GetComponent<UILabel>().text);
		// Gauge 0 is spent, and the others reach 2 from the one tap whose double shot gave the two
		// casings counted above.
		Assert.Equal(new[] { 0f, 2f, 2f, 2f }, Hero.ULT_Stream);
		Hero.ULT_Stream[3] = 60;
		Run("wait 5", "Player_Hero_Lobby toskill_ult 3");
		Assert.False(Hero.POWERUP_MODE[0]);
		Assert.True(Hero.POWERUP_MODE[3]);
		Assert.Equal("Bomb", GameObject.Find("NGUI_TEXT(Clone)").GetComponent<UILabel>().text);
		Assert.NotNull(GameObject.Find("Bomb_Ob(Clone)"));
	}

	[Fact]
	public void Auto_skill_buff_fires_unlocked_skills_when_full()
	{
		Start_Plain(data => data.Skill_Unlock[1] = false);
		Run("Game_Option Buff_Go 1");
		Hero.ULT_Stream[1] = 40;
		// 49 plus a tap's charge of 1 reaches 50, the charge that fired skill 2 in the unlimited
		// test, while locked skill 1 is expected neither to fire nor to charge past 40.
		Hero.ULT_Stream[2] = 49;
		Run("Player_Hero_Lobby toclick_attack", "wait 0.1");
		Assert.True(Hero.POWERUP_MODE[2]);
		Assert.False(Hero.POWERUP_MODE[1]);
		Run("Player_Hero_Lobby toclick_attack", "Player_Hero_Lobby toclick_attack");
		Assert.Equal(40, Hero.ULT_Stream[1]);
		Assert.True(Hero.ULT_BTN_ON[1].activeSelf);
	}

	[Fact]
	public void Skill_charge_carries_over_to_the_next_start()
	{
		Start_Plain();
		Run("Player_Hero_Lobby toclick_attack", "Game_Option totest_ticket");
		Restart();
		// The one tap's charge of 1 per gauge is expected to survive a restart.
		Assert.Equal(new[] { 1f, 1f, 1f, 1f }, Hero.ULT_Stream);
	}

	[Fact]
	public void Hero_stops_shooting_when_inactive_and_dies()
	{
		PlayerPrefs.SetInt("autooff", 1);
		Start_Plain();
		Run("Player_Hero_Lobby Active_This false", "wait 2");
		Assert.Equal(12, Hero.BULLET_NOW);
		Run("Player_Hero_Lobby Active_This true", "wait 1");
		Assert.Equal(11, Hero.BULLET_NOW);
		Run("Player_Hero_Lobby Death_Player");
		Assert.Equal("death", Hero.Player_Animator.lastTrigger);
	}
}
