using UnityEngine;
using System.Collections;

/// <summary>
/// The addScore scene's score submission: asks the player's name with the phone keyboard, then
/// sends the stored highscore with the player's GUID and name. On success it leaves for the
/// all-time board; with no connection it shows the error.
/// </summary>
public class lbAddScore : MonoBehaviour {

	private string gcAddScoreURL = "http://ads.example/lb/AddScore.php?appID=YOUR_APP_ID";

	private UIControllerAddScore gvUIAddScore;
	private TouchScreenKeyboard gvKeyboard;

	void Start() {
		gvUIAddScore = GameObject.Find("UI").GetComponent<UIControllerAddScore>();
		gvKeyboard = TouchScreenKeyboard.Open(customPlayerPrefs.getString("playerName"));
	}

	void Update() {
		if (gvKeyboard != null && gvKeyboard.done) {
			customPlayerPrefs.setString("playerName", gvKeyboard.text);
			StartCoroutine(sendScore(gvKeyboard.text));
			gvKeyboard = null;
		}
	}

	/// <summary>
	/// The GUID is made once and kept in the prefs, so the server keeps one entry per player.
	/// </summary>
	string getGuid() {
		if (customPlayerPrefs.getString("guid") == string.Empty) {
			customPlayerPrefs.setString("guid", System.Guid.NewGuid().ToString());
		}
		return customPlayerPrefs.getString("guid");
	}

	IEnumerator sendScore(string ivPlayerName) {
		WWW lvRequestAttempt = new WWW(gcAddScoreURL + "&guid=" + WWW.EscapeURL(getGuid())
			+ "&name=" + WWW.EscapeURL(ivPlayerName) + "&score=" + customPlayerPrefs.getInt("highscore"));
		yield return lvRequestAttempt;
		if (lvRequestAttempt.error == null) {
			gvUIAddScore.jumpToLb();
		} else {
			gvUIAddScore.showConError();
		}
	}
}
