/*
 * Swaps a character's animated sprites for same-named sprites from a per-item sheet. Start reads
 * the saved item number and picks that item's Resources folder from the shop.
 */
using UnityEngine;

public class reskinAnimationController : MonoBehaviour {

	shopController 		gvShop;
	shopController.gsShopItem	gvShopItem;

    string gvSpriteSheetFolder;

	// Use this for initialization
	void Start () {
        gvShop = GameObject.FindGameObjectWithTag("shopManager").GetComponent<shopController>();

        int lvItemNo = customPlayerPrefs.getInt("customCharacterItemNo");
        
        gvSpriteSheetFolder = gvShop.gaSpriteSheetFolders[lvItemNo];

	}

    //this is necessary in order for animation to be reskinned at play time via sprites
    void LateUpdate() {

        // LateUpdate runs after the Animator sets this frame's sprite, so the swap is made again
        // every frame.
        Sprite[] lvNewSpriteSheet = Resources.LoadAll<Sprite>(gvSpriteSheetFolder);

        SpriteRenderer[] lvSpriteComponents = GetComponents<SpriteRenderer>();

        foreach(var lvRenderer in lvSpriteComponents) {

            string lvOldSpriteName = lvRenderer.sprite.name;

            Sprite lvMatchingSprite = System.Array.Find(lvNewSpriteSheet, element => element.name == lvOldSpriteName);

            // A renderer with no same-named sprite in the sheet keeps the animator's sprite.
            if (lvMatchingSprite) {

                lvRenderer.sprite = lvMatchingSprite;
            }
        }
    }
}
