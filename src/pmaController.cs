using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// Shows the studio's current message for this app on the intro screen. It is fetched from the
/// same server as the ad configuration; no message or no connection shows nothing.
/// </summary>
public class pmaController : MonoBehaviour {

	private string gcPmaURL = "http://ads.example/pma/GetMessage.php?appID=YOUR_APP_ID";

	public TextMesh gvTxtMessage;

	/// <summary>
	/// Called by UIControllerGame when the intro starts.
	/// </summary>
	public void doDisplayMessage() {
		gvTxtMessage.text = string.Empty;
		StartCoroutine(fetchMessage());
	}

	IEnumerator fetchMessage() {
		WWW lvRequestAttempt = new WWW(gcPmaURL);
		yield return lvRequestAttempt;
		if (lvRequestAttempt.error == null) {
			Dictionary<string, object> lvResponse = Json.Deserialize(lvRequestAttempt.text) as Dictionary<string, object>;
			object lvMessage = null;
			if (lvResponse != null && lvResponse.TryGetValue("message", out lvMessage) && lvMessage != null) {
				gvTxtMessage.text = lvMessage.ToString();
			}
		}
	}
}
