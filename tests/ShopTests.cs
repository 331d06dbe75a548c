/*
 * Drives the shop and game scenes through Player scripts, then checks on-screen text, sprite
 * colours and PlayerPrefs. Each test starts from Player.NewInstall, so coins, owned characters and
 * the chosen character number come only from what the test sets or buys. OpenShop sets the coin
 * count, loads the shop and waits two seconds, after which the tests tap the arrows and the
 * purchase button.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>The shop: browsing, buying with coins, choosing, the store, and the chosen look.</summary>
public class ShopTests
{
	/// <summary>
	/// Sets coins after NewInstall and before the shop loads, so the shop shows that amount;
	/// returns the text the run produced.
	/// </summary>
	static string OpenShop(int coins)
	{
		Player.NewInstall();
		PlayerPrefs.SetInt("coins", coins);
		return Player.Play("shop", "wait 2");
	}

	[Fact]
	public void ArrowsStepThroughTheItemsAndGreyAtTheEnds()
	{
		// The first item, Cannonball, shows no price or coin emblem, and its grey left arrow
		// leaves the selection unchanged.
		OpenShop(0);
		Assert.Equal("Cannonball", Player.Text("textCharacterName"));
		Assert.Equal("", Player.Text("textCostCoins"));
		Assert.False(Player.Find<SpriteRenderer>("coinEmblem").enabled);
		Assert.Equal(Color.grey.ToString(), Player.Find<SpriteRenderer>("buttonShopLeft").color.ToString());
		Player.Then("tap buttonShopLeft");
		Assert.Equal("Cannonball", Player.Text("textCharacterName"));

		Player.Then("tap buttonShopRight");
		Assert.Equal("Pirate", Player.Text("textCharacterName"));
		Assert.Equal("3", Player.Text("textCostCoins"));
		Assert.True(Player.Find<SpriteRenderer>("buttonShopLeft").color.IsWhite);
		// Robot is the last item, so the right arrow turns grey there.
		Player.Then("tap buttonShopRight", "tap buttonShopRight", "tap buttonShopRight");
		Assert.Equal("Robot", Player.Text("textCharacterName"));
		Assert.Equal(Color.grey.ToString(), Player.Find<SpriteRenderer>("buttonShopRight").color.ToString());
	}

	[Fact]
	public void BuyingWithCoinsTakesThePriceAndSelectsTheCharacterWhileDearerOnesStayLocked()
	{
		OpenShop(5);
		// Ninja costs more than the 5 coins held, so its preview is black and the purchase button
		// is grey with its collider off.
		Player.Then("tap buttonShopRight", "tap buttonShopRight");
		Assert.Equal("Ninja", Player.Text("textCharacterName"));
		Assert.Equal(Color.black.ToString(), Player.Find<SpriteRenderer>("playerPreview").color.ToString());
		Assert.Equal(Color.grey.ToString(), Player.Find<SpriteRenderer>("buttonPurchase").color.ToString());
		Assert.False(Player.Find<BoxCollider>("buttonPurchase").enabled);

		// Buying Pirate for 3 of the 5 coins leaves 2, marks it owned and chooses it as item 1.
		Player.Then("tap buttonShopLeft", "tap buttonPurchase");
		Assert.Equal("2", Player.Text("textCoins"));
		Assert.Equal("", Player.Text("textCostCoins"));
		Assert.Equal(2, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Pirate"));
		Assert.Equal(1, PlayerPrefs.GetInt("customCharacterItemNo"));
		// After a purchase, the game scene loads two seconds later.
		Player.Then("wait 2");
		Assert.Equal("game", Engine.loadedLevel);

		// With 2 coins, Ninja still can't be bought, so the coins stay at 2.
		Player.Play("shop", "wait 2", "tap buttonShopRight", "tap buttonPurchase");
		Assert.Equal(2, PlayerPrefs.GetInt("coins"));
		// Tapping purchase on the first item chooses it as item 0 at no cost.
		Player.Play("shop", "wait 2", "tap buttonPurchase");
		Assert.Equal(0, PlayerPrefs.GetInt("customCharacterItemNo"));
		Assert.Equal(2, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void AStoreItemStaysUnboughtUnlessTheStorePays()
	{
		OpenShop(0);
		// Robot goes through StoreInventory rather than coins, and stays unowned and unchosen
		// until PayForTests makes the store pay.
		string shown = Player.Then("tap buttonShopRight", "tap buttonShopRight", "tap buttonShopRight", "tap buttonPurchase");
		Assert.Contains("store: purchase of Robot not paid", shown);
		Assert.Equal(0, PlayerPrefs.GetInt("Robot"));
		Assert.Equal(0, PlayerPrefs.GetInt("customCharacterItemNo"));

		StoreInventory.PayForTests();
		OpenShop(0);
		Player.Then("tap buttonShopRight", "tap buttonShopRight", "tap buttonShopRight", "tap buttonPurchase");
		Assert.Equal(1, PlayerPrefs.GetInt("Robot"));
		Assert.Equal(3, PlayerPrefs.GetInt("customCharacterItemNo"));
		Assert.Equal("", Player.Text("textCostCoins"));
	}

	[Fact]
	public void TheNextRoundsPlayerWearsTheChosenCharacter()
	{
		Player.NewInstall();
		PlayerPrefs.SetInt("customCharacterItemNo", 2);
		// A fixed seed makes the round play out the same way each run.
		UnityEngine.Random.source = new System.Random(1);
		Player.Play("game", "wait 2", "tap buttonPlay", "tap", "wait 1");
		Player.Fire(12f);
		Player.Then("wait 0.2");
		// Item 2 is Ninja, so the player sprite comes from the ninja set.
		Assert.Equal("characters/ninja/player_0", Player.Find<SpriteRenderer>("player").sprite.ToString());
	}
}
