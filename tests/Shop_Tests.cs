/*
 * Tests for the lobby shop, buffs and gem drone. Each fact seeds save data through Start, drives
 * the game with text commands through Run, then checks save data, the singleton managers and the
 * printed log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class Shop_Tests : Lobby_Test {

	[Fact]
	public void Buying_buffs_gives_each_reward()
	{
		Start(data => data.Gem = 100);
		foreach (int buff in new[] { 1, 2, 11, 12, 13, 14, 15, 0 }) Run("Game_Option buff_buy " + buff);
		// Split yields one more piece than there are markers, so seven finished videos give eight
		// pieces.
		Assert.Equal(7, Printed.Split("[ads] video rewardedVideo: Finished").Length - 1);
		// Ceiling absorbs the fraction of a second that elapses after buying, so fresh timers read
		// exactly 600, 600 and 3600.
		Assert.Equal(new[] { 600f, 600f, 3600f }, DataStreamManager.instance.TimeBuff.Take(3).Select(t => (float)System.Math.Ceiling(t)));
		Assert.Equal(5, Data.Gem);
		Assert.Equal(10000, Data.Gold);
		Assert.Equal(1, Data.OCCUPATION_TICKET);
		Assert.Equal(2, Data.Unlock_Skin.Count(unlocked => unlocked));
		Assert.Equal(1, Data.Stone);
		Assert.Equal("+10000", EffectManager.instance.Label_SystemMessage.text);
		Run("Item_Gold GetItem");
		// Picking up one gold item adds 20, taking 10000 to 10020.
		Assert.Equal(10020, Data.Gold);
	}

	[Fact]
	public void A_skipped_video_or_too_few_gems_buys_nothing()
	{
		Start(data => data.Gem = 19);
		// With every video skipped and 19 gems on hand, none of the four purchases may grant
		// anything or spend gems.
		Advertisement.nextResult = ShowResult.Skipped;
		Run("Game_Option buff_buy 0", "Game_Option buff_buy 2", "Game_Option buy_reset_sp", "Game_Option buy_skill_charge");
		Assert.DoesNotContain(true, DataStreamManager.instance.BuffBool);
		Assert.Equal(19, Data.Gem);
	}

	[Fact]
	public void Buffs_stack_and_run_out()
	{
		Start();
		Run("Game_Option Buff_Go 1", "Game_Option Buff_Go 1");
		// Two activations stack to 1200, so each adds 600 seconds.
		Assert.Equal(1200, DataStreamManager.instance.TimeBuff[1], 0);
		// Waiting 1210 seconds goes past the 1200 total, so the buff must switch off and its timer
		// stop at 0 rather than go negative.
		Run("wait 1210");
		Assert.False(DataStreamManager.instance.BuffBool[1]);
		Assert.Equal(0, DataStreamManager.instance.TimeBuff[1]);
	}

	[Fact]
	public void Gem_drone_comes_is_tapped_and_gives_1x_or_5x()
	{
		Start();
		Run("wait 299");
		Assert.Null(GameObject.Find("Drone_Item_Gem(Clone)"));
		// The drone is still absent at 299 seconds but present by 300.1.
		Run("wait 1.1", "Drone_Item_Gem(Clone) OnClick");
		Assert.True(GameScript_UI.instance.UI_POPUP[6].activeSelf);
		Run("Game_Option GetGem_Drone_end");
		Assert.Equal(10, Data.Gem);
		Assert.Equal(0, GameScript_UI.instance.UI_0_STATE);
		// The 5x reward adds 50 gems, taking 10 to 60.
		Run("wait 300.1", "Game_Option GetGem_Drone_5x");
		Assert.Equal(60, Data.Gem);
		// Unity overloads == so a destroyed object equals null, which Assert.Null would not see.
		Assert.True(Option.Drone_Gem_Ob == null);
	}

	[Fact]
	public void Drone_timer_waits_while_a_drone_is_pending()
	{
		Start();
		Run("wait 300.1");
		GameObject first = Option.Drone_Gem_Ob;
		// A further 600 seconds must not replace the untouched drone.
		Run("wait 600.2");
		Assert.Same(first, Option.Drone_Gem_Ob);
		Object.Destroy(first);
		Run("wait 0.1");
		GameObject second = Option.Drone_Gem_Ob;
		Assert.False(second == null);
		Object.Destroy(second);
		Run("wait 0.1");
		Assert.True(Option.Drone_Gem_Ob == null);
	}

	[Fact]
	public void Gem_purchases_reset_sp_and_charge_the_skills()
	{
		// The two purchases cost exactly 520 gems, and the five ability levels (3 + 2) come back
		// as SP.
		Start(data => { data.Gem = 520; data.Ability_Lv[0] = 3; data.Ability_Lv[5] = 2; });
		Run("Game_Option buy_reset_sp", "Game_Option buy_skill_charge");
		Assert.Equal(0, Data.Gem);
		Assert.Equal(5, Data.SP);
		Assert.Equal(0, Data.Ability_Lv.Sum());
		Assert.Equal(Hero.ULT_MAX, Hero.ULT_Stream);
		Assert.True(Hero.ULT_BTN_ON[3].activeSelf);
		Assert.Equal(60f, PlayerPrefs.GetFloat("SKILL_CT_4"));
	}

	[Fact]
	public void Debug_grants_give_what_they_name()
	{
		Start();
		Run("Game_Option totest", "Game_Option totest_skin", "Game_Option totest_unlock", "Game_Option totest_weapon_get", "Game_Option totest_lvup", "Game_Option totest_ticket");
		// The grants are checked after Restart, so they must survive it.
		Restart();
		Assert.True(Data.Gold > 0 && Data.Gem > 0);
		Assert.DoesNotContain(false, Data.Unlock_Skin);
		Assert.DoesNotContain(false, Data.Unlock_Weapon);
		Assert.Equal(new[] { 0, 7, 7, 15, 15, 25, 25, 40, 40, 33, 33, 0 }, Data.Weapon_Inven.Take(12));
		Assert.Equal((5, 4), (Data.Level, Data.SP));
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Data.EVENT_TICKET, Data.DEFENSE_TICKET, Data.OCCUPATION_TICKET, Data.RAIDTICKET });
		Run("Game_Option toreset");
		Assert.True(Engine.QuitRequested);
		Assert.Equal("", PlayerPrefs.GetString("USERDATA"));
	}
}
