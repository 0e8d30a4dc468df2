/*
 * Checks item pickups in the lobby: tapped gold and gems with their +10 popup and sound,
 * hunting-mode items kept apart from the saved totals, and auto-collected items.
 */
using UnityEngine;
using Xunit;

public class Item_Tests : Lobby_Test {

	[Fact]
	public void Tapped_items_are_credited_with_a_popup_and_a_sound()
	{
		Start();
		Run("Item_Gem GetItem", "Item_Gold GetItem");
		Assert.Equal((10, 10), (Data.Gem, Data.Gold));
		Assert.Equal("+10", GameObject.Find("Sprite_Number(Clone)").GetComponent<UILabel>().text);
		// Splitting on the sound line gives one more piece than there are sounds, so 3 pieces mean
		// two sounds.
		Assert.Equal(2, Printed.Split("[sound] Clip_Effect").Length - 1);
		Assert.Null(GameObject.Find("Item_Gem"));
		Run("wait 1.1");
		Assert.Null(GameObject.Find("Sprite_Number(Clone)"));
	}

	[Fact]
	public void Hunting_mode_tallies_gold_apart_and_credits_no_gems()
	{
		Start();
		Run("spawn Item_Gold_Hunting", "spawn Item_Gem_Hunting", "Item_Gold_Hunting(Clone) GetItem", "Item_Gem_Hunting(Clone) GetItem");
		Assert.Equal("10", GameScript_Hunting.instance.Label_Gold_Hunting.text);
		Assert.Equal((0, 0), (Data.Gem, Data.Gold));
	}

	[Fact]
	public void Auto_get_collects_items_and_uncollected_ones_go_after_60_seconds()
	{
		Start();
		Run("spawn Item_Gold_Auto", "spawn Item_Gem_Auto", "wait 1.1");
		Assert.Equal((0, 10), (Data.Gem, Data.Gold));
		Run("wait 2");
		Assert.Equal(10, Data.Gem);
		Assert.True(GameObject.Find("Item_Chest").GetComponent<Rigidbody2D>().velocity.x < 0);
		// 57 more seconds make 60.1 s in all, past the 60 s the test names.
		Run("wait 57");
		Assert.Null(GameObject.Find("Item_Gem"));
		Assert.NotNull(GameObject.Find("Item_Chest"));
	}
}
