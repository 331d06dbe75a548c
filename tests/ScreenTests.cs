/*
 * Checks the screens around the round: each test resets with Player.NewInstall, plays a scene,
 * then asserts on the printed platform calls (system UI, ad requests, URLs, analytics, quit) and
 * on objects and texts found by name.
 */
using UnityEngine;
using Xunit;

/// <summary>The splash, the intro's buttons, the about screen and the test scene.</summary>
public class ScreenTests
{
	[Fact]
	public void SplashHidesTheNavigationAsksForTheAdsAndLoadsTheGame()
	{
		Player.NewInstall();
		// Set so the test can show that the splash puts the flags back to the start state when it
		// loads the game.
		gameConfig.gameOver = true;
		string shown = Player.Play("splash", "wait 3.9");
		Assert.Contains("setSystemUiVisibility(5894)", shown);
		Assert.Contains("sceneID=1", shown);
		Assert.Contains("sceneID=3", shown);
		// At 3.9 seconds the splash is still up; 0.2 seconds later the game scene has loaded.
		Assert.Equal("splash", Engine.loadedLevel);
		Player.Then("wait 0.2");
		Assert.Equal("game", Engine.loadedLevel);
		Assert.True(gameConfig.gameStart && !gameConfig.gameOver && !gameConfig.gameRetry);
	}

	[Fact]
	public void QuitAsksFirstAndYesQuitsAfterTheExitAnimation()
	{
		Player.NewInstall();
		Player.Play("game", "wait 2");
		Vector3 before = GameObject.Find("buttonQuit").transform.position;
		// Press and release are sent separately, so the button can be seen moved 0.25 right and
		// down while held and back in place after release.
		Input.Press(Camera.main.WorldToScreenPoint(before));
		Program.Frames(1);
		Assert.Equal(before.x + 0.25f, GameObject.Find("buttonQuit").transform.position.x, 3);
		Assert.Equal(before.y - 0.25f, GameObject.Find("buttonQuit").transform.position.y, 3);
		Input.Release(Camera.main.WorldToScreenPoint(before));
		Program.Frames(1);
		Assert.Equal(before.x, GameObject.Find("buttonQuit").transform.position.x, 3);
		Assert.Equal("Do you really want\nto quit?", Player.Text("textQuit"));
		Assert.Equal("Yes", Player.Text("textYes"));

		Player.Then("tap buttonNo");
		Assert.Null(GameObject.Find("popupQuit"));
		Player.Then("key Escape", "wait 0.5");
		Assert.NotNull(GameObject.Find("popupQuit"));
		string shown = Player.Then("tap buttonYes", "wait 0.5");
		// Yes does not quit at once: nothing containing "quit" is printed in the first half
		// second, only in the next, and Engine.quit is then set.
		Assert.DoesNotContain("quit", shown);
		Assert.Contains("quit", Player.Then("wait 0.5"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void RateOpensTheStoreWithItsEvent()
	{
		Player.NewInstall();
		string shown = Player.Play("game", "wait 2", "tap buttonRate");
		// The analytics event is printed immediately before the store URL opens.
		Assert.Contains("analytics: social:review:initialized\nopen URL: https://play.google.com/store/apps/details?id=YOUR_ANDROID_APP_ID", shown);
	}

	[Fact]
	public void AboutShowsItsTextsOpensItsLinksAndGoesBack()
	{
		Player.NewInstall();
		Player.Play("game", "wait 2", "tap buttonMore", "wait 1");
		Assert.Equal("about", Engine.loadedLevel);
		Assert.Equal("About", Player.Text("textAbout"));
		Assert.Equal("@selverix", Player.Text("textTwitter"));
		string shown = Player.Then("wait 2", "tap textMusic", "tap textDesign", "tap textTwitter", "tap buttonMore", "tap buttonRate");
		Assert.Contains("social:about:visitMusic\nopen URL: http://www.music-provider.example", shown);
		Assert.Contains("social:about:visitWeb\nopen URL: http://www.studio.example/support", shown);
		Assert.Contains("social:about:visitTwitter\nopen URL: http://www.twitter.com/example_studio", shown);
		Assert.Contains("social:about:visitMore\nopen URL: https://play.google.com/store/apps/developer?id=Example+Studio", shown);
		Assert.Contains("social:review:initialized\nopen URL: https://play.google.com/store/apps/details?id=com.example.cannons", shown);
		Player.Then("tap buttonBack", "wait 2");
		Assert.NotNull(GameObject.Find("buttonPlay"));
		Player.Play("about", "wait 1", "key Escape", "wait 2");
		Assert.Equal("game", Engine.loadedLevel);
	}

	[Fact]
	public void TheTestSceneReloadsOnAnyTap()
	{
		// Two "scene: test" lines: one for the load and one for the reload caused by the single
		// tap.
		Assert.Contains("scene: test\nscene: test", Player.Play("test", "tap"));
	}
}
