/*
 * Runs a leaderboard screen. A caller passes rank and top-score text into presetUI, which fills
 * the labels, builds the share text and calls initUI. initUI enables the component, rolls for an
 * interstitial, activates the objects in gaToActivate and starts the entrance tweens. Update then
 * handles presses and releases by raycasting and matching object names, nudging the pressed button
 * as the game screen does. Back and Escape show a rolled ad, set the intro flags and return to the
 * game scene. The arrow buttons switch between the all-time and weekly leaderboard scenes.
 */
using UnityEngine;
using System.Collections;

public class UIControllerLb : MonoBehaviour {
	
	public GameObject[] gaMoveDown;
	
	public GameObject[] gaMoveRight;
	
	public GameObject[] gaMoveLeft;
	
	public GameObject[] gaMoveUp;
	
	public GameObject[] gaFadeIn;
	
	public GameObject[] gaPunchEffectOnetime; 
	
	public GameObject[] gaPunchEffectContinuous;
	
	public AudioClip gvSoundClick;
	
	private Vector3 gvPosButtonBeforeToggle;
	
	private Vector3 gvPosButtonAfterToggle;
	
	private GameObject gvButtonToggled;

	public GameObject[] gaToActivate;
	
	private i18nManager gvI18nManager;
	
	private facebookIntegration gvfbManager;
	
	public TextMesh gvTxtConErrorMessage;
	
	public TextMesh gvTxtlbHeader;
	
	public TextMesh gvTxtRank;
	
	public TextMesh gvTxtNoScore;
	
	public TextMesh gvTxtLbTopScoresRank;

	public TextMesh gvTxtLbTopScoresName;

	public TextMesh gvTxtLbTopScoresScore;
	
	private colorConfig gvColorConfig;
	
	public SpriteRenderer gvButtonShareFb;
	
	private Ray gvRay;
	
	private RaycastHit gvRayHit = new RaycastHit();
	
	private string gcFbPictureUrl = "http://media.example/214005/images/icon_fb_round_250.png";
	
	private adaController gvAda;
		
	private int gvAdProbInterstitial;
	
	private bool gvShowInterstitial;
	
	private bool gvIsLbWeekly;
	
	public BoxCollider gvButtonShare;
	
	/// <summary>
	/// Score sentence built in presetUI and used as the name of the shared post.
	/// </summary>
	private string gvFbLinkDescr;
	
		
	/// <summary>
	/// This is where gvI18nManager is looked up, so it must run before initUI. A score of exactly 1
	/// takes part 3 of textFbShare as the ending, any other score part 2; score 12 gives part 1 +
	/// "12" + part 2.
	/// </summary>
	public void presetUI(int ivRank, string ivPlayerName, int ivScore, string ivScoresRanks, string ivScoresNames, string ivScoresScores, int ivTotalNumScores, Sprite ivBadge) {
		gvI18nManager = GameObject.Find("i18nManager").GetComponent<i18nManager>();	
		gvfbManager = GameObject.Find("facebookManager").GetComponent<facebookIntegration>();
		gvIsLbWeekly = GameObject.Find("leaderboardManager").GetComponent<lbTopScores>().gvIsLbWeekly;
		gvAda = GameObject.Find("adManager").GetComponent<adaController>();
				
		if (ivScore != 1) {
			gvFbLinkDescr = gvI18nManager.getText("textFbShare", 1) + ivScore + gvI18nManager.getText("textFbShare", 2);
		}else {
			gvFbLinkDescr = gvI18nManager.getText("textFbShare", 1) + ivScore + gvI18nManager.getText("textFbShare", 3);
		}
		
		// A null name blanks the rank line and shows the localized notice. It also disables the
		// share collider so raycasts no longer hit it, and greys the share sprite.
		if (ivPlayerName == null) {
			gvTxtRank.text = string.Empty;		
			gvTxtNoScore.text = gvI18nManager.getText("onNoGuid");
			gvButtonShare.enabled = false;
			gvButtonShareFb.color = Color.grey;
		}else {
			gvTxtNoScore.text = string.Empty;		
			// Part 1, the rank, part 2, then the total count; rank 5 of 200 gives part 1 + "5" +
			// part 2 + "200".
			gvTxtRank.text = gvI18nManager.getText(gvTxtRank.name, 1) + ivRank + gvI18nManager.getText(gvTxtRank.name, 2) + ivTotalNumScores;
			gvButtonShare.enabled = true;
		}
		
		gvTxtLbTopScoresRank.text = ivScoresRanks;
		gvTxtLbTopScoresName.text = ivScoresNames;
		gvTxtLbTopScoresScore.text = ivScoresScores;
		
		initUI();
	}
	
	
	/// <summary>
	/// Setting enabled lets Update start handling input. The header text needs gvI18nManager, which
	/// presetUI looks up.
	/// </summary>
	public void initUI() {
		enabled = true;
		
		gvAda = GameObject.Find("adManager").GetComponent<adaController>();
		gvAdProbInterstitial = gvAda.getAdProb(1);
		// Same roll as the game screen: 0 to 9 against the threshold, so a threshold of 3 loads an
		// ad 4 times in 10.
		if (Random.Range(0,10) <= gvAdProbInterstitial) {
			gvAda.loadInterstitial(1);
			gvShowInterstitial = true;
		}
	
		foreach (GameObject loGameObject in gaToActivate) {
			loGameObject.SetActive(true);
		}
		
		gvTxtlbHeader.text = gvI18nManager.getText(gvTxtlbHeader.name);
		
		effectAtBegin();
	}
	
	
	/// <summary>
	/// Clears the rank and notice lines and shows the localized error looked up by the label's
	/// object name.
	/// </summary>
	public void showConError(){				
		gvTxtRank.text = string.Empty;				
		gvTxtNoScore.text = string.Empty;			
		gvTxtConErrorMessage.text = gvI18nManager.getText(gvTxtConErrorMessage.name);
	}
	
	
	/// <summary>
	/// Same entrance tweens as the game screen, except that the up group starts at y -7 and takes
	/// 0.5 seconds.
	/// </summary>
	private void effectAtBegin() {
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
			iTween.MoveFrom(loGameObject, iTween.Hash("y", -7.0f, "time", 0.5f, "easetype", "linear"));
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
	/// Exit tweens take 0.25 seconds, well inside the 1.5 second wait in loadLevelAfterWait.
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
	
	
	IEnumerator loadLevelAfterWait(string lvLevelName)
    {
        yield return new WaitForSeconds(1.5f);
	    Application.LoadLevel(lvLevelName);
    }
	
	
	/// <summary>
	/// These supply the description, name and caption passed to postFbFeed; the name is the score
	/// sentence from presetUI.
	/// </summary>
	private string cocatenateLinkDescr() {
		return gvI18nManager.getText("textFbLinkDescr");
	}
	
	
	private string cocatenateLinkName() {
		return gvFbLinkDescr;
	}
	
	
	private string cocatenateLinkCaption() {
		return gvI18nManager.getText("textFbLinkCaption");
	}
	
	
	private void fadeOut() {
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(iTween.Hash("amount", 1.5f, "easetype", "easeInExpo"));
	}
	

	/// <summary>
	/// Same press and release scheme as the game screen: a release restores any nudged button
	/// before acting on the button under the pointer.
	/// </summary>
	void Update () {
		//Restore buttons on mouse up
		if (Input.GetMouseButtonUp(0)) {
			if (gvButtonToggled != null) {
				gvButtonToggled.transform.position = gvPosButtonBeforeToggle;
				gvButtonToggled = null;
			}
		}
		
		
		//Check buttons (MouseUp)
		if (Input.GetMouseButtonUp(0)) {
			gvRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(gvRay, out gvRayHit)) {
				if (gvRayHit.transform.gameObject.name == "buttonFb") {
					gvfbManager.postFbFeed(gcFbPictureUrl, cocatenateLinkName(), cocatenateLinkDescr(), cocatenateLinkCaption());
				}
				
				if (gvRayHit.transform.gameObject.name == "buttonBack") {
					// Shows the ad rolled in initUI, if any, then sets the intro flags so the game
					// scene's Start shows the intro.
					if (gvShowInterstitial) {
						gvAda.showInterstitial(1);
					}
					gameConfig.gameRetry = false;
					gameConfig.gameOver = false;
					gameConfig.gameStart = true;
					
					fadeOut();
					effectAtEnd();					
        			StartCoroutine(loadLevelAfterWait("game"));
				}
				
				// The left and right arrows of each pair load the same scene.
				if (gvRayHit.transform.gameObject.name == "buttonLbAlltimeRight") {					
					effectAtEnd();
        			StartCoroutine(loadLevelAfterWait("lbAlltime"));
				}
				
				if (gvRayHit.transform.gameObject.name == "buttonLbAlltimeLeft") {					
					effectAtEnd();
        			StartCoroutine(loadLevelAfterWait("lbAlltime"));
				}
				
				if (gvRayHit.transform.gameObject.name == "buttonLbWeeklyRight") {					
					effectAtEnd();
        			StartCoroutine(loadLevelAfterWait("lbWeekly"));
				}
				
				if (gvRayHit.transform.gameObject.name == "buttonLbWeeklyLeft") {					
					effectAtEnd();
        			StartCoroutine(loadLevelAfterWait("lbWeekly"));
				}
			}
		}
		
		
		//Check buttons (MouseClick)
		if (Input.GetMouseButtonDown(0)) {
			gvRay = Camera.main.ScreenPointToRay(Input.mousePosition);			
			if (Physics.Raycast(gvRay, out gvRayHit)) {
				
				// The click sound plays for any collider hit; only the listed buttons are nudged
				// 0.25 right and down.
				audio.clip = gvSoundClick;
				audio.Play();
				
				if (gvRayHit.transform.gameObject.name == "buttonLbWeeklyLeft" ||
					gvRayHit.transform.gameObject.name == "buttonLbWeeklyRight" ||
					gvRayHit.transform.gameObject.name == "buttonLbAlltimeLeft" ||
					gvRayHit.transform.gameObject.name == "buttonLbAlltimeRight" ||
					gvRayHit.transform.gameObject.name == "buttonBack" ||
					gvRayHit.transform.gameObject.name == "buttonFb") {
		
					gvButtonToggled = gvRayHit.transform.gameObject;
					
					gvPosButtonBeforeToggle = gvButtonToggled.transform.position;					
					gvPosButtonAfterToggle.x = gvPosButtonBeforeToggle.x + 0.25f;
					gvPosButtonAfterToggle.y = gvPosButtonBeforeToggle.y - 0.25f;
					gvPosButtonAfterToggle.z = gvPosButtonBeforeToggle.z;
					
					gvButtonToggled.transform.position = gvPosButtonAfterToggle;
				}
			}
		}
		
		// Escape acts like the back button from anywhere on this screen.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (gvShowInterstitial) {
				gvAda.showInterstitial(1);
			}
			gameConfig.gameRetry = false;
			gameConfig.gameOver = false;
			gameConfig.gameStart = true;
			
			fadeOut();
			effectAtEnd();					
			StartCoroutine(loadLevelAfterWait("game"));
		}
	}
}
