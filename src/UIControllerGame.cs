/*
 * Drives the intro, tutorial, play and result screens of the game scene by switching groups of
 * objects on and off, animating them with iTween and turning mouse clicks into actions. Start
 * reads the static gameConfig flags and shows the screen for the one combination that matches.
 * Buttons set those flags and reload a scene after a short fade, so the next Start picks the path.
 * Update raycasts on each press and release and matches the hit object's name. A press nudges the
 * button, and the release restores it and runs its action. Interstitial ads are preloaded by
 * chance and shown on quit.
 */
using UnityEngine;
using System.Collections;

public class UIControllerGame : MonoBehaviour {
		
	public GameObject[] gaMoveDown;
	
	public GameObject[] gaMoveRight;
	
	public GameObject[] gaMoveLeft;
	
	public GameObject[] gaMoveUp;
	
	public GameObject[] gaFadeIn;
	
	public GameObject[] gaPunchEffectOnetime;
	
	public GameObject[] gaPunchEffectContinuous;
	
	public GameObject[] gaLayerGameIntro;
	
	public GameObject[] gaLayerGame;
	
	public GameObject[] gaLayerGameOver;
	
	public GameObject[] gaLayerTutorial;
	
	/// <summary>
	/// Pressed-button state: the position before the nudge, the nudged position and the button
	/// being held; gvButtonToggled is null while no button is held.
	/// </summary>
	private Vector3 gvPosButtonBeforeToggle;
	
	private Vector3 gvPosButtonAfterToggle;
	
	private GameObject gvButtonToggled;
	
	public AudioClip gvSoundClick;
	
	public AudioClip gvSoundIntro;
	
	public TextMesh gvTxtVanityScore;
	
	public TextMesh gvTxtVanityHighscore;
	
	public TextMesh gvTxtQuit;
	
	public TextMesh gvTxtYes;
	
	public TextMesh gvTxtNo;
	
	public SpriteRenderer gvMedal;
	
	private gameController gvGameController;
	
	private i18nManager gvI18nManager;
	
	private Ray gvRay;
	
	/// <summary>
	/// gvShowingTutorial makes Update ignore all other input until a click dismisses the tutorial;
	/// gvShowingRetry records which path opened it.
	/// </summary>
	private bool gvShowingTutorial;
	
	private bool gvShowingRetry;
	
	private RaycastHit gvRayHit = new RaycastHit();
	
	private const string gcAndroidStore = "https://play.google.com/store/apps/details?id=YOUR_ANDROID_APP_ID";
	
	private const string gcIosStore = "itms://itunes.apple.com/us/app/idYOUR_IOS_APP_ID";
	
	private adaController gvAda;
		
	/// <summary>
	/// Threshold from the ad manager, compared with a roll from 0 to 9. gvShowInterstitial is set
	/// when a roll succeeds and is not cleared in this class, so once any roll has loaded an ad,
	/// every later quit shows one.
	/// </summary>
	private int gvAdProbInterstitial;
	
	private bool gvShowInterstitial;
	
	private pmaController gvPma;
	
	public GameObject gvPopup;
	
	public GameObject gvPopupPlayer;
	
	/// <summary>
	/// Page opened by the rate button; Start assigns the Android constant.
	/// </summary>
	private string gvStoreUrl;
	
		
	/// <summary>
	/// Looks up the shared managers by object name, so those objects must exist in the scene, and
	/// rolls for an interstitial before choosing a screen. The three flag checks exclude each
	/// other; if no combination matches, no layer is toggled and only the entrance animations run.
	/// </summary>
	void Start () {		
		gvGameController = GameObject.Find("gameController").GetComponent<gameController>();		
		gvI18nManager = GameObject.Find("i18nManager").GetComponent<i18nManager>();
		gvPma = GameObject.Find("pmaManager").GetComponent<pmaController>();
		
		gvAda = GameObject.Find("adManager").GetComponent<adaController>();
		gvAdProbInterstitial = gvAda.getAdProb(1);
		loadInterstitial();
		
		gvStoreUrl = gcAndroidStore;
				
		gvShowingTutorial = false;
		
		gvShowingRetry = false;

		if (gameConfig.gameStart && !gameConfig.gameRetry && !gameConfig.gameOver) {
			doGameStart();
			gvPma.doDisplayMessage();
		}
			
		if (!gameConfig.gameStart && gameConfig.gameRetry && !gameConfig.gameOver){
			// This value decides both gameConfig.showTutorial and whether doGameRetry opens the
			// tutorial overlay.
			int liShowTutorial = 1;

				gameConfig.showTutorial = liShowTutorial > 0;
			if (liShowTutorial > 0) {
				doGameRetry(true);
			}else {
				doGameRetry(false);
			}
		}
		
		if (!gameConfig.gameStart && !gameConfig.gameRetry && gameConfig.gameOver) {
			doGameOver();
		}
		
		// Runs on every path, including when no flag combination matched.
		effectAtBegin();
	}
	
	
	/// <summary>
	/// doGameStart passes 1.5 seconds, the same length as the player drop-in in popupPlayer.
	/// Reassigning audio.clip replaces any click sound playing on the same AudioSource.
	/// </summary>
	IEnumerator playIntroSound(float ivDelay){
		yield return new WaitForSeconds(ivDelay);
		audio.clip = gvSoundIntro;
		audio.Play();
	}
	
	
	/// <summary>
	/// Random.Range with integers excludes the upper bound, so lvRand is 0 to 9 and the chance is
	/// (threshold + 1) in 10: a threshold of 3 accepts 0, 1, 2 and 3, a 40% chance; a negative
	/// threshold never loads, and 9 or more always does.
	/// </summary>
	private void loadInterstitial() {
		int lvRand = Random.Range(0,10);
		if (lvRand <= gvAdProbInterstitial) {
			gvAda.loadInterstitial(1);
			gvShowInterstitial = true;
		}
	}


	/// <summary>
	/// Each toggle method sets every object of one layer array active or inactive; an empty array
	/// does nothing.
	/// </summary>
	private void toggleLayerGameIntro(bool ivVal){	
		foreach (GameObject loGameObject in gaLayerGameIntro) {
			loGameObject.SetActive(ivVal);		
		}
	}
	
	
	private void toggleLayerGame(bool ivVal){		
		foreach (GameObject loGameObject in gaLayerGame) {
			loGameObject.SetActive(ivVal);			
		}
	}
	
	
	private void toggleLayerGameOver(bool ivVal){		
		foreach (GameObject loGameObject in gaLayerGameOver) {
			loGameObject.SetActive(ivVal);			
		}
	}
	
	
	private void toggleLayerTutorial(bool ivVal){
		foreach (GameObject loGameObject in gaLayerTutorial) {
			loGameObject.SetActive(ivVal);			
		}
	}
	
	
	/// <summary>
	/// Shows the result screen with the last score and the best score read from customPlayerPrefs
	/// and the medal sprite left in gameConfig.
	/// </summary>
	public void doGameOver() {
		toggleLayerGame(false);
		toggleLayerGameIntro(false);
		toggleLayerGameOver(true);
		
		gvTxtVanityScore.text = "" + customPlayerPrefs.getInt("lastScore");
		gvTxtVanityHighscore.text = "" + customPlayerPrefs.getInt("highscore");
		gvMedal.sprite = gameConfig.medalSprite;
	}
	
	
	/// <summary>
	/// Raises the tutorial overlay; Update then blocks all other input until the next click.
	/// </summary>
	public void showTutorial(bool ivIsRetry) {
		gvShowingTutorial = true;
		gvShowingRetry = ivIsRetry;
		toggleLayerTutorial(true);
	}
	
	
	/// <summary>
	/// Intro screen: the player object drops in, the intro sound follows after 1.5 seconds and new
	/// background colours are picked.
	/// </summary>
	public void doGameStart() {
		toggleLayerGame(false);
		toggleLayerGameIntro(true);
		toggleLayerGameOver(false);
		
		popupPlayer();
		StartCoroutine(playIntroSound(1.5f));
		
		gameConfig.setRandomBackgroundColors();
	}
	
	
	private void popupPlayer() {
		gvPopupPlayer.SetActive(true);
		// MoveFrom puts the object at y 5 and bounces it back to where it was placed in the scene.
		iTween.MoveFrom(gvPopupPlayer, iTween.Hash("y", 5.0f, "time", 1.5f, "easetype", "easeOutBounce"));
	}
	
	
	/// <summary>
	/// Moves the player up to y 5, then deactivates it once the 1 second tween has had time to
	/// finish.
	/// </summary>
	IEnumerator popdownPlayer(){
		iTween.MoveTo(gvPopupPlayer, iTween.Hash("y", 5.0f, "time", 1.0f, "easetype", "easeOutBounce"));
		yield return new WaitForSeconds(1.0f);
		gvPopupPlayer.SetActive(false);
	}

	
	private void doBackFromGameOver() {				
		toggleLayerGame(false);
		toggleLayerGameIntro(true);
		toggleLayerGameOver(false);
	}
	
	
	/// <summary>
	/// Adds iTween's camera fade overlay and fades it to 0.75; callers start loadLevelAfterWait
	/// right after, so the fade plays during that wait.
	/// </summary>
	private void fadeOut() {
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(iTween.Hash("amount", 0.75f, "easetype", "easeInExpo"));
	}
	
	
	/// <summary>
	/// Goes straight to the play layer, skipping the intro; if requested, the tutorial overlay
	/// opens on top of it.
	/// </summary>
	private void doGameRetry(bool ivShowTutorial) {
		toggleLayerGame(true);
		toggleLayerGameIntro(false);
		toggleLayerGameOver(false);
		
		if (ivShowTutorial) 
			showTutorial(true);
		
		gameConfig.setRandomBackgroundColors();
		// With the tutorial overlay up, toggleTutorialGameOnAfterWait starts play once it is
		// dismissed.
		gvGameController.toggleGameOn(!ivShowTutorial);
	}
	
	
	/// <summary>
	/// The wait lets the fade and exit tweens run before the scene is replaced, which also ends
	/// this component and its coroutines.
	/// </summary>
	IEnumerator loadLevelAfterWait(string lvLevelName)
    {
        yield return new WaitForSeconds(0.75f);
	    Application.LoadLevel(lvLevelName);
    }

	/// <summary>
	/// Each text is looked up in i18nManager by its TextMesh's object name. The popup then slides
	/// in from y -7 in a quarter second.
	/// </summary>
	void showPopupQuit() {
		gvTxtQuit.text = gvI18nManager.getText(gvTxtQuit.name);
		gvTxtYes.text = gvI18nManager.getText(gvTxtYes.name);
		gvTxtNo.text = gvI18nManager.getText(gvTxtNo.name);
		
		gvPopup.SetActive(true);
		iTween.MoveFrom(gvPopup, iTween.Hash("y", -7.0f, "time", 0.25f, "easetype", "linear"));
	}
	
	
	void hidePopupQuit() {
		gvPopup.SetActive(false);
	}
	
	
	/// <summary>
	/// Waits 1.5 seconds so the exit tweens and the player pop-down can play before the application
	/// quits.
	/// </summary>
	IEnumerator closeAfterWaiting()
    {
        yield return new WaitForSeconds(1.5f);
	    Application.Quit();
    }
	
	
	/// <summary>
	/// Entrance effects: MoveFrom starts each object at the given coordinate and tweens it back to
	/// its placed position. FadeFrom fades in from transparent over 2.5 seconds. One-time punch
	/// objects pulse once after 1 second, and continuous punch objects loop ping-pong.
	/// </summary>
	private void effectAtBegin(){
		foreach (GameObject loGameObject in gaMoveDown) {
			iTween.MoveFrom(loGameObject, iTween.Hash("y", 35.0f, "time", 1.5f, "easetype", "easeOutBounce"));
		}
		foreach (GameObject loGameObject in gaMoveRight) {
			iTween.MoveFrom(loGameObject, iTween.Hash("x", -15.0f, "time", 1.5f, "easetype", "easeOutBounce"));
		}
		foreach (GameObject loGameObject in gaMoveLeft) {
			iTween.MoveFrom(loGameObject, iTween.Hash("x", 15.5f, "time", 1.5f, "easetype", "easeOutElastic"));
		}
		foreach (GameObject loGameObject in gaMoveUp) {
			iTween.MoveFrom(loGameObject, iTween.Hash("y", -25.0f, "time", 1.5f, "easetype", "linear"));
		}
		foreach (GameObject loGameObject in gaFadeIn) {
			iTween.FadeFrom(loGameObject, 0.0f, 2.5f);
		}
		foreach (GameObject loGameObject in gaPunchEffectOnetime) {
			iTween.PunchScale(loGameObject, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 1.5f, "delay", 1.0f));
		}
		foreach (GameObject loGameObject in gaPunchEffectContinuous) {
			iTween.PunchScale(loGameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 1.0f, "loopType", "pingPong", "delay", 0.1f));
		}
	}
	
		
	/// <summary>
	/// Exit effects move objects toward the entrance coordinates in 0.25 seconds and fade them out.
	/// The up group goes to y -7 rather than its starting -25, and the punch effects are left
	/// running.
	/// </summary>
	private void effectAtEnd(){
		foreach (GameObject loGameObject in gaMoveDown) {
			iTween.MoveTo(loGameObject, iTween.Hash("y", 35.0f, "time", 0.25f, "easetype", "linear"));
		}
		foreach (GameObject loGameObject in gaMoveRight) {
			iTween.MoveTo(loGameObject, iTween.Hash("x", -15.0f, "time", 0.25f, "easetype", "linear"));
		}
		foreach (GameObject loGameObject in gaMoveLeft) {
			iTween.MoveTo(loGameObject, iTween.Hash("x", 15.5f, "time", 0.25f, "easetype", "linear"));
		}
		foreach (GameObject loGameObject in gaMoveUp) {
			iTween.MoveTo(loGameObject, iTween.Hash("y", -7.0f, "time", 0.25f, "easetype", "linear"));
		}
		foreach (GameObject loGameObject in gaFadeIn) {
			iTween.FadeTo(loGameObject, 0.0f, 2.5f);
		}
	}
	
	
	/// <summary>
	/// Plays the exit effects, waits 1 second for them, then hides the tutorial and starts play
	/// through gameController.
	/// </summary>
	IEnumerator toggleTutorialGameOnAfterWait() {
		effectAtEnd();
		yield return new WaitForSeconds(1.0f);
		toggleLayerTutorial(false);
		gvGameController.toggleGameOn(true);
	}
	
		
	/// <summary>
	/// Order each frame: tutorial dismissal returns early. Otherwise a release first restores any
	/// pressed button, then runs the action of the button under the pointer. A press nudges a
	/// button and plays the click sound, and Escape is checked last.
	/// </summary>
	void Update () { 
		//Toggle 'Tutorial' on click
		if (gvShowingTutorial) {
			if (Input.GetMouseButtonDown(0)) {
				if (gvShowingRetry) {
					StartCoroutine(toggleTutorialGameOnAfterWait());
				}else {
					StartCoroutine(toggleTutorialGameOnAfterWait());
				}
				
				// Cleared at once so further clicks during the 1 second wait don't start the
				// coroutine again.
				gvShowingTutorial = false;
			}
			
			return;
		}
		
		
		//Restore buttons on mouse up
		if (Input.GetMouseButtonUp(0)) {
			if (gvButtonToggled != null) {
				// Restores the saved position even if the release lands elsewhere; a button
				// pressed at (1, 2, 0) was moved to (1.25, 1.75, 0) and returns to (1, 2, 0).
				gvButtonToggled.transform.position = gvPosButtonBeforeToggle;
				gvButtonToggled = null;
			}
		}
		
		
		//Check buttons (MouseUp)
		if (Input.GetMouseButtonUp(0)) {
			gvRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			// The hit object's name selects the action, so each button needs that exact name and a
			// collider.
			if (Physics.Raycast(gvRay, out gvRayHit)) {
				if (gvRayHit.transform.gameObject.name == "buttonPlay") {
					// Play stays in this scene: it swaps the intro for the game layer, sends the
					// player away and opens the tutorial with the non-retry flag.
					toggleLayerGameIntro(false);
					toggleLayerGame(true);
					StartCoroutine(popdownPlayer());
					showTutorial(false);
				}
				
				if (gvRayHit.transform.gameObject.name == "buttonReplay") {
					// Replay and back set the flags for the retry or intro path and reload the
					// game scene, whose Start then shows that screen.
					gameConfig.gameRetry = true;
					gameConfig.showTutorial = true;
					gameConfig.gameOver = false;
					gameConfig.gameStart = false;
					
					fadeOut();
        			StartCoroutine(loadLevelAfterWait("game"));
				}
				
				if (gvRayHit.transform.gameObject.name == "buttonBack") {
					gameConfig.gameRetry = false;
					gameConfig.gameOver = false;
					gameConfig.gameStart = true;
					
					fadeOut();
        			StartCoroutine(loadLevelAfterWait("game"));
				}
				
				if (gvRayHit.transform.gameObject.name == "buttonQuit") {
					// Shows the ad if one was rolled earlier; loadInterstitial then rolls again
					// and may preload another.
					if (gvShowInterstitial) {
						gvAda.showInterstitial(1);
					}
					loadInterstitial();
					showPopupQuit();
				}
				
				// Confirming quit hides the popup, runs the exit tweens and quits after 1.5
				// seconds.
				if (gvRayHit.transform.gameObject.name == "buttonYes") {
					hidePopupQuit();
					StartCoroutine(popdownPlayer());
					effectAtEnd();					
					StartCoroutine(closeAfterWaiting());
				}
				
				if (gvRayHit.transform.gameObject.name == "buttonNo") {
					hidePopupQuit();
				}
				
				if (gvRayHit.transform.gameObject.name == "buttonAddScore") {
					// Each scene change below sets the intro flags first, so a later load of the
					// game scene starts at the intro.
					gameConfig.gameRetry = false;
					gameConfig.gameOver = false;
					gameConfig.gameStart = true;
        			StartCoroutine(loadLevelAfterWait("addScore"));
				}
				
				if (gvRayHit.transform.gameObject.name == "buttonLb") {
					gameConfig.gameRetry = false;
					gameConfig.gameOver = false;
					gameConfig.gameStart = true;
        			StartCoroutine(loadLevelAfterWait("lbAlltime"));
				}
				
				if (gvRayHit.transform.gameObject.name == "buttonMore") { 
					gameConfig.gameRetry = false;
					gameConfig.gameOver = false;
					gameConfig.gameStart = true;
        			StartCoroutine(loadLevelAfterWait("about"));
				}
				
				if (gvRayHit.transform.gameObject.name == "buttonShop") {
					gameConfig.gameRetry = false;
					gameConfig.gameOver = false;
					gameConfig.gameStart = true;
					StartCoroutine(loadLevelAfterWait("shop"));
				}
				
				if (gvRayHit.transform.gameObject.name == "buttonRate") {
					// Posts an analytics event, then opens gvStoreUrl.
					gameAnalyticsManager.postGaEvent("social:review:initialized");
					Application.OpenURL(gvStoreUrl);
				}
			}
		}
		
		
		//Check buttons (MouseClick)
		if (Input.GetMouseButtonDown(0)) {
			gvRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(gvRay, out gvRayHit)) {
				// The click sound plays for any collider hit, button or not; only the listed names
				// are nudged.
				audio.clip = gvSoundClick;
				audio.Play();
				
				if (gvRayHit.transform.gameObject.name == "buttonLb" ||
					gvRayHit.transform.gameObject.name == "buttonMore" ||
					gvRayHit.transform.gameObject.name == "buttonPlay" ||
					gvRayHit.transform.gameObject.name == "buttonAddScore" ||
					gvRayHit.transform.gameObject.name == "buttonBack" ||
					gvRayHit.transform.gameObject.name == "buttonReplay" ||
					gvRayHit.transform.gameObject.name == "buttonQuit" ||
					gvRayHit.transform.gameObject.name == "buttonYes" || 
					gvRayHit.transform.gameObject.name == "buttonNo" ||
					gvRayHit.transform.gameObject.name == "buttonShop" ||
					gvRayHit.transform.gameObject.name == "buttonRate") {
					
					gvButtonToggled = gvRayHit.transform.gameObject;
					
					gvPosButtonBeforeToggle = gvButtonToggled.transform.position;					
					// Pressed look: shifted 0.25 right and 0.25 down at the same depth, until the
					// release restores the saved position.
					gvPosButtonAfterToggle.x = gvPosButtonBeforeToggle.x + 0.25f;
					gvPosButtonAfterToggle.y = gvPosButtonBeforeToggle.y - 0.25f;
					gvPosButtonAfterToggle.z = gvPosButtonBeforeToggle.z;
					
					gvButtonToggled.transform.position = gvPosButtonAfterToggle;
				}
			}
		}

		if (Input.GetKeyDown(KeyCode.Escape)) {
			// On the intro screen Escape acts like the quit button; on any other screen it sets
			// the intro flags and reloads the game scene.
			if (gameConfig.gameStart && !gameConfig.gameRetry && !gameConfig.gameOver) {
				if (gvShowInterstitial) {
					gvAda.showInterstitial(1);
				}
				loadInterstitial();
				showPopupQuit();
				
			}else {
				gameConfig.gameRetry = false;
				gameConfig.gameOver = false;
				gameConfig.gameStart = true;
				
				fadeOut();
        		StartCoroutine(loadLevelAfterWait("game"));
			}
		}
	}
}	
