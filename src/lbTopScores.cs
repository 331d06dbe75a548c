using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// Fetches the weekly or all-time board for this player's GUID when the board's scene starts and
/// hands it to UIControllerLb.presetUI. With no connection the board shows as unranked and then
/// the connection error.
/// </summary>
public class lbTopScores : MonoBehaviour {

	public bool gvIsLbWeekly;

	private string gcLbURL = "http://ads.example/lb/GetTopScores.php?appID=YOUR_APP_ID";

	private UIControllerLb gvUILb;
	private badgeManager gvBadgeManager;

	void Start() {
		gvUILb = GameObject.Find("UI").GetComponent<UIControllerLb>();
		gvBadgeManager = GameObject.Find("badgeManager").GetComponent<badgeManager>();
		StartCoroutine(fetchTopScores());
	}

	IEnumerator fetchTopScores() {
		WWW lvRequestAttempt = new WWW(gcLbURL + "&weekly=" + (gvIsLbWeekly ? 1 : 0)
			+ "&guid=" + WWW.EscapeURL(customPlayerPrefs.getString("guid")));
		yield return lvRequestAttempt;

		Dictionary<string, object> lvResponse = null;
		if (lvRequestAttempt.error == null) {
			lvResponse = Json.Deserialize(lvRequestAttempt.text) as Dictionary<string, object>;
		}
		if (lvResponse == null) {
			gvUILb.presetUI(0, null, 0, string.Empty, string.Empty, string.Empty, 0, null);
			gvUILb.showConError();
			yield break;
		}

		// The top list arrives as entries of name and score; the UI shows each column as lines.
		string lvRanks = string.Empty;
		string lvNames = string.Empty;
		string lvScores = string.Empty;
		int lvRank = 0;
		foreach (object lvEntry in (List<object>)lvResponse["top"]) {
			Dictionary<string, object> lvTopScore = (Dictionary<string, object>)lvEntry;
			string lvNewLine = lvRank > 0 ? "\n" : string.Empty;
			lvRank++;
			lvRanks += lvNewLine + lvRank;
			lvNames += lvNewLine + lvTopScore["name"];
			lvScores += lvNewLine + lvTopScore["score"];
		}

		int lvScore = System.Convert.ToInt32(lvResponse["score"]);
		gvUILb.presetUI(System.Convert.ToInt32(lvResponse["rank"]), lvResponse["name"] as string, lvScore,
			lvRanks, lvNames, lvScores, System.Convert.ToInt32(lvResponse["total"]), gvBadgeManager.getBadgeByScore(lvScore));
	}
}
