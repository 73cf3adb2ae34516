// The start's stand-in for the engine's scene files: builds the Loader and Startup scenes' objects in
// code, wired as the Inspector would. Explosion, shockwave, smoke and bullets are blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Objects that Show will activate. The list is static and shared by both scenes' builds, which
	/// is why Show empties it after each one.
	/// </summary>
	static readonly List<GameObject> shown = new List<GameObject>();

	/// <summary>
	/// Frames.Load looks scenes up in this table, so Register must run first; Program.Boot calls it
	/// before loading Loader.
	/// </summary>
	public static void Register() {
		// The Loader scene is a single object holding the LoaderControler, activated as soon as it
		// is wired.
		Frames.Scenes["Loader"] = () => { Make("Loader", true).AddComponent<LoaderControler>(); Show(); };
		Frames.Scenes["Startup"] = Startup;
	}

	/// <summary>Made inactive; the shown ones are activated once the scene is wired, as a scene load does.</summary>
	static GameObject Make(string name, bool show = false, string tag = "Untagged", float x = 0, float y = 0, float z = 0) {
		// Starting inactive means AddComponent wakes nothing yet, so Awake and OnEnable run only
		// at Show, after all the fields below are set. Objects made with show false stay inactive
		// templates: Find, tag searches and the frames skip them, and Instantiate copies them as
		// active clones.
		var go = new GameObject(name) { tag = tag };
		go.SetActive(false);
		go.transform.position = new Vector3(x, y, z);
		if (show)
			shown.Add(go);
		return go;
	}

	static void Show() {
		shown.ForEach(go => go.SetActive(true));
		shown.Clear();
	}

	/// <summary>
	/// Show wakes objects in the order they were made, so GameManager wakes before the menu and
	/// everything after it.
	/// </summary>
	static void Startup() {
		var gm = Make("GameManager", true).AddComponent<GameManager>();

		var menu = Make("MainMenu", true).AddComponent<MainMenuController>();
		menu.soundBtnOn = Make("SoundOn", true);
		menu.soundBtnOff = Make("SoundOff", true);
		menu.musicBtnOn = Make("MusicOn", true);
		menu.musicBtnOff = Make("MusicOff", true);
		menu.removeAds = Make("RemoveAds", true);
		gm.MainMenuScreen = menu.gameObject;

		// Made without show, so the selection screen starts inactive while the main menu is shown.
		var selection = Make("CharacterSelection").AddComponent<CharacterSelection>();
		selection.IsDebug = false;
		// Jet1's panel starts at x 0 and the others at 3000, out of view; the arrows slide them in
		// steps of 3000.
		selection.Jet1 = Panel(1, 0);
		selection.Jet2 = Panel(2, 3000);
		selection.Jet3 = Panel(3, 3000);
		selection.Jet4 = Panel(4, 3000);
		selection.rigthArrowButton = Make("RightArrow", true);
		selection.leftArrowButton = Make("LeftArrow", true);
		gm.CharacterSelectionScreen = selection.gameObject;

		gm.HUDScreen = Make("HUD").AddComponent<HUDController>().gameObject;
		gm.PauseScreen = Make("Pause").AddComponent<PauseScreenController>().gameObject;
		gm.GameOverScreen = Make("GameOver").AddComponent<GameOverController>().gameObject;
		gm.MissileQuantityLb = Label("MissileLabel");
		gm.TotalEnemyKilledLb = Label("EnemyLabel");
		gm.ScoreLb = Label("ScoreLabel");
		gm.HighScoreLb = Label("HighScoreLabel");
		gm.healthlb = Label("HealthLabel");
		gm.GameOverScoreLb = Label("GameOverScoreLabel");

		// Effect, bullet, seeker and missile templates are tagged so their clones can be counted
		// by tag; the seeker's tag is lowercase.
		var explosion = Make("Explosion", false, "Explosion");
		var shockwave = Make("Shockwave", false, "Shockwave");
		var smoke = Make("Smoke", false, "Smoke");
		var bullet = Make("PlayerBullet", false, "PlayerBullet").transform;
		var enemyBullet = Make("EnemyBullet", false, "EnemyBullet").transform;
		var seeker = Make("Seeker", false, "seeker").AddComponent<SeekerController>();
		seeker.smoke = smoke.transform;

		// Four inactive jets at y 1, each with its health script, controller and a Renderer whose
		// enabled flag the tests read.
		var jets = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			jets[i] = Make("Jet" + (i + 1), false, "Player", 0, 1, 0);
			var health = jets[i].AddComponent<PlayerHealthScript>();
			health.explosionPrefab = explosion;
			health.shockwave = shockwave;
			health.smoke = smoke;
			var controller = jets[i].AddComponent<PlayerController>();
			controller.bulletPrefab = bullet;
			controller.seekerPrefab = seeker.transform;
			jets[i].AddComponent<Renderer>();
		}
		gm.Jet1 = jets[0];
		gm.Jet2 = jets[1];
		gm.Jet3 = jets[2];
		gm.Jet4 = jets[3];
		gm.JOYSTICKGameObj = Make("Joystick");
		// Made inactive at z 100, with a Mover added.
		gm.Terrainobj = Make("Terrain", false, "Untagged", 0, 0, 100);
		gm.Terrainobj.AddComponent<Mover>();

		var enemies = new Transform[5];
		for (int i = 0; i < 5; i++) {
			var enemy = Make("Enemy" + (i + 1), false, "enemy");
			enemy.AddComponent<Mover>();
			enemy.AddComponent<EnemyController>().bulletPrefab = enemyBullet;
			// Enemies 1 to 4 get EnemyHealthScript; Enemy5 alone gets HealthScript, the heavy kind
			// that J19 looks for by component.
			if (i < 4) {
				var health = enemy.AddComponent<EnemyHealthScript>();
				health.explosionPrefab = explosion;
				health.shockwave = shockwave;
				health.smoke = smoke;
			} else {
				var health = enemy.AddComponent<HealthScript>();
				health.explosionPrefab = explosion;
				health.shockwave = shockwave;
				health.smoke = smoke;
			}
			enemies[i] = enemy.transform;
		}
		// The EnemyController of the first template, not of a clone, so it belongs to an inactive
		// object.
		gm.bulletspawner = enemies[0].gameObject.GetComponent<EnemyController>();
		gm.EnemySpawner = Make("EnemySpawner", true).AddComponent<EnemyGenerator>();
		// Two spawn points at z 60, x -1 and 1; J11 expects every enemy at one of those two x
		// values.
		gm.EnemySpawner.positions = new[] { Make("SpawnPoint1", true, "Untagged", -1, 1, 60).transform, Make("SpawnPoint2", true, "Untagged", 1, 1, 60).transform };
		gm.EnemySpawner.enemyprefeb = enemies;

		gm.MissileSpawner = Make("MissileSpawner", true, "Untagged", 0, 0, 60).AddComponent<MissileGenerator>();
		gm.MissileSpawner.Missile = Make("Missile", false, "Missile").transform;
		gm.MissileSpawner.Missile.gameObject.AddComponent<Mover>();

		Make("Camera", true, "Untagged", 0, 3, -8).AddComponent<CameraScript>();
		Make("EnemyDestroyer", true, "Untagged", 0, 0, -10).AddComponent<EnemyDestroyer>();
		// Its rest x of 0.5 is the value J15 expects once the seeker cool-down is over.
		var missileGui = Make("MissileGui", true, "Untagged", 0.5f, 0, 0);
		missileGui.AddComponent<HideMachineGui>();
		missileGui.AddComponent<HideMissileGui>();
		Make("GuiElement", true).AddComponent<GUIScrollar>();
		// Activates, in order, everything this scene made with show true.
		Show();
	}

	/// <summary>A jet panel of the selection screen at local x, with its spinning jet.</summary>
	static GameObject Panel(int number, float x) {
		Make("SpinJet" + number, true).AddComponent<JetSpinController>();
		return Make("Panel" + number, true, "Untagged", x);
	}

	static Text Label(string name) {
		return Make(name, true).AddComponent<Text>();
	}
}
