/*
 * Runs the add-score screen: at start it calls toggleGameOn(false) on the scene's gameController,
 * shows a localized title and animates elements in from offscreen. showConError and jumpToLb are
 * public entry points for showing a localized connection error and for leaving to the all-time
 * leaderboard scene. A back release or Escape resets the shared gameConfig flags and returns to
 * the game scene after a 0.75-second wait, and presses nudge buttons the same way as the about
 * screen.
 */
using UnityEngine;
using System.Collections;

public class UIControllerAddScore : MonoBehaviour {
	public	GameObject[] 	gaMoveDown;
	public	GameObject[] 	gaMoveRight;
	public	GameObject[] 	gaMoveLeft;
	public	GameObject[] 	gaMoveUp;
	public	GameObject[] 	gaFadeOutOnly;
	public	GameObject[] 	gaFadeIn;

	public	TextMesh gvTxtAddScore;
	public	TextMesh gvTxtConErrorMessage;

	private	gameController	gvGameController;

	private	Ray				gvRay;

	private RaycastHit 	gvRayHit = new	RaycastHit();
	private	Vector3				gvPosButtonBeforeToggle;
	private	Vector3				gvPosButtonAfterToggle;
	private	GameObject			gvButtonToggled;
	
	public AudioClip		gvSoundClick;

	private	i18nManager 	gvI18nManager;

	void Start() {
		// Both managers are found by scene object name, and the title text's object name doubles
		// as its localization key.
		gvGameController = GameObject.Find("gameController").GetComponent<gameController>();
		gvI18nManager = GameObject.Find("i18nManager").GetComponent<i18nManager>();
		
		gvGameController.toggleGameOn(false);
		gvTxtAddScore.text = gvI18nManager.getText(gvTxtAddScore.name);

		effectAtBegin();
	}

	/// <summary>
	/// The error text is filled only when this is called, keyed by the error text object's own
	/// name.
	/// </summary>
	public	void showConError() {
		gvTxtConErrorMessage.text = gvI18nManager.getText(gvTxtConErrorMessage.name);
	}

	private	void effectAtBegin() {
		// Starts each element at the given coordinate and eases it to its scene position;
		// effectAtEnd sends it back to the same coordinate, so the two sets of numbers must stay
		// paired.
		foreach(GameObject lvElement in gaMoveDown)
			iTween.MoveFrom(lvElement, iTween.Hash("y", 9.5f, "time", 1.5f, "easetype", "easeOutBounce"));
		foreach(GameObject lvElement in gaMoveRight)
			iTween.MoveFrom(lvElement, iTween.Hash("x", -2f, "time", 1.5f, "easetype", "easeOutBounce"));
		foreach(GameObject lvElement in gaMoveLeft)
			iTween.MoveFrom(lvElement, iTween.Hash("x", 20.5f, "time", 1.5f, "easetype", "easeOutElastic"));
		foreach(GameObject lvElement in gaMoveUp)
			iTween.MoveFrom(lvElement, iTween.Hash("y", -7f, "time", 0.5f, "easetype", "linear"));
		foreach(GameObject lvElement in gaFadeIn)
			iTween.FadeFrom(lvElement, 0f, 1.5f);
	}
	
	private	void effectAtEnd() {
		foreach(GameObject lvElement in gaMoveDown)
			iTween.MoveTo(lvElement, iTween.Hash("y", 9.5f, "time", 0.25f, "easetype", "linear"));
		foreach(GameObject lvElement in gaMoveRight)
			iTween.MoveTo(lvElement, iTween.Hash("x", -2f, "time", 0.25f, "easetype", "linear"));
		foreach(GameObject lvElement in gaMoveLeft)
			iTween.MoveTo(lvElement, iTween.Hash("x", 20.5f, "time", 0.25f, "easetype", "linear"));
		foreach(GameObject lvElement in gaMoveUp)
			iTween.MoveTo(lvElement, iTween.Hash("y", -7f, "time", 0.25f, "easetype", "linear"));
		foreach(GameObject lvElement in gaFadeIn)
			iTween.FadeTo(lvElement, 0f, 1.5f);
	}

	private	void fadeOut() {
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(iTween.Hash("amount", 1.5f, "easetype", "easeInExpo"));
	}

	/// <summary>
	/// No camera fade here: the 0.25-second exit tweens finish well within the 0.75-second wait
	/// before the leaderboard scene loads.
	/// </summary>
	public	void jumpToLb() {
		effectAtEnd();
		StartCoroutine(loadLevelAfterWait("lbAlltime"));
	}

	private IEnumerator loadLevelAfterWait(string lvLevelName) {
		yield return new WaitForSeconds(0.75f);
		Application.LoadLevel(lvLevelName);
	}

	void Update () {
		// Every release restores the nudged button before checking what the pointer is over.
		if(Input.GetMouseButtonUp(0)) {
			// Put Button back
			if(gvButtonToggled != null) {
				gvButtonToggled.transform.position = gvPosButtonBeforeToggle;
				gvButtonToggled = null;
			}
			
			gvRay = Camera.main.ScreenPointToRay (Input.mousePosition);
			if(Physics.Raycast(gvRay, out gvRayHit)) {
				if(gvRayHit.transform.gameObject.name == "buttonBack") {
					gameConfig.gameRetry = false;
					gameConfig.gameOver = false;
	 				gameConfig.gameStart = true;
					fadeOut();
					StartCoroutine(loadLevelAfterWait("game"));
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
					// Nudges 0.25 right and 0.25 down, e.g. (1, 4, 0) to (1.25, 3.75, 0), until
					// the next release.
					gvPosButtonAfterToggle.x = gvPosButtonBeforeToggle.x + 0.25f;
					gvPosButtonAfterToggle.y = gvPosButtonBeforeToggle.y - 0.25f;
					gvPosButtonAfterToggle.z = gvPosButtonBeforeToggle.z;
					gvButtonToggled.transform.position = gvPosButtonAfterToggle;				}
			}
		}

		// Escape, also the Android back key, resets the shared flags and returns to the game
		// scene.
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
