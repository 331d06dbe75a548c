/*
 * Builds a browsable list of purchasable characters from parallel inspector arrays, moves a cursor
 * through it, and saves purchases and the selected character in customPlayerPrefs. Start merges
 * each item's inspector default with a saved flag keyed by the character name, so earlier
 * purchases show as bought. buyItem does one of three things: it selects an owned item, spends
 * coins on a coin item, or passes an in-app item to the Soomla store, whose purchase event later
 * marks it owned. Start reads the coin balance once into gvCoins, and buyItem updates it and
 * writes it back.
 */
using UnityEngine;
using Soomla.Store;

public class shopController : MonoBehaviour {

	public struct gsShopItem{
		public Sprite sprite;
		public string spriteSheetFolder;
		public string characterName;
		public int coins;
		public bool bought;
		public bool isIAP;
		public bool isItemFirst;
		public bool isItemLast;
	}

	private gsShopItem[] gaShopItems; 
	public Sprite[] gaSprites;
	public string[] gaSpriteSheetFolders;
	public string[] gaCharactersName;
	public int[] gaCoins;
	public bool[] gaBought;
	public bool[] gaIsIAP;
	public bool[] gaIsItemFirst;
	public bool[] gaIsItemLast;

	private int gvCurrentItem;
	private int gvCoins;

	public TextMesh gvTxtCoins;
	public TextMesh gvTxtCoinsShadow;
	
	// Use this for initialization
	void Start () {
		gvCoins = customPlayerPrefs.getInt("coins");

		gvCurrentItem = 0;
		gaShopItems = new gsShopItem[gaSprites.Length];
		for(int i=0;i<gaSpriteSheetFolders.Length;i++){
			gaShopItems[i].sprite = gaSprites[i];
			gaShopItems[i].spriteSheetFolder = gaSpriteSheetFolders[i];
			gaShopItems[i].characterName = gaCharactersName[i];
			gaShopItems[i].coins = gaCoins [i];
			gaShopItems[i].bought = gaBought[i];
			// A stored value of 1 under the character name overrides the inspector default, so a
			// purchase survives restarts.
			if(customPlayerPrefs.getInt(gaShopItems[i].characterName)==1) gaShopItems[i].bought = true;
			gaShopItems[i].isIAP = gaIsIAP[i];
			gaShopItems[i].isItemFirst = gaIsItemFirst[i];
			gaShopItems[i].isItemLast = gaIsItemLast[i];
		}
	}

	public gsShopItem nextItem(){
		// The cursor stops at either end and does not wrap; with 3 items, calling this at index 2
		// returns item 2 again.
		if(gvCurrentItem<gaShopItems.Length-1) gvCurrentItem++;
		return gaShopItems[gvCurrentItem];
	}
	public gsShopItem previoustItem(){
		if(gvCurrentItem>0) gvCurrentItem--;
		return gaShopItems[gvCurrentItem];
	}

	public gsShopItem currentItem(){
		return gaShopItems[gvCurrentItem];
	}
	public void buyItem(){
		if(gaShopItems[gvCurrentItem].bought){
			customPlayerPrefs.setInt ("customCharacterItemNo", gvCurrentItem);
		}
		else{
			if(gaShopItems[gvCurrentItem].isIAP){
				buyWithSoomla ();
			}
			else{
				customPlayerPrefs.setInt (gaShopItems[gvCurrentItem].characterName,1);
				gvCoins = gvCoins-gaShopItems[gvCurrentItem].coins;
				customPlayerPrefs.setInt("coins",gvCoins);
				customPlayerPrefs.setInt ("customCharacterItemNo", gvCurrentItem);
				gvTxtCoins.text = string.Empty+gvCoins;
				gvTxtCoinsShadow.text = gvTxtCoins.text;
				gaShopItems[gvCurrentItem].bought=true;
			}
		}
	}
	public bool canAffordItem(int ivCostCoins){
		// An owned item always passes, so selecting it again never needs coins.
		if(ivCostCoins<=gvCoins ||gaShopItems[gvCurrentItem].bought) return true;
		return false;
	}
	void buyWithSoomla(){
		// Only the store's purchase event marks the item bought; an unpaid purchase changes nothing.
		StoreEvents.OnItemPurchased = onItemPurchased;
		StoreInventory.BuyItem(gaShopItems[gvCurrentItem].characterName);
	}
	void onItemPurchased(string ivItemId){
		int lvItemNo = System.Array.IndexOf(gaCharactersName, ivItemId);
		customPlayerPrefs.setInt (ivItemId,1);
		customPlayerPrefs.setInt ("customCharacterItemNo", lvItemNo);
		gaShopItems[lvItemNo].bought=true;
	}
}
