/*
 * Runs the scenes that talk to the studio's server against StudioServer, which Player.Server
 * starts on a free port and sets as HttpClient's default proxy, configured with ad settings for
 * scenes 1 to 3 and an optional message. Each test also checks the game with no server answering,
 * after Stop or after NewInstall, which points the proxy at port 9 of 127.0.0.1. Ranks and counts
 * come from the server keeping each guid's best score.
 */
using UnityEngine;
using Xunit;

/// <summary>The jobs that talk to the studio's server: ads, the message, scores, boards, sharing.</summary>
public class ServerTests
{
	[Fact]
	public void EachSceneUsesTheAdNetworkTheServerConfiguredAndNoneWhenItIsDown()
	{
		Player.NewInstall();
		StudioServer server = Player.Server();
		// By 4.1 seconds the splash has set up the networks the server chose for its scenes;
		// quitting then shows the cached Chartboost interstitial.
		string shown = Player.Play("splash", "wait 4.1");
		Assert.Contains("Chartboost: initialised", shown);
		Assert.Contains("RevMob: session started", shown);
		Assert.Contains("RevMob: banner 885x126 loaded at BOTTOM x 94 y 0\nRevMob: banner shown", shown);
		Assert.Contains("AdMob: interstitial YOUR_ADMOB_ANDROID_INTERSTITIAL_AD_UNIT_ID loaded", shown);
		Assert.Contains("Chartboost: interstitial default cached", shown);
		Assert.Contains("Chartboost: interstitial default shown", Player.Then("wait 2", "tap buttonQuit"));
		shown = Player.Then("tap buttonNo", "tap buttonPlay", "tap", "wait 1");
		// The AdMob interstitial is looked for across the wait, the shot and the four seconds
		// after, so its exact moment does not matter.
		Assert.Contains("AdMob: interstitial YOUR_ADMOB_ANDROID_INTERSTITIAL_AD_UNIT_ID shown", Player.Then("wait 0.1") + Player.Fire(40f) + Player.Then("wait 4"));
		server.Stop();

		// With the server stopped and the proxy reset, no network is set up, yet the quit button
		// still asks first.
		Player.NewInstall();
		shown = Player.Play("splash", "wait 4.1", "wait 2", "tap buttonQuit");
		Assert.DoesNotContain("Chartboost", shown);
		Assert.DoesNotContain("RevMob", shown);
		Assert.Equal("Do you really want\nto quit?", Player.Text("textQuit"));
	}

	[Fact]
	public void TheIntroShowsTheServersMessageAndNothingWithoutOne()
	{
		Player.NewInstall();
		StudioServer server = Player.Server("New characters!");
		Player.Play("game", "wait 0.5");
		Assert.Equal("New characters!", Player.Text("textMessage"));
		server.Stop();
		// A null message and no server both leave the text empty; Server repoints the proxy
		// itself, so no NewInstall is needed before it.
		server = Player.Server(null);
		Player.Play("game", "wait 0.5");
		Assert.Equal("", Player.Text("textMessage"));
		server.Stop();
		Player.NewInstall();
		Player.Play("game", "wait 0.5");
		Assert.Equal("", Player.Text("textMessage"));
	}

	[Fact]
	public void AddScoreSendsTheHighscoreWithTheTypedNameThenShowsTheBoard()
	{
		Player.NewInstall();
		StudioServer server = Player.Server();
		PlayerPrefs.SetInt("highscore", 12);
		gameConfig.gameStart = false;
		gameConfig.gameOver = true;
		// Add Score opens the keyboard; typing a name submits the saved highscore of 12 and moves
		// to the all-time board.
		string shown = Player.Play("game", "wait 1", "tap buttonAddScore", "wait 1");
		Assert.Equal("addScore", Engine.loadedLevel);
		Assert.Contains("keyboard: open", shown);
		Assert.Equal("Add Score", Player.Text("textAddScore"));
		Player.Then("type Ann", "wait 1");
		Assert.Equal("lbAlltime", Engine.loadedLevel);
		Assert.Equal("You are ranked 1 of 1", Player.Text("textRank"));
		Assert.Equal("Ann", Player.Text("textLbTopScoresName"));
		Assert.Equal("12", Player.Text("textLbTopScoresScore"));
		string guid = PlayerPrefs.GetString("guid");
		// A second submit under another name keeps the guid, so the server still holds one player,
		// ranked 1 of 1.
		Player.Play("addScore", "wait 0.1", "type Bob", "wait 1");
		Assert.Equal(guid, PlayerPrefs.GetString("guid"));
		Assert.Equal("You are ranked 1 of 1", Player.Text("textRank"));
		server.Stop();

		// With the server down the scene stays on addScore and shows the connection error.
		Player.Play("addScore", "wait 0.1", "type Ann", "wait 1");
		Assert.Equal("addScore", Engine.loadedLevel);
		Assert.Equal("No Connection.", Player.Text("textConErrorMessage"));
		Player.Then("tap buttonBack", "wait 1");
		Assert.NotNull(GameObject.Find("buttonPlay"));
		Player.Play("addScore", "key Escape", "wait 1");
		Assert.NotNull(GameObject.Find("buttonPlay"));
	}

	/// <summary>
	/// Clearing the guid makes each call submit as a new player; the guid left in prefs is the last
	/// one's.
	/// </summary>
	static void Send(string name, int score)
	{
		PlayerPrefs.SetString("guid", "");
		PlayerPrefs.SetInt("highscore", score);
		Player.Play("addScore", "wait 0.1", "type " + name, "wait 1");
	}

	[Fact]
	public void BoardsRankThePlayerAmongTheBestScoresAndSwitch()
	{
		Player.NewInstall();
		StudioServer server = Player.Server();
		Send("Cid", 3);
		Send("Ann", 30);
		Send("Bob", 8);
		Player.Play("lbWeekly", "wait 2");
		Assert.Equal("Weekly scores", Player.Text("textLbWeekly"));
		Assert.Equal("1\n2\n3", Player.Text("textLbTopScoresRank"));
		Assert.Equal("Ann\nBob\nCid", Player.Text("textLbTopScoresName"));
		Assert.Equal("30\n8\n3", Player.Text("textLbTopScoresScore"));
		// Bob, sent last, is the player in prefs: second, behind Ann's 30.
		Assert.Equal("You are ranked 2 of 3", Player.Text("textRank"));
		Player.Then("tap buttonLbAlltimeRight", "wait 2");
		Assert.Equal("lbAlltime", Engine.loadedLevel);
		Assert.Equal("Alltime scores", Player.Text("textLbAlltime"));

		// With no guid there is no rank, and the Facebook button is grey and posts nothing.
		PlayerPrefs.SetString("guid", "");
		Player.Play("lbAlltime", "wait 2");
		Assert.Equal("No rank yet", Player.Text("textNoScore"));
		Assert.Equal("", Player.Text("textRank"));
		Assert.Equal(Color.grey.ToString(), Player.Find<SpriteRenderer>("buttonFb").color.ToString());
		Assert.DoesNotContain("Facebook", Player.Then("tap buttonFb"));
		server.Stop();

		Player.Play("lbAlltime", "wait 1");
		Assert.Equal("No Connection.", Player.Text("textConErrorMessage"));
		Player.Then("tap buttonBack", "wait 2");
		Assert.NotNull(GameObject.Find("buttonPlay"));
		Player.Play("lbWeekly", "wait 1", "key Escape", "wait 2");
		Assert.NotNull(GameObject.Find("buttonPlay"));
	}

	[Fact]
	public void ShareInitialisesFacebookOnceAndPostsTheScore()
	{
		Player.NewInstall();
		StudioServer server = Player.Server();
		Send("Ann", 1);
		string shown = Player.Play("lbAlltime", "wait 2", "tap buttonFb", "tap buttonFb");
		// Two taps give one initialisation; the post says cannon for a score of 1 and cannons for
		// 7.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(shown, "Facebook: initialised"));
		Assert.Contains("Facebook: feed post \"I jumped 1 cannon.\" / \"Swing Cannon\" / \"Get it now for iOS & Android\" / http://media.example/214005/images/icon_fb_round_250.png", shown);
		Send("Ann", 7);
		Assert.Contains("\"I jumped 7 cannons.\"", Player.Play("lbAlltime", "wait 2", "tap buttonFb"));
		server.Stop();
	}
}
