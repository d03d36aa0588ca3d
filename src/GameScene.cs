/*
 * Load creates the whole scene in one pass: the sound objects, the UI panels, the player and
 * cameras, the enemies, the map pieces, the other controllers, and GameController last. Each
 * AddComponent on an active object runs Awake at once, so a script's static instance is set as
 * soon as it is added. Fields assigned after the AddComponent line are still unset during that
 * Awake and are only ready by Start, on the first Engine.Run frame. Hidden, Sounds and Clips are
 * helpers that hide objects, add AudioSources with blank clips, and add named animation states.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Builds the scene the scripts expect, as the engine loads it: every object with its components,
/// AudioSources and blank clips in the counts and order the scripts index, and the public fields
/// wired. Panels that start hidden are built, then hidden.
/// </summary>
public static class GameScene {
	public static void Load () {
		BackgoundSoundControler background = new GameObject ("SoundBackground").AddComponent<BackgoundSoundControler> ();
		background.EffectUrl = Sounds (background.gameObject, 5, "Bird", "Stream", "Music", "Cave", "Snow");
		SoundEnemyController enemySound = new GameObject ("SoundEnemy").AddComponent<SoundEnemyController> ();
		enemySound.EffectUrl = Sounds (enemySound.gameObject, 2, "Enemy", "Evict", "Flapping", "Pursuit", "EnemyStart");
		SoundObstructController obstructSound = new GameObject ("SoundObstruct").AddComponent<SoundObstructController> ();
		obstructSound.EffectUrl = Sounds (obstructSound.gameObject, 1, "CarlivorousPlant", "TreeJump", "Tream", "EnemyJump", "Monkey", "Animal", "Snake");
		SoundGameController gameSound = new GameObject ("SoundGame").AddComponent<SoundGameController> ();
		gameSound.EffectUrl = Sounds (gameSound.gameObject, 2, "Coin1", "Coin2", "Coin3", "Coin4", "Coin5", "Item");
		GameObject playerSound = new GameObject ("SoundPlayer");
		// The AudioSource goes first because SoundPlayerControler's Start takes the first source
		// on its object.
		playerSound.AddComponent<AudioSource> ();
		playerSound.AddComponent<SoundPlayerControler> ();
		new GameObject ("SoundController").AddComponent<SoundControler> ();

		UIManager ui = new GameObject ("UIManager").AddComponent<UIManager> ();
		ui._PanelStart = new GameObject ("PanelStart");
		ui._PanelMain = new GameObject ("PanelMain");
		PanelMainController main = ui._PanelMain.AddComponent<PanelMainController> ();
		// Three separate Text components share one object, so Show lists three "PanelMain" texts
		// in the order score, coin, distance.
		main._lbScore = ui._PanelMain.AddComponent<Text> ();
		main._lbCoin = ui._PanelMain.AddComponent<Text> ();
		main._lbDistanceNoti = ui._PanelMain.AddComponent<Text> ();
		// Four icons, matching Data._ChoosePowerUp, which LoadPowerIcon indexes by icon position.
		main._PowerIcons = new GameObject[4];
		for (int i = 0; i < 4; i++)
			main._PowerIcons [i] = new GameObject ("PowerIcon" + i);
		Hidden (main._PowerIcons);
		ui._PanelSaveMe = new GameObject ("PanelSaveMe");
		// The controller is added while the panel is still active, so its Awake sets instance
		// before the panel is hidden below.
		ui._PanelSaveMe.AddComponent<PanelSaveMeController> ()._lbGemNum = ui._PanelSaveMe.AddComponent<Text> ();
		ui._PanelBuyCoin = new GameObject ("PanelBuyCoin");
		ui._PanelOverGame = new GameObject ("PanelOverGame");
		ui._PanelMenu = new GameObject ("PanelMenu");
		GameObject panelItem = new GameObject ("PanelItem");
		panelItem.AddComponent<Animator> ();
		PanelItemScipts items = panelItem.AddComponent<PanelItemScipts> ();
		items._lbGem = panelItem.AddComponent<Text> ();
		// The item buttons stay active, so ItemSort lays out all three.
		items._Items = new GameObject[] { new GameObject ("Item0"), new GameObject ("Item1"), new GameObject ("Item2") };
		// PanelStart and PanelItem are left active, so the start screen is what shows after
		// loading.
		Hidden (ui._PanelMain, ui._PanelSaveMe, ui._PanelBuyCoin, ui._PanelOverGame, ui._PanelMenu);

		GameObject player = new GameObject ("Player");
		PlayerControler runner = player.AddComponent<PlayerControler> ();
		runner.aPlayer1 = player.AddComponent<Animator> ();
		// Hidden returns the array it was given; [0] is the Shield, which stays hidden until
		// ActiveDefence(true).
		runner._Shield = Hidden (new GameObject ("Shield")) [0];
		GameObject camera = new GameObject ("Camera");
		camera.AddComponent<CameraController1> ();
		camera.AddComponent<CameraShake> ();
		GameObject pathIntro = new GameObject ("CameraPathIntro");
		pathIntro.AddComponent<CameraPathAnimator> ();
		GameObject pathStart = new GameObject ("CameraPathStart");
		pathStart.AddComponent<CameraPathAnimator> ();
		// Only the start path is hidden; the intro path stays active and goes to EnemyLeft as its
		// _CameraPath.
		Hidden (pathStart);

		GameObject enemies = new GameObject ("Enemies");
		// The group EnemyLeft receives as _EnemyStart stands 50 units up.
		enemies.transform.position = new Vector3 (0, 50, 0);
		GameObject left = new GameObject ("EnemyLeft");
		Clips (left, "FlyStart3", "Flapping3", "Waggle3", "Pursuit3");
		EnemyLeftController leftFlyer = left.AddComponent<EnemyLeftController> ();
		leftFlyer._EnemyStart = enemies;
		leftFlyer._CameraPath = pathIntro;
		GameObject center = new GameObject ("EnemyCenter");
		Clips (center, "FlyStart1", "Waggle1", "Pursuit1");
		center.AddComponent<EnemyCenterController> ();
		GameObject right = new GameObject ("EnemyRight");
		Clips (right, "FlyStart2", "Waggle2", "Pursuit2");
		right.AddComponent<EnemyRightController> ();
		new GameObject ("Chaser").AddComponent<EnemyController> ();

		GameObject animalPatch = new GameObject ("PatchAnimal");
		animalPatch.AddComponent<AnimalSound> ();
		GameObject attackPatch = new GameObject ("PatchAttack");
		Clips (attackPatch, "Down");
		attackPatch.AddComponent<AttackEnemy> ();
		// InitMapStartGame later activates these and places them at x 300 and 600.
		new GameObject ("PatchesRandomizer").AddComponent<PatchesRandomizer> ()._Patches = Hidden (animalPatch, attackPatch);
		// ElementsGenerator.StartGame activates these and places them at x 50, 100 and 150.
		new GameObject ("ElementsGenerator").AddComponent<ElementsGenerator> ()._Elements = Hidden (new GameObject ("Element0"), new GameObject ("Element1"), new GameObject ("Element2"));
		new GameObject ("ChallengeController").AddComponent<ChallengeController> ();
		GameObject anim = new GameObject ("Anim");
		Clips (anim, "Down");
		anim.AddComponent<Anim> ();
		new GameObject ("Ads").AddComponent<GoogleMobileAdsDemoScript> ();
		new GameObject ("Shop").AddComponent<BuyGoldAppPurchase> ();

		TestControler bench = new GameObject ("Test").AddComponent<TestControler> ();
		bench._Map = new GameObject ("Map");
		bench._Map.transform.position = new Vector3 (10, 0, 0);
		// Clips returns the Animation, so its six states can be assigned directly.
		bench._Animation = Clips (new GameObject ("Model"), "run", "Idle_1", "Idle_2", "jump", "left", "right");

		GameController game = new GameObject ("GameController").AddComponent<GameController> ();
		game._lbCoin = main._lbCoin;
		// The prefab field gets the scene's own Player object, not a copy.
		game._PlayerPrefab = player;
		game._PanelItem = panelItem;
		// Index 0 is the intro path and index 1 the start path.
		game._CameraPathStart = new GameObject[] { pathIntro, pathStart };
	}
	static GameObject[] Hidden (params GameObject[] targets) {
		foreach (GameObject target in targets)
			target.SetActive (false);
		// Returning the same array lets a caller hide objects and assign them in one expression.
		return targets;
	}
	// Adds the sources, and returns two-second blank clips of those names.
	static List<AudioClip> Sounds (GameObject owner, int sources, params string[] names) {
		for (int i = 0; i < sources; i++)
			owner.AddComponent<AudioSource> ();
		List<AudioClip> clips = new List<AudioClip> ();
		foreach (string name in names)
			clips.Add (AudioClip.Create (name, 88200, 1, 44100, false));
		return clips;
	}
	static Animation Clips (GameObject owner, params string[] names) {
		Animation animation = owner.AddComponent<Animation> ();
		foreach (string name in names)
			animation.AddClip (new AnimationClip { name = name }, name);
		return animation;
	}
}
