/*
 * Runs an about screen: at start it fills four texts with localized strings and animates elements
 * in, then each frame turns clicks into actions. A press raycasts, plays a click and nudges
 * certain buttons; the release restores the button and raycasts again, so links, store pages and
 * the return to the game scene fire only on release over a named object. Returning, by buttonBack
 * or Escape, resets the shared gameConfig flags, fades the camera, sends elements back out and
 * loads the game scene after 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class UIControllerAbout : MonoBehaviour {
	/// <summary>
	/// Filled in the inspector; effectAtBegin moves each group in from a fixed coordinate and
	/// effectAtEnd sends it back to that same coordinate.
	/// </summary>
	public	GameObject[] 	gaMoveDown;
	public GameObject[] 	gaMoveRight;
	public	GameObject[] 	gaMoveLeft;
	public	GameObject[] 	gaMoveUp;
	public	GameObject[] 	gaFadeIn;
	public	GameObject[] 	gaPunchEffectOnetime;
	public	GameObject[] 	gaPunchEffectContinuous;

	public AudioClip		gvSoundClick;

	private	Ray				gvRay;
	private	i18nManager 	gvI18nManager;
	
	public	TextMesh gvTxtAbout;
	public	TextMesh gvTxtDesign;
	public	TextMesh gvTxtTwitter;
	public	TextMesh gvTxtMusic;


//	ANDROID
	private const string	gcMoreUrlAndroid = "https://play.google.com/store/apps/developer?id=Example+Studio";
//	IPHONE
	private const string	gcMoreUrliOS = "https://itunes.apple.com/us/artist/example-studio/id000000000";

//	ANDROID
	private const string	gcAndroidStore = "https://play.google.com/store/apps/details?id=com.example.cannons";
//	iPhone
	private const string	gcIosStore = "itms://itunes.apple.com/us/app/id000000000";

	private const string	gcMusicUrl = "http://www.music-provider.example";
	private const string	gcSelverixUrl = "http://www.studio.example/support";
	private const string	gcSelverixTwitterUrl = "http://www.twitter.com/example_studio";

	private	colorConfig				gvColorConfig;

	private RaycastHit 	gvRayHit = new	RaycastHit();
	/// <summary>
	/// Position of the pressed button before its nudge, restored on mouse release; gvButtonToggled
	/// is null whenever no button is held down.
	/// </summary>
	private	Vector3				gvPosButtonBeforeToggle;
	private	Vector3				gvPosButtonAfterToggle;
	private	GameObject			gvButtonToggled;

	private	string			gvStoreUrl;
	private string			gvMoreURL;

	void Start() {
		gvMoreURL = gcMoreUrlAndroid;
		gvStoreUrl = gcAndroidStore;

		// The localizer is found by scene object name, and each text's own object name is its
		// lookup key, so renaming a text object in the scene changes which string it shows.
		gvI18nManager = GameObject.Find("i18nManager").GetComponent<i18nManager>();

		gvTxtAbout.text = gvI18nManager.getText(gvTxtAbout.name);
		gvTxtDesign.text = gvI18nManager.getText(gvTxtDesign.name);
		gvTxtTwitter.text = gvI18nManager.getText(gvTxtTwitter.name);
		gvTxtMusic.text = gvI18nManager.getText(gvTxtMusic.name);
		effectAtBegin();
	}

	private	void effectAtBegin() {
		// MoveFrom starts each element at the given coordinate and eases it to where it sits, e.g.
		// an element placed at y = 2 starts at y = 35 and bounces down over 1.5 seconds.
		foreach(GameObject lvElement in gaMoveDown)
			iTween.MoveFrom(lvElement, iTween.Hash("y", 35f, "time", 1.5f, "easetype", "easeOutBounce"));
		foreach(GameObject lvElement in gaMoveRight)
			iTween.MoveFrom(lvElement, iTween.Hash("x", -15f, "time", 1.5f, "easetype", "easeOutBounce"));
		foreach(GameObject lvElement in gaMoveLeft)
			iTween.MoveFrom(lvElement, iTween.Hash("x", 15.5f, "time", 1.5f, "easetype", "easeOutElastic"));
		foreach(GameObject lvElement in gaMoveUp)
			iTween.MoveFrom(lvElement, iTween.Hash("y", -7f, "time", 0.5f, "easetype", "linear"));
		foreach(GameObject lvElement in gaFadeIn)
			iTween.FadeFrom(lvElement, 0f, 2.5f);
		foreach(GameObject lvElement in gaPunchEffectOnetime)
			iTween.PunchScale(lvElement, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 1.5f, "delay", 1f));
		// The pingPong loop keeps these pulsing for as long as the screen is shown.
		foreach(GameObject lvElement in gaPunchEffectContinuous)
			iTween.PunchScale(lvElement, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 1f, "loopType", "pingPong", "delay", 0.1f));
	}

	private	void effectAtEnd() {
		// Same coordinates as effectAtBegin so elements leave the way they came, in 0.25 seconds,
		// well inside the 1.5-second wait before the scene loads.
		foreach(GameObject lvElement in gaMoveDown)
			iTween.MoveTo(lvElement, iTween.Hash("y", 35f, "time", 0.25f, "easetype", "linear"));
		foreach(GameObject lvElement in gaMoveRight)
			iTween.MoveTo(lvElement, iTween.Hash("x", -15f, "time", 0.25f, "easetype", "linear"));
		foreach(GameObject lvElement in gaMoveLeft)
			iTween.MoveTo(lvElement, iTween.Hash("x", 15.5f, "time", 0.25f, "easetype", "linear"));
		foreach(GameObject lvElement in gaMoveUp)
			iTween.MoveTo(lvElement, iTween.Hash("y", -7f, "time", 0.25f, "easetype", "linear"));
		foreach(GameObject lvElement in gaFadeIn)
			iTween.FadeTo(lvElement, 0f, 2.5f);
	}

	private IEnumerator loadLevelAfterWait(string lvLevelName) {
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel(lvLevelName);
	}

	private IEnumerator closeAfterWaiting() {
		yield return new WaitForSeconds(0.25f);
		Application.Quit();
	}

	private	void fadeOut() {
		// CameraFadeAdd creates the fade overlay that CameraFadeTo then animates.
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(iTween.Hash("amount", 1.5f, "easetype", "easeInExpo"));
	}

	void Update () {
		// Every release restores a nudged button first, wherever the pointer is, so a button never
		// stays shifted after dragging off it.
		if(Input.GetMouseButtonUp(0)) {
			// Put Button back
			if(gvButtonToggled != null) {
				gvButtonToggled.transform.position = gvPosButtonBeforeToggle;
				gvButtonToggled = null;
			}
			
			gvRay = Camera.main.ScreenPointToRay (Input.mousePosition);
			// Names are compared exactly and are distinct, so at most one branch runs; each link
			// posts its analytics event before opening its URL.
			if(Physics.Raycast(gvRay, out gvRayHit)) {
				if(gvRayHit.transform.gameObject.name == "textMusic") {
					gameAnalyticsManager.postGaEvent("social:about:visitMusic");
					Application.OpenURL(gcMusicUrl);
				}
				if(gvRayHit.transform.gameObject.name == "textDesign") {
					gameAnalyticsManager.postGaEvent("social:about:visitWeb");
					Application.OpenURL(gcSelverixUrl);
				}
				if(gvRayHit.transform.gameObject.name == "textTwitter") {
					gameAnalyticsManager.postGaEvent("social:about:visitTwitter");
					Application.OpenURL(gcSelverixTwitterUrl);
				}

				if(gvRayHit.transform.gameObject.name == "buttonMore") {
					gameAnalyticsManager.postGaEvent("social:about:visitMore");
					Application.OpenURL(gvMoreURL);
				}

				if(gvRayHit.transform.gameObject.name == "buttonBack") {
					gameConfig.gameRetry = false;
					gameConfig.gameOver = false;
	 				gameConfig.gameStart = true;
					fadeOut();
					effectAtEnd();
					StartCoroutine(loadLevelAfterWait("game"));
				}

				if(gvRayHit.transform.gameObject.name == "buttonRate") {	
					gameAnalyticsManager.postGaEvent("social:review:initialized");									
					Application.OpenURL(gvStoreUrl);
				}
			}
		}

		if(Input.GetMouseButtonDown(0)) {
			gvRay = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			if(Physics.Raycast(gvRay, out gvRayHit)) {
				audio.clip = gvSoundClick;
				audio.Play();
				if(   gvRayHit.transform.gameObject.name == "buttonBack"
				   || gvRayHit.transform.gameObject.name == "buttonMore"
				   || gvRayHit.transform.gameObject.name == "buttonRate") {
					gvButtonToggled = gvRayHit.transform.gameObject;
					gvPosButtonBeforeToggle = gvButtonToggled.transform.position;
					// Shifts the button 0.25 right and 0.25 down to look pressed, e.g. (2, 3, 0)
					// becomes (2.25, 2.75, 0) until the next release.
					gvPosButtonAfterToggle.x = gvPosButtonBeforeToggle.x + 0.25f;
					gvPosButtonAfterToggle.y = gvPosButtonBeforeToggle.y - 0.25f;
					gvPosButtonAfterToggle.z = gvPosButtonBeforeToggle.z;
					gvButtonToggled.transform.position = gvPosButtonAfterToggle;				}
			}
		}

		// Escape, which on Android is also the back key, leaves the same way as buttonBack.
		if(Input.GetKeyDown(KeyCode.Escape)) {
		gameConfig.gameRetry = false;
		gameConfig.gameOver = false;
		gameConfig.gameStart = true;
		fadeOut();
		effectAtEnd();
		StartCoroutine(loadLevelAfterWait("game"));
		}
	}

}
