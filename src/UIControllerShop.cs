/*
 * Runs the shop screen: Start looks up the shop manager, shows its current item and plays the
 * intro tweens, and Update turns taps into actions. A mouse press raycasts, plays a click and
 * nudges a recognised button down and to the side. The release puts that button back, raycasts
 * again and acts on whatever is under the pointer then. Left and right step through the items and
 * redraw them with showItem. Purchase, back and Escape set the start flags in gameConfig, fade the
 * camera, tween the UI out and load the game scene after 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class UIControllerShop : MonoBehaviour {

	/// <summary>
	/// Each array groups objects by the intro motion effectAtBegin gives them; effectAtEnd sends
	/// the same move and fade groups back out, and the punch groups get no exit tween.
	/// </summary>
	public GameObject[] gaMoveDown;
	public GameObject[] gaMoveRight;
	public GameObject[] gaMoveLeft;
	public GameObject[] gaMoveUp;
	public GameObject[] gaFadeIn;
	public GameObject[] gaPunchEffectOnetime;
	public GameObject[] gaPunchEffectContinuous;

    public AudioClip gvSoundClick;

	/// <summary>
	/// Shared by the press and release branches of Update; each branch casts its own ray from the
	/// current mouse position before it reads the hit.
	/// </summary>
	Ray gvRay;
	RaycastHit gvRayHit = new RaycastHit();

    i18nManager gvI18nManager;
    colorConfig gvColorConfig;
    shopController gvShop;
    shopController.gsShopItem gvShopItem;

    public SpriteRenderer gvSpritePlayer;
    public TextMesh gvTxtCharacterName;
    public TextMesh gvTxtCostCoins;
    public SpriteRenderer gvCoinEmblem;

    public SpriteRenderer gvButtonLeft;
    public SpriteRenderer gvButtonRight;
    public SpriteRenderer gvButtonOk;
    public BoxCollider gvColliderButtonOk;

    /// <summary>
    /// Position of the pressed button before its nudge; the after value is built from it, and it is
    /// restored on release.
    /// </summary>
    Vector3 gvPosButtonBeforeToggle;
    Vector3 gvPosButtonAfterToggle;

    /// <summary>
    /// The button currently shown pressed, or null; it is set on mouse down and cleared on mouse
    /// up.
    /// </summary>
    GameObject gvButtonToggled;

	// Use this for initialization
	void Start () {

        gvI18nManager = GameObject.Find("i18nManager").GetComponent<i18nManager>();
        gvShop = GameObject.FindGameObjectWithTag("shopManager").GetComponent<shopController>();

        showItem(gvShop.currentItem());

		effectAtBegin();
	}

	/// <summary>
	/// MoveFrom places each object at the given coordinate and tweens it back to its scene
	/// position, so gaMoveDown objects start at y = 35 and bounce down over 1.5 seconds. The
	/// one-time punch waits 1 second, and the continuous punch repeats as a ping-pong loop.
	/// </summary>
	void effectAtBegin()
	{
		foreach(GameObject lvObj in this.gaMoveDown)
		{
			iTween.MoveFrom(lvObj, iTween.Hash("y", 35f, 
			                                   "time", 1.5f,
			                                   "easetype", "easeOutBounce"));
		}

		foreach(GameObject lvObj in this.gaMoveRight)
		{
			iTween.MoveFrom(lvObj, iTween.Hash("x", -15f, 
			                                   "time", 1.5f,
			                                   "easetype", "easeOutBounce"));
		}

		foreach(GameObject lvObj in this.gaMoveLeft)
		{
			iTween.MoveFrom(lvObj, iTween.Hash("x", 15.5f, 
			                                   "time", 1.5f,
			                                   "easetype", "easeOutElastic"));
		}

		foreach(GameObject lvObj in this.gaMoveUp)
		{
			iTween.MoveFrom(lvObj, iTween.Hash("y", -7f, 
			                                   "time", 0.5f,
			                                   "easetype", "linear"));
		}

		foreach(GameObject lvObj in this.gaFadeIn)
		{
			iTween.FadeFrom(lvObj, 0f, 2.5f);
		}

		foreach(GameObject lvObj in this.gaPunchEffectOnetime)
		{
			iTween.PunchScale(lvObj, iTween.Hash("x", 0.1f,
			                                     "y", 0.1f,
			                                     "time", 1.5f,
			                                     "delay", 1f));
		}

		foreach(GameObject lvObj in this.gaPunchEffectContinuous)
		{
			iTween.PunchScale(lvObj, iTween.Hash("x", 0.9f,
			                                     "y", 0.9f,
			                                     "time", 1f,
			                                     "loopType", "pingPong",
			                                     "delay", 0.1f));
		}
	}

	/// <summary>
	/// Sends each group to the same coordinates the intro started it from, each in 0.25 seconds, so
	/// the moved UI is gone well before the 1.5-second level load.
	/// </summary>
	void effectAtEnd()
	{
		foreach(GameObject lvObj in this.gaMoveDown)
		{
			iTween.MoveTo(lvObj, iTween.Hash("y", 35f, 
			                                   "time", 0.25f,
			                                   "easetype", "linear"));
		}

		foreach(GameObject lvObj in this.gaMoveRight)
		{
			iTween.MoveTo(lvObj, iTween.Hash("x", -15f, 
			                                   "time", 0.25f,
			                                   "easetype", "linear"));
		}

		foreach(GameObject lvObj in this.gaMoveLeft)
		{
			iTween.MoveTo(lvObj, iTween.Hash("x", 15.5f, 
			                                   "time", 0.25f,
			                                   "easetype", "linear"));
		}

		foreach(GameObject lvObj in this.gaMoveUp)
		{
			iTween.MoveTo(lvObj, iTween.Hash("y", -7f, 
			                                   "time", 0.25f,
			                                   "easetype", "linear"));
		}

		foreach(GameObject lvObj in this.gaFadeIn)
		{
			iTween.FadeTo(lvObj, 0f, 2.5f);
		}
	}

	/// <summary>
	/// The wait lets the camera fade and the exit tweens play before the scene is replaced.
	/// </summary>
	IEnumerator loadLevelAfterWait(string lvLevelName)
	{
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel(lvLevelName);
	}

	IEnumerator closeAfterWaiting()
	{
		yield return new WaitForSeconds(0.25f);
		Application.Quit();
	}

	void fadeOut()
	{
		// The fade overlay has to be added before CameraFadeTo can animate it.
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(iTween.Hash("amount", 1.5f, 
		                                "easetype", "easeInExpo"));

	}

    /// <summary>
    /// Redraws the card for one item. The cost and coin emblem appear only while the item is
    /// unbought, and an arrow turns grey at the first or last item. The OK button, its collider and
    /// the character tint follow whether the shop says the coin cost is affordable.
    /// </summary>
    void showItem(shopController.gsShopItem ivShopItem)
    {
        gvSpritePlayer.sprite = ivShopItem.sprite;
        gvTxtCharacterName.text = ivShopItem.characterName;


        if(!ivShopItem.bought)
        {
            gvCoinEmblem.enabled = true;
            gvTxtCostCoins.text = "" + ivShopItem.coins;
        }
        else
        {
            gvCoinEmblem.enabled = false;
            gvTxtCostCoins.text = "";
        }

        if(ivShopItem.isItemFirst)
        {
            gvButtonLeft.color = Color.grey;
            gvButtonRight.color = Color.white;
        }

        // This is checked after isItemFirst, so an item flagged both first and last ends with the
        // left arrow white and the right arrow grey.
        if(ivShopItem.isItemLast)
        {
            gvButtonLeft.color = Color.white;
            gvButtonRight.color = Color.grey;
        }

        if((!ivShopItem.isItemLast)&&(!ivShopItem.isItemFirst))
        {
            gvButtonLeft.color = Color.white;
            gvButtonRight.color = Color.white;
        }

        if(gvShop.canAffordItem(ivShopItem.coins))
        {
            gvButtonOk.color = Color.white;
            gvColliderButtonOk.enabled = true;
            gvSpritePlayer.color = Color.white;
        }
        else
        {
            gvButtonOk.color = Color.grey;
            // With this collider off, the raycasts in Update pass through it.
            gvColliderButtonOk.enabled = false;
            gvSpritePlayer.color = Color.black;
        }
    }

	// Update is called once per frame
	void Update () {

        //This handles the release of buttons
        if(Input.GetMouseButtonUp(0))
        {
            // The button is restored before the release raycast, so it comes back even when the
            // pointer is released elsewhere.
            if(gvButtonToggled != null)
            {
                gvButtonToggled.transform.position = gvPosButtonBeforeToggle;
                gvButtonToggled = null;
            }

            // The action follows the object under the pointer at release, not at press; pressing
            // one button and releasing over another triggers the second.
            gvRay = Camera.main.ScreenPointToRay(Input.mousePosition);

            if(Physics.Raycast(gvRay, out gvRayHit))
            {
                if(gvRayHit.transform.gameObject.name == "buttonBack")
                {
                    // This is the same flag combination the splash screen sets before it loads the
                    // game scene.
                    gameConfig.gameRetry = false;
                    gameConfig.gameOver = false;
                    gameConfig.gameStart = true;
                    fadeOut();
                    effectAtEnd();
                    StartCoroutine(loadLevelAfterWait("game"));
                }

                if(gvRayHit.transform.gameObject.name == "buttonShopRight")
                {
                    showItem(gvShop.nextItem());
                }
                if(gvRayHit.transform.gameObject.name == "buttonShopLeft")
                {
                    showItem(gvShop.previoustItem());
                }

                if(gvRayHit.transform.gameObject.name == "buttonPurchase")
                {
                    // The display is refreshed after buyItem and before the exit sequence starts.
                    gvShop.buyItem();
                    showItem(gvShop.currentItem());
                    fadeOut();
                    effectAtEnd();
                    StartCoroutine(loadLevelAfterWait("game"));
                }

            }
        }

        //This handles the pressing of buttons
        if(Input.GetMouseButtonDown(0))
        {
            gvRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            if(Physics.Raycast(gvRay, out gvRayHit))
            {
                // The click plays for any collider the ray hits, not only for the listed buttons.
                audio.clip = gvSoundClick;
                audio.Play();

                // Only these names get the pressed look; a button at (2, -3, 0) moves to (2.25,
                // -3.25, 0). The release branch acts only on back, left, right and purchase.
                if((gvRayHit.transform.gameObject.name == "buttonBack")||
                   (gvRayHit.transform.gameObject.name == "buttonMore")||
                   (gvRayHit.transform.gameObject.name == "buttonPurchase")||
                   (gvRayHit.transform.gameObject.name == "buttonShopLeft")||
                   (gvRayHit.transform.gameObject.name == "buttonShopRight")||
                   (gvRayHit.transform.gameObject.name == "buttonRate"))
                {
                    gvButtonToggled = gvRayHit.transform.gameObject;
                    gvPosButtonBeforeToggle = gvButtonToggled.transform.position;

                    gvPosButtonAfterToggle.x = gvPosButtonBeforeToggle.x + 0.25f;
                    gvPosButtonAfterToggle.y = gvPosButtonBeforeToggle.y - 0.25f;
                    gvPosButtonAfterToggle.z = gvPosButtonBeforeToggle.z;
                    gvButtonToggled.transform.position = gvPosButtonAfterToggle;
                }
            }
        }

        // Escape runs the same exit sequence as the back button.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            gameConfig.gameRetry = false;
            gameConfig.gameOver = false;
            gameConfig.gameStart = true;
            fadeOut();
            effectAtEnd();
            StartCoroutine(loadLevelAfterWait("game"));
        }

	}
}
