/*
 * Checks the game scene from the intro to the game-over screen through Player, by the lines it
 * prints (sounds, particles, scene loads), the PlayerPrefs it saves, the static gameConfig flags
 * and objects found by name. Each test starts with Player.NewInstall so nothing left by an earlier
 * test leaks in. StartRound adds a fixed seed, so the angles given to Player.Fire score or miss
 * the same way on every run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game scene: intro, a round, its end and the game-over screen.</summary>
public class RoundTests
{
	/// <summary>
	/// Resets the install, sets the coins and taps through the intro's Play button and the
	/// tutorial, leaving a running round.
	/// </summary>
	static string StartRound(int coins = 0)
	{
		Player.NewInstall();
		PlayerPrefs.SetInt("coins", coins);
		// Seeded before the scene loads; the 12 and 30 degree shots below rely on this seed to
		// score and to miss.
		UnityEngine.Random.source = new System.Random(1);
		return Player.Play("game", "wait 2", "tap buttonPlay", "tap", "wait 1");
	}

	[Fact]
	public void IntroTakesTheRandomSkyAndPlayStartsTheRoundAfterTheTutorial()
	{
		Player.NewInstall();
		Player.Play("game", "wait 0.5");
		Assert.Equal(gameConfig.gvColorSky.ToString(), Camera.main.backgroundColor.ToString());
		Assert.Equal(gameConfig.gvColorClouds.ToString(), Player.Find<SpriteRenderer>("cloud").color.ToString());
		Assert.NotNull(GameObject.Find("popupPlayer"));
		Assert.NotNull(GameObject.Find("buttonPlay"));

		Assert.Contains("sound: intro", Player.Then("wait 2", "tap buttonPlay"));
		Assert.Null(GameObject.Find("buttonPlay"));
		Assert.Equal("0", Player.Text("textCoins"));
		Assert.NotNull(GameObject.Find("tutorial"));
		// The tutorial is up but the round is not on yet; the next tap clears it and starts the
		// round.
		Assert.False(Player.Find<gameController>("gameController").gvGameIsOn);

		Player.Then("tap", "wait 1");
		Assert.Null(GameObject.Find("tutorial"));
		Assert.True(Player.Find<gameController>("gameController").gvGameIsOn);
	}

	[Fact]
	public void AWellTimedShotScoresMovesTheCameraAndSpawnsTheNextCannon()
	{
		StartRound();
		string heard = Player.Fire(12f);
		Assert.Contains("sound: cannonShot", heard);
		Assert.Contains("particles: explosionParticle", heard);
		Player.Then("wait 0.3");
		Assert.NotEqual(0f, GameObject.Find("playerObj").transform.rotation.eulerZ);

		// After the jump there is one point and one coin, as the round began with 0 coins; the
		// camera and a new cannon, left of centre, sit above height 20.
		heard = Player.Then("wait 3");
		Assert.Contains("sound: scoreUp", heard);
		Assert.Equal("1", Player.Text("textScore"));
		Assert.Equal("1", Player.Text("textCoins"));
		Assert.True(Camera.main.transform.position.y > 20f);
		Assert.Contains(Engine.activeObjects, o => o.name == "cannon" && o.transform.position.x < 0f && o.transform.position.y > 20f);
		Assert.Equal("game", Engine.loadedLevel);
	}

	[Fact]
	public void AMissEndsTheRoundAndTheGameOverScreenShowsWhatWasSaved()
	{
		// Seven coins beforehand show that a miss leaves the coin count unchanged.
		StartRound(7);
		Player.Fire(30f);
		string heard = Player.Then("wait 4");
		Assert.Contains("sound: bump", heard);
		// A miss reloads the game scene with gameOver set, so the checks read the game-over
		// screen; a score of 0 gives no medal.
		Assert.Contains("scene: game", heard);
		Assert.True(gameConfig.gameOver);
		Assert.Equal(0, PlayerPrefs.GetInt("lastScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("highscore"));
		Assert.Equal(7, PlayerPrefs.GetInt("coins"));
		Assert.Equal("0", Player.Text("textVanityScore"));
		Assert.Null(Player.Find<SpriteRenderer>("medal").sprite);
		Assert.NotNull(GameObject.Find("buttonReplay"));
		Assert.Null(GameObject.Find("buttonPlay"));
	}

	[Fact]
	public void GameOverSavesTheHighscoreOnlyWhenStrictlyBeatenAndPicksTheMedal()
	{
		StartRound();
		var game = Player.Find<gameController>("gameController");
		// Set after StartRound, so the five points below only tie it.
		PlayerPrefs.SetInt("highscore", 5);
		for (int i = 0; i < 5; i++) game.incrementScore();
		game.gameOver();
		Assert.Equal(5, PlayerPrefs.GetInt("lastScore"));
		Assert.Equal(5, PlayerPrefs.GetInt("coins"));
		Assert.Equal("medalCopper", gameConfig.medalSprite.name);
		// The score keeps counting from 5, so 25 more make 30, which beats the highscore and earns
		// platinum.
		for (int i = 0; i < 25; i++) game.incrementScore();
		game.gameOver();
		Assert.Equal(30, PlayerPrefs.GetInt("highscore"));
		Assert.Equal("medalPlatinum", gameConfig.medalSprite.name);
	}

	[Fact]
	public void GameOverButtonsReplayGoBackAndLeaveForTheOtherScenes()
	{
		Player.NewInstall();
		// Flags and saved values as after a finished round, so the game scene opens on the
		// game-over screen.
		gameConfig.gameStart = false;
		gameConfig.gameOver = true;
		PlayerPrefs.SetInt("lastScore", 12);
		PlayerPrefs.SetInt("highscore", 20);
		gameConfig.medalSprite = new Sprite("medalSilver");
		Player.Play("game", "wait 1");
		Assert.Equal("12", Player.Text("textVanityScore"));
		Assert.Equal("20", Player.Text("textVanityHighscore"));
		Assert.Equal("medalSilver", Player.Find<SpriteRenderer>("medal").sprite.name);

		Player.Then("tap buttonReplay", "wait 1");
		Assert.True(gameConfig.gameRetry);
		Assert.NotNull(GameObject.Find("tutorial"));
		Assert.False(Player.Find<gameController>("gameController").gvGameIsOn);
		Assert.DoesNotContain("sound: cannonShot", Player.Then("tap", "wait 1"));
		Assert.Null(GameObject.Find("tutorial"));
		Assert.True(Player.Find<gameController>("gameController").gvGameIsOn);

		// The flags are set again before each load so every pass starts on the game-over screen.
		foreach ((string button, string scene) in new[] { ("buttonAddScore", "addScore"), ("buttonLb", "lbAlltime"), ("buttonShop", "shop") })
		{
			gameConfig.gameStart = false;
			gameConfig.gameRetry = false;
			gameConfig.gameOver = true;
			Player.Play("game", "wait 1", "tap " + button, "wait 1");
			Assert.Equal(scene, Engine.loadedLevel);
		}

		gameConfig.gameStart = false;
		gameConfig.gameOver = true;
		Player.Play("game", "wait 1", "tap buttonBack", "wait 1");
		Assert.NotNull(GameObject.Find("buttonPlay"));
		gameConfig.gameStart = false;
		gameConfig.gameOver = true;
		Player.Play("game", "wait 1", "key Escape", "wait 1");
		Assert.NotNull(GameObject.Find("buttonPlay"));
	}

	[Fact]
	public void CloudsDriftAreRecycledAndRiseWithTheCamera()
	{
		Player.NewInstall();
		Player.Play("game", "wait 0.2");
		GameObject first = GameObject.Find("cloud");
		float x = first.transform.position.x;
		Player.Then("wait 0.5");
		Assert.True(first.transform.position.x < x);
		Player.Then("wait 1");
		// Assert.False uses the object's bool conversion, which the message reads as the first
		// cloud being gone.
		Assert.False(first, "the cloud that reached the left trigger is gone");
		GameObject copy = GameObject.Find("cloud(Clone)");
		Assert.Equal(gameConfig.gvColorClouds.ToString(), copy.GetComponent<SpriteRenderer>().color.ToString());

		float height = copy.transform.position.y;
		Camera.main.transform.position += new Vector3(0f, 1f, 0f);
		Player.Then("wait 0.02");
		// A camera rise of 1 unit is expected to lift the cloud by 0.05 within a 0.02 second wait.
		Assert.Equal(height + 0.05f, copy.transform.position.y, 3);
	}
}
