using UnityEngine;
using System.Collections;

/// <summary>
/// Runs one round: score, coins, ad decisions, and saving at game over.
/// </summary>
public class gameController : MonoBehaviour {

	badgeManager gvBadgeManager;
	public bool gvGameIsOn;	

	//UI Elements
	int gvScore;
	int gvCoins;

	public TextMesh gvTxtScore;
	public TextMesh gvTxtScoreShadow;

	public TextMesh gvTxtCoins;
	public TextMesh gvTxtCoinsShadow;

	//SFX
	public AudioClip gvSoundScoreUp;

	UIControllerGame gvUIGame;

	//check is ads be available, of so, what will be shown
	adaController gvAda;

	bool gvShowInterstitial;
	bool gvShowBanner;

	int gvAdProbBanner;
	int gvAdProbInterstitial;

	// Use this for initialization
	void Start () {
		gvGameIsOn = false;
		gvUIGame = GameObject.Find("UI").GetComponent<UIControllerGame>();

		//badges for game over
		gvBadgeManager = GameObject.Find("badgeManager").GetComponent<badgeManager>();

		//ads manager
		gvAda = GameObject.Find("adManager").GetComponent<adaController>();

		initGame();
	}

	//init the values here
	void initGame()
	{
		// vSync must be off for targetFrameRate to apply. timeScale 2 halves real wait times, so
		// WaitForSeconds(2f) lasts about 1 real second.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
		Time.timeScale = 2f; 

		gvCoins = customPlayerPrefs.getInt("coins");

		if(gvTxtCoins != null)
		{
			gvTxtCoins.text = "" + gvCoins;
		}
		if(gvTxtCoinsShadow != null)
		{
			// Reads gvTxtCoins.text, so it relies on gvTxtCoins being set too.
			gvTxtCoinsShadow.text = gvTxtCoins.text;
		}

		gvShowInterstitial = false; 
		//SHOW BANNER HERE
		//CHECK IF BANNER IS ACTIVE
		if(!adaConfig.gvBannerIsActive)
		{
			gvAdProbBanner = gvAda.getAdProb(2);
			// Range 0 to 9. With a probability of 2, values 0, 1 and 2 pass, which is 30%. 9 or
			// more always shows, and below 0 never does.
			if(Random.Range(0, 10) <= gvAdProbBanner)
			{
				gvAda.requestBanner(2);
				gvAda.showBanner(2);
				adaConfig.gvBannerIsActive = true;
			}
		}

		//LOAD INTERSTITIAL NOW SO THAT IT WILL PLAY IN GAME OVER
		gvAdProbInterstitial = gvAda.getAdProb(3);

		gvShowInterstitial = false; 

		// The interstitial is rolled and loaded at round start so it is ready by game over.
		loadInterstitial();
	}

	void loadInterstitial()
	{
		if(Random.Range(0, 10) <= gvAdProbInterstitial)
		{
			gvAda.loadInterstitial(3);
			gvShowInterstitial = true;
		}
	}

	//called by UIController
	public void toggleGameOn(bool ivGameIsOn)
	{
		gvGameIsOn = ivGameIsOn;
	}

	//called from playerController
	public void incrementScore()
	{
		// Score and coins rise together. Coins reach storage only in gameOver.
		gvScore += 1;

		gvTxtScore.text = "" + gvScore;
		gvTxtScoreShadow.text = gvTxtScore.text;

		//sfx
		audio.clip = gvSoundScoreUp;
		audio.Play();

		//Update coins
		gvCoins += 1;
		gvTxtCoins.text = "" + gvCoins;
		gvTxtCoinsShadow.text = gvTxtCoins.text;
	}

	//delay loading of next level here
	IEnumerator loadLevelAfterWait(string lvLevelName)
	{
		yield return new WaitForSeconds(2f);
		Application.LoadLevel(lvLevelName);
	}

	//called from desctructor and playerController
	public void gameOver()
	{
		// Shown only if this round's roll loaded one.
		if(gvShowInterstitial)
		{
			gvAda.showInterstitial(3);
		}

		Time.timeScale = 2f;

		//save some data
		customPlayerPrefs.setInt("lastScore", gvScore);

		// The highscore is replaced only when strictly beaten.
		if(customPlayerPrefs.getInt("highscore") < gvScore)
		{
			customPlayerPrefs.setInt("highscore", gvScore);
		}

		//save coins
		customPlayerPrefs.setInt("coins", gvCoins);

		//store medal sprite
		gameConfig.medalSprite = gvBadgeManager.getBadgeByScore(gvScore);

		gameConfig.gameOver = true;
		gameConfig.gameStart = false;
		gameConfig.gameRetry = false;

		// Reloads "game" with the gameOver flag set. Each call starts its own reload.
		StartCoroutine(loadLevelAfterWait("game"));
	}
}
