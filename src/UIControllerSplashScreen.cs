/*
 * Prepares the first launch: it hides the system navigation UI, initialises the ad manager, sets
 * gameConfig to the start state, then loads the game scene after a 4-second wait.
 */
using UnityEngine;
using System.Collections;

public class UIControllerSplashScreen : MonoBehaviour {

    adaController gvAda;

	// Use this for initialization
	void Start () {
        disableSystemUI.DisableNavUI();  
        gvAda = GameObject.Find("adManager").GetComponent<adaController>();

        gvAda.initObject();

        gameConfig.gameRetry = false;
        gameConfig.gameOver = false;
        gameConfig.gameStart = true;

        
		StartCoroutine(loadLevelAfterWait("game"));
	}

	IEnumerator loadLevelAfterWait(string lvLevelName)
	{
		yield return new WaitForSeconds(4f);
		Application.LoadLevel(lvLevelName);
	}
}
