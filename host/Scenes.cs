// The start's scene builders: the engine's part of loading a scene. Each creates the objects the
// scripts look up or are given in their fields, with the names and tags the code uses, in an
// order that lets each Start find what it reads. Art is blank placeholder sprites.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each scene name maps to a builder that Engine.LoadScene runs. Program.Start calls this
	/// before loading, so the scene named on the command line should be one of these eight keys.
	/// The two board scenes share Leaderboard through lambdas that differ only in the weekly flag.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("splash", Splash);
		Engine.RegisterScene("game", Game);
		Engine.RegisterScene("shop", Shop);
		Engine.RegisterScene("about", About);
		Engine.RegisterScene("addScore", AddScore);
		Engine.RegisterScene("lbAlltime", () => Leaderboard(false));
		Engine.RegisterScene("lbWeekly", () => Leaderboard(true));
		Engine.RegisterScene("test", Test);
	}

	/// <summary>
	/// The position is local to the parent, or world when the parent is null. For example,
	/// Obj("dropPos", 0f, -0.85f, grace.transform) sits 0.85 below the grace zone's origin and
	/// moves with it.
	/// </summary>
	static GameObject Obj(string name, float x, float y, Transform parent = null, float z = 0f)
	{
		var gameObject = new GameObject(name);
		gameObject.transform.SetParent(parent);
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject;
	}

	/// <summary>
	/// The sprite takes the object's name unless one is given, so Picture("player", ..., sprite:
	/// "player_0") shows player_0. Width and height are used only when tap is true. Program.Look
	/// marks "[tap]" only for an enabled collider, and a tap by name aims at the collider's bounds
	/// centre.
	/// </summary>
	static GameObject Picture(string name, float x, float y, Transform parent, float width = 1f, float height = 1f, bool tap = false, string sprite = null)
	{
		GameObject gameObject = Obj(name, x, y, parent);
		gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite ?? name);
		if (tap)
		{
			BoxCollider box = gameObject.AddComponent<BoxCollider>();
			box.size = new Vector3(width, height, 1f);
		}
		return gameObject;
	}

	/// <summary>
	/// Every button is a tappable picture with a 2.5 by 1.5 collider.
	/// </summary>
	static GameObject Button(string name, float x, float y, Transform parent) => Picture(name, x, y, parent, 2.5f, 1.5f, true);

	/// <summary>
	/// This returns the TextMesh rather than its object, so callers add .gameObject when they put
	/// texts into layer arrays. A tappable text always gets the same 5 by 1.5 collider.
	/// </summary>
	static TextMesh Text(string name, float x, float y, Transform parent, bool tap = false)
	{
		GameObject gameObject = Obj(name, x, y, parent);
		if (tap) gameObject.AddComponent<BoxCollider>().size = new Vector3(5f, 1.5f, 1f);
		return gameObject.AddComponent<TextMesh>();
	}

	/// <summary>
	/// Trigger is true for the zones the scripts sense (floor, cannon, grace zone, clouds, spawn
	/// areas). It is false for the cannon base and the player's body, which collide solidly.
	/// </summary>
	static void Box(GameObject gameObject, float width, float height, bool trigger)
	{
		BoxCollider box = gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1f);
		box.isTrigger = trigger;
	}

	/// <summary>The camera, and the UI root in front of it that follows it.</summary>
	static Transform Camera(float y, out GameObject ui)
	{
		// The "MainCamera" tag is what Camera.main finds, and Program's tap and look both go
		// through Camera.main. An orthographic size of 12 shows 24 units of height.
		GameObject camera = Obj("Main Camera", 0f, y, null, -10f);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 12f;
		// The UI is a camera child at local z 5, so it follows the camera. Its name "UI" is what
		// lbAddScore and lbTopScores look up with GameObject.Find. Its AudioSource is created
		// before any UI controller is added to it.
		ui = Obj("UI", 0f, 0f, camera.transform, 5f);
		ui.AddComponent<AudioSource>();
		return camera.transform;
	}

	static void Managers(bool ads = true)
	{
		// lbTopScores finds "badgeManager" by name, so every board scene needs Managers. The medal
		// sprites go in the order copper, silver, gold, platinum.
		Obj("i18nManager", 0f, 0f).AddComponent<i18nManager>();
		if (ads) Obj("adManager", 0f, 0f).AddComponent<adaController>();
		badgeManager badges = Obj("badgeManager", 0f, 0f).AddComponent<badgeManager>();
		badges.gaBadges = new[] { new Sprite("medalCopper"), new Sprite("medalSilver"), new Sprite("medalGold"), new Sprite("medalPlatinum") };
	}

	static void Splash()
	{
		// This builder adds the ad manager directly instead of calling Managers, so the splash has
		// no i18n or badge manager. The splash controller is added last, after the logo exists.
		Camera(0f, out GameObject ui);
		Obj("adManager", 0f, 0f).AddComponent<adaController>();
		Picture("splashLogo", 0f, 0f, ui.transform);
		ui.AddComponent<UIControllerSplashScreen>();
	}

	static void Test()
	{
		Camera(0f, out GameObject ui);
		ui.AddComponent<UIControllerGameOver>();
	}

	/// <summary>Four characters: one owned and free, two priced in coins, one sold through the store.</summary>
	static shopController ShopManager()
	{
		// The tag is set before any script starts. The eight arrays are parallel, so index i
		// describes one character and every array must keep four entries. Pirate costs 3 coins and
		// Ninja 50. Robot has 0 coins but gaIsIAP set, and the first and last flags mark
		// Cannonball and Robot as the ends of the list.
		GameObject manager = Obj("shopManager", 0f, 0f);
		manager.tag = "shopManager";
		shopController shop = manager.AddComponent<shopController>();
		shop.gaCharactersName = new[] { "Cannonball", "Pirate", "Ninja", "Robot" };
		shop.gaSprites = new[] { new Sprite("character_default"), new Sprite("character_pirate"), new Sprite("character_ninja"), new Sprite("character_robot") };
		shop.gaSpriteSheetFolders = new[] { "characters/default", "characters/pirate", "characters/ninja", "characters/robot" };
		shop.gaCoins = new[] { 0, 3, 50, 0 };
		shop.gaBought = new[] { true, false, false, false };
		shop.gaIsIAP = new[] { false, false, false, true };
		shop.gaIsItemFirst = new[] { true, false, false, false };
		shop.gaIsItemLast = new[] { false, false, false, true };
		return shop;
	}

	static void Game()
	{
		Managers();
		// The gameController object gets its AudioSource before the controller, whose score-up
		// clip is set right after.
		GameObject controller = Obj("gameController", 0f, 0f);
		controller.AddComponent<AudioSource>();
		gameController game = controller.AddComponent<gameController>();
		game.gvSoundScoreUp = new AudioClip("scoreUp");
		Obj("explosionParticle", 0f, 0f).AddComponent<ParticleSystem>();
		ShopManager();
		// The floor is a 60-wide trigger at y -4, below the start cannon.
		Box(Obj("floor", 0f, -4f), 60f, 1f, true);

		// The cannons: a trigger that turns, its grace zone with the drop position, and a solid
		// base beside it that the player rests on.
		GameObject Cannon(string name, float x, float y, bool turnRight)
		{
			// The barrel is the tagged "cannon" object with a 2 by 2 trigger. Its 3 by 3 grace
			// child is larger, and dropPos lies 0.85 below the grace centre. The solid base is a
			// sibling of the barrel, so it stays put when the barrel is changed.
			GameObject root = Obj(name, x, y);
			GameObject barrel = Picture("cannon", 0f, 0f, root.transform);
			barrel.tag = "cannon";
			Box(barrel, 2f, 2f, true);
			barrel.AddComponent<AudioSource>();
			GameObject grace = Obj("graceZone", 0f, 0f, barrel.transform);
			Box(grace, 3f, 3f, true);
			grace.AddComponent<graceZoneController>().gvDropPos = Obj("dropPos", 0f, -0.85f, grace.transform).transform;
			cannonController cannon = barrel.AddComponent<cannonController>();
			cannon.gvTurnRight = turnRight;
			cannon.gvGraceCollider = grace;
			cannon.gvSoundCannonShot = new AudioClip("cannonShot");
			Box(Obj("cannonBase", 0f, -1.1f, root.transform), 2f, 0.2f, false);
			return root;
		}
		// All three cannons are built at the origin. Only cannonStart stays active. The left and
		// right ones are deactivated and handed to the spawner below.
		Cannon("cannonStart", 0f, 0f, true);
		GameObject cannonLeft = Cannon("cannonLeft", 0f, 0f, true), cannonRight = Cannon("cannonRight", 0f, 0f, false);
		cannonLeft.SetActive(false);
		cannonRight.SetActive(false);

		// The body box is 0.8 high at y -0.6, so its bottom is at -1.0. The start cannon's base is
		// 0.2 high at -1.1, so its top is also -1.0, and the player starts resting on it.
		GameObject playerObj = Obj("playerObj", 0f, -0.6f);
		playerObj.AddComponent<Rigidbody>().mass = 1.25f;
		Box(playerObj, 0.8f, 0.8f, false);
		playerObj.AddComponent<AudioSource>();
		// The sprite and Animator live on a child, and playerController reaches the sprite through
		// gvPlayerSprite.
		GameObject player = Picture("player", 0f, 0f, playerObj.transform, sprite: "player_0");
		player.AddComponent<Animator>();
		player.AddComponent<reskinAnimationController>();
		playerController playerControl = playerObj.AddComponent<playerController>();
		playerControl.gvPlayerSprite = player.GetComponent<SpriteRenderer>();
		playerControl.gvSoundBump = new AudioClip("bump");
		playerControl.gaSoundScreams = new[] { new AudioClip("scream1"), new AudioClip("scream2") };

		// Clouds drift behind the game; the spawn triggers recycle them.
		GameObject Cloud(string name, float x, float y)
		{
			GameObject cloud = Picture(name, x, y, null, sprite: "cloud");
			// Picture places the object at z 0, so the position is set again to put clouds at z 2,
			// behind the play plane.
			cloud.transform.localPosition = new Vector3(x, y, 2f);
			cloud.tag = "cloud";
			Box(cloud, 2f, 1f, true);
			cloud.AddComponent<cloudController>();
			return cloud;
		}
		// These two inactive clouds are passed as gaClouds to both cloud spawners. The three
		// visible clouds are created after the camera.
		GameObject[] cloudPrefabs = { Cloud("cloud", 0f, 0f), Cloud("cloud", 0f, 0f) };
		foreach (GameObject prefab in cloudPrefabs) prefab.SetActive(false);

		// The camera sits at y 6, z -10, so its children's local positions shift. For example, the
		// spawn areas at local y 11 end up at world y 17.
		Transform camera = Camera(6f, out GameObject ui);
		Cloud("cloud", -9f, 3f);
		Cloud("cloud", 3f, 12f);
		Cloud("cloud", 6f, -2f);
		spawnController spawner = camera.gameObject.AddComponent<spawnController>();
		spawner.gvSpawnAreaLeft = Picture("spawnAreaLeft", -3.5f, 11f, camera, sprite: "area").transform;
		spawner.gvSpawnAreaRight = Picture("spawnAreaRight", 3.5f, 11f, camera, sprite: "area").transform;
		foreach (Transform area in new[] { spawner.gvSpawnAreaLeft, spawner.gvSpawnAreaRight })
		{
			// A local z of 10 under a camera at z -10 puts the areas at world z 0, the cannons'
			// plane. Their renderers are disabled, so Look does not list them.
			area.localPosition += new Vector3(0f, 0f, 10f);
			area.localScale = new Vector3(3f, 2f, 1f);
			area.GetComponent<SpriteRenderer>().enabled = false;
		}
		spawner.gvCannonLeft = cannonLeft;
		spawner.gvCannonRight = cannonRight;
		spawner.gvPlayer = playerObj;
		// At local y -14 and z 10, the destructor sits at world y -8, z 0, and it follows the
		// camera.
		GameObject destructor = Obj("destructor", 0f, -14f, camera, 10f);
		Box(destructor, 60f, 2f, true);
		destructor.AddComponent<desctructor>();
		// A local z of 12 puts the cloud spawners at world z 2, the same depth as the clouds.
		cloudSpawnController left = Obj("cloudSpawnLeft", -11f, 0f, camera, 12f).AddComponent<cloudSpawnController>();
		Box(left.gameObject, 1f, 40f, true);
		left.gvIsHorizontalSpawn = true;
		left.gaClouds = cloudPrefabs;
		// The bottom spawner sits at world y -10. Its cloudSpawnArea sits 30 above it at world y
		// 36 and is 12 wide.
		cloudSpawnController below = Obj("cloudSpawnBottom", 0f, -16f, camera, 12f).AddComponent<cloudSpawnController>();
		Box(below.gameObject, 60f, 1f, true);
		below.gaClouds = cloudPrefabs;
		below.gvCloudSpawnAreaX = Obj("cloudSpawnArea", 0f, 30f, camera, 12f).transform;
		Box(below.gvCloudSpawnAreaX.gameObject, 12f, 1f, true);

		// The UI: intro, play, game-over and tutorial layers, the quit popup and the popping player.
		Transform root = ui.transform;
		UIControllerGame uiGame = ui.AddComponent<UIControllerGame>();
		uiGame.gvSoundClick = new AudioClip("click");
		uiGame.gvSoundIntro = new AudioClip("intro");
		// After the UI, whose Start picks the round's sky colour that the camera's Start reads.
		camera.gameObject.AddComponent<cameraController>();
		// The message text is handed to pmaController and also appears in the intro layer and the
		// fade-in list.
		TextMesh message = Text("textMessage", 0f, 4f, root);
		GameObject pma = Obj("pmaManager", 0f, 0f);
		pma.AddComponent<pmaController>().gvTxtMessage = message;
		GameObject logo = Picture("logo", 0f, 8f, root);
		GameObject play = Button("buttonPlay", 0f, 0f, root);
		GameObject introLb = Button("buttonLb", -3.5f, -3f, root), introShop = Button("buttonShop", 0f, -3f, root), more = Button("buttonMore", 3.5f, -3f, root);
		GameObject rate = Button("buttonRate", -3.5f, -6f, root), quit = Button("buttonQuit", 3.5f, -6f, root);
		// Every intro element, including the message, is one layer array for UIControllerGame.
		uiGame.gaLayerGameIntro = new[] { logo, play, introLb, introShop, more, rate, quit, message.gameObject };

		game.gvTxtScore = Text("textScore", 0f, 9f, root);
		// Each shadow is offset by 0.1 right and 0.1 down from its text.
		game.gvTxtScoreShadow = Text("textScoreShadow", 0.1f, 8.9f, root);
		game.gvTxtCoins = Text("textCoins", 4.5f, 10.5f, root);
		game.gvTxtCoinsShadow = Text("textCoinsShadow", 4.6f, 10.4f, root);
		uiGame.gaLayerGame = new[] { game.gvTxtScore.gameObject, game.gvTxtScoreShadow.gameObject, game.gvTxtCoins.gameObject,
			game.gvTxtCoinsShadow.gameObject, Picture("coinIcon", 3.5f, 10.5f, root) };

		uiGame.gvTxtVanityScore = Text("textVanityScore", -2f, 4f, root);
		uiGame.gvTxtVanityHighscore = Text("textVanityHighscore", 2f, 4f, root);
		uiGame.gvMedal = Picture("medal", 0f, 7f, root).GetComponent<SpriteRenderer>();
		GameObject replay = Button("buttonReplay", 0f, 0f, root), back = Button("buttonBack", -3.5f, -3f, root), addScore = Button("buttonAddScore", 3.5f, -3f, root);
		// The names buttonLb and buttonShop are reused from the intro layer. GameObject.Find
		// returns only active objects, so a tap by name depends on which layer is showing.
		GameObject overLb = Button("buttonLb", -3.5f, -6f, root), overShop = Button("buttonShop", 3.5f, -6f, root);
		uiGame.gaLayerGameOver = new[] { uiGame.gvTxtVanityScore.gameObject, uiGame.gvTxtVanityHighscore.gameObject, uiGame.gvMedal.gameObject,
			replay, back, addScore, overLb, overShop };
		uiGame.gaLayerTutorial = new[] { Picture("tutorial", 0f, 2f, root) };

		uiGame.gvPopup = Picture("popupQuit", 0f, 0f, root);
		// A z of -1 puts the popup in front of the other UI at z 0. Its text and the Yes and No
		// texts are children, so they show and hide with it.
		uiGame.gvPopup.transform.localPosition = new Vector3(0f, 0f, -1f);
		uiGame.gvTxtQuit = Text("textQuit", 0f, 2f, uiGame.gvPopup.transform);
		GameObject yes = Button("buttonYes", -2f, -1f, uiGame.gvPopup.transform), no = Button("buttonNo", 2f, -1f, uiGame.gvPopup.transform);
		uiGame.gvTxtYes = Text("textYes", 0f, 0f, yes.transform);
		uiGame.gvTxtNo = Text("textNo", 0f, 0f, no.transform);
		uiGame.gvPopupPlayer = Picture("popupPlayer", 0f, -8.5f, root, sprite: "player_0");
		// Each button appears in exactly one move list, and the logo and medal move down.
		uiGame.gaMoveDown = new[] { logo, uiGame.gvMedal.gameObject };
		uiGame.gaMoveRight = new[] { introLb, rate, back, overLb };
		uiGame.gaMoveLeft = new[] { more, quit, addScore, overShop };
		uiGame.gaMoveUp = new[] { introShop };
		uiGame.gaFadeIn = new[] { message.gameObject };
		// The replay button gets a one-time punch, and play gets a continuous one.
		uiGame.gaPunchEffectOnetime = new[] { replay };
		uiGame.gaPunchEffectContinuous = new[] { play };
		// Only the popup, the popping player and the tutorial start inactive. The intro, game and
		// game-over layers are all left active here.
		foreach (GameObject layer in new[] { uiGame.gvPopup, uiGame.gvPopupPlayer, uiGame.gaLayerTutorial[0] }) layer.SetActive(false);
	}

	/// <summary>The scenes other than the game share these UI effect arrays.</summary>
	static void Effects(dynamic controller, GameObject[] down, GameObject[] right, GameObject[] left)
	{
		// Because the parameter is dynamic, any controller with these fields works. A controller
		// that lacks one throws a binder exception at run time rather than failing to compile.
		controller.gaMoveDown = down;
		controller.gaMoveRight = right;
		controller.gaMoveLeft = left;
		controller.gaMoveUp = new GameObject[0];
		controller.gaFadeIn = new GameObject[0];
	}

	static void Shop()
	{
		// The shop scene has no ad manager, and its coin texts belong to shopController rather
		// than a gameController.
		Managers(false);
		shopController shop = ShopManager();
		Camera(0f, out GameObject ui);
		Transform root = ui.transform;
		shop.gvTxtCoins = Text("textCoins", 4.5f, 10.5f, root);
		shop.gvTxtCoinsShadow = Text("textCoinsShadow", 4.6f, 10.4f, root);
		UIControllerShop uiShop = ui.AddComponent<UIControllerShop>();
		uiShop.gvSoundClick = new AudioClip("click");
		uiShop.gvSpritePlayer = Picture("playerPreview", 0f, 3f, root).GetComponent<SpriteRenderer>();
		uiShop.gvTxtCharacterName = Text("textCharacterName", 0f, 6f, root);
		uiShop.gvTxtCostCoins = Text("textCostCoins", 0.5f, 0f, root);
		uiShop.gvCoinEmblem = Picture("coinEmblem", -0.8f, 0f, root).GetComponent<SpriteRenderer>();
		GameObject left = Button("buttonShopLeft", -4f, 3f, root), right = Button("buttonShopRight", 4f, 3f, root);
		GameObject purchase = Button("buttonPurchase", 0f, -3f, root), back = Button("buttonBack", 0f, -7f, root);
		uiShop.gvButtonLeft = left.GetComponent<SpriteRenderer>();
		uiShop.gvButtonRight = right.GetComponent<SpriteRenderer>();
		uiShop.gvButtonOk = purchase.GetComponent<SpriteRenderer>();
		// The purchase button's collider is handed over separately from its renderer.
		uiShop.gvColliderButtonOk = purchase.GetComponent<BoxCollider>();
		// Here the name text moves down, the left and back buttons move right, and the right and
		// purchase buttons move left.
		Effects(uiShop, new[] { uiShop.gvTxtCharacterName.gameObject }, new[] { left, back }, new[] { right, purchase });
		uiShop.gaPunchEffectOnetime = new[] { purchase };
		uiShop.gaPunchEffectContinuous = new GameObject[0];
	}

	static void About()
	{
		Managers(false);
		Camera(0f, out GameObject ui);
		Transform root = ui.transform;
		UIControllerAbout about = ui.AddComponent<UIControllerAbout>();
		about.gvSoundClick = new AudioClip("click");
		about.gvTxtAbout = Text("textAbout", 0f, 8f, root);
		// The design, music and twitter texts are tappable with 5 by 1.5 colliders, and the about
		// heading is not.
		about.gvTxtDesign = Text("textDesign", 0f, 4f, root, true);
		about.gvTxtMusic = Text("textMusic", 0f, 1f, root, true);
		about.gvTxtTwitter = Text("textTwitter", 0f, -2f, root, true);
		GameObject more = Button("buttonMore", -3.5f, -6f, root), rate = Button("buttonRate", 0f, -6f, root), back = Button("buttonBack", 3.5f, -6f, root);
		Effects(about, new[] { about.gvTxtAbout.gameObject }, new[] { more, back }, new[] { rate });
		about.gaPunchEffectOnetime = new[] { rate };
		about.gaPunchEffectContinuous = new GameObject[0];
	}

	static void AddScore()
	{
		Managers();
		// This gameController has no AudioSource and none of its fields set.
		Obj("gameController", 0f, 0f).AddComponent<gameController>();
		Camera(0f, out GameObject ui);
		Transform root = ui.transform;
		UIControllerAddScore add = ui.AddComponent<UIControllerAddScore>();
		add.gvSoundClick = new AudioClip("click");
		add.gvTxtAddScore = Text("textAddScore", 0f, 6f, root);
		add.gvTxtConErrorMessage = Text("textConErrorMessage", 0f, 2f, root);
		Effects(add, new[] { add.gvTxtAddScore.gameObject }, new[] { Button("buttonBack", 0f, -7f, root) }, new GameObject[0]);
		// The add-score controller also needs gaFadeOutOnly, set to empty here.
		add.gaFadeOutOnly = new GameObject[0];
		// lbAddScore is added last, so the "UI" object and its controller exist when its Start
		// looks them up.
		Obj("leaderboardManager", 0f, 0f).AddComponent<lbAddScore>();
	}

	static void Leaderboard(bool weekly)
	{
		Managers();
		Obj("facebookManager", 0f, 0f).AddComponent<facebookIntegration>();
		Camera(0f, out GameObject ui);
		Transform root = ui.transform;
		UIControllerLb board = ui.AddComponent<UIControllerLb>();
		// The board controller starts disabled, after which lbTopScores fills it through presetUI.
		board.enabled = false;
		board.gvSoundClick = new AudioClip("click");
		board.gvTxtlbHeader = Text(weekly ? "textLbWeekly" : "textLbAlltime", 0f, 9f, root);
		board.gvTxtConErrorMessage = Text("textConErrorMessage", 0f, 7f, root);
		board.gvTxtRank = Text("textRank", 0f, 7f, root);
		board.gvTxtNoScore = Text("textNoScore", 0f, 6f, root);
		board.gvTxtLbTopScoresRank = Text("textLbTopScoresRank", -4f, 3f, root);
		board.gvTxtLbTopScoresName = Text("textLbTopScoresName", 0f, 3f, root);
		board.gvTxtLbTopScoresScore = Text("textLbTopScoresScore", 4f, 3f, root);
		GameObject fb = Button("buttonFb", 0f, -4f, root), back = Button("buttonBack", 0f, -7f, root);
		board.gvButtonShareFb = fb.GetComponent<SpriteRenderer>();
		board.gvButtonShare = fb.GetComponent<BoxCollider>();
		// The side buttons lead to the other board. In the weekly scene they are named
		// buttonLbAlltimeLeft and buttonLbAlltimeRight.
		string other = weekly ? "buttonLbAlltime" : "buttonLbWeekly";
		GameObject previous = Button(other + "Left", -5f, 9f, root), next = Button(other + "Right", 5f, 9f, root);
		board.gaToActivate = new[] { board.gvTxtLbTopScoresRank.gameObject, board.gvTxtLbTopScoresName.gameObject, board.gvTxtLbTopScoresScore.gameObject };
		// The three top-score columns start inactive and are listed in gaToActivate.
		foreach (GameObject list in board.gaToActivate) list.SetActive(false);
		Effects(board, new[] { board.gvTxtlbHeader.gameObject }, new[] { previous, back }, new[] { next, fb });
		board.gaPunchEffectOnetime = new GameObject[0];
		board.gaPunchEffectContinuous = new GameObject[0];
		// The weekly flag becomes weekly=1 or weekly=0 in lbTopScores' request.
		Obj("leaderboardManager", 0f, 0f).AddComponent<lbTopScores>().gvIsLbWeekly = weekly;
	}
}
