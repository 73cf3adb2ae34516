/*
 * Tests drive the game through Program.Run with the same text commands the console takes, then
 * check active objects, clone counts by tag, GameManager fields and logged lines. The constructor
 * gives each test a fresh start: stored prefs deleted, standard error captured into log, frames
 * reset, the Loader booted and 2.6 s run past the splash. Engine state is static (Frames, Input,
 * Time and the stub singletons), so every test depends on that reset. Start can be called again
 * inside a test to imitate a new launch that keeps the stored prefs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of ../shared/jobs.md, driven as the start's commands drive it, then the rules they rest on.
/// </summary>
public class JobTests {

	/// <summary>
	/// Arrow and select clicks all go to the CharacterSelection object, so they only work while the
	/// selection screen is active.
	/// </summary>
	const string Left = "click CharacterSelection OnLeftArrowButtonClicked";
	const string Right = "click CharacterSelection OnRightArrowButtonClicked";
	const string Select = "click CharacterSelection OnSelectionButtonClick";

	/// <summary>
	/// The stub Debug.Log writes to Console.Error, so sound, music, ad and purchase lines land here
	/// to be counted.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	static GameManager GM { get { return GameManager.Instance; } }

	/// <summary>Each test is a first run with nothing stored, past the splash.</summary>
	public JobTests() {
		PlayerPrefs.DeleteAll();
		// Set before Start, so lines logged during boot, such as the first menu's music state, are
		// counted too.
		Console.SetError(log);
		Start();
	}

	/// <summary>
	/// Leaves PlayerPrefs alone, so J3, J4 and J26 can call it to check that stored values survive
	/// a new launch; the ad counter is reset by hand because AdsManager is a static singleton.
	/// </summary>
	static void Start() {
		Frames.Reset();
		AdsManager.Instance.counter = 0;
		Program.Boot();
		// At 1/30 s a frame this is 78 frames, just past the 2.5 s splash that J1 brackets.
		Do("wait 2.6");
	}

	static void Do(params string[] commands) {
		foreach (var command in commands)
			Program.Run(command);
	}

	/// <summary>
	/// Only active objects are found, and a removed one has left Frames.objects, so a destroyed or
	/// hidden object gives null.
	/// </summary>
	static GameObject Find(string name) { return GameObject.Find(name); }

	/// <summary>
	/// Inactive templates are skipped by the tag search, and the name filter leaves out any active
	/// original with that tag, so only Instantiate's copies count.
	/// </summary>
	static int Clones(string tag) { return GameObject.FindGameObjectsWithTag(tag).Count(o => o.name.EndsWith("(Clone)")); }

	/// <summary>
	/// A line counts only on a full, exact match, so the expected text must include its spaces and
	/// punctuation.
	/// </summary>
	int Logged(string line) { return log.ToString().Split('\n').Count(l => l == line); }

	/// <summary>
	/// Jet1's panel is the one in view at first, so Select starts a game with Jet1.
	/// </summary>
	static void Play() { Do("click MainMenu OnPlayButtonClick", "wait 0.1", Select); }

	/// <summary>
	/// Life is zeroed before the hit so the collision ends the game; the 1.1 s covers the gap J18
	/// measures between the fatal hit and the game-over screen, more than 0.8 s and at most 1.1 s.
	/// </summary>
	static void Die(string jet = "Jet1") {
		GM.PlayerLife = 0;
		Do("hit " + jet + " Terrain", "wait 1.1");
	}

	/// <summary>Runs until an enemy with that health script lives.</summary>
	static GameObject Enemy<T>() where T : Component {
		GameObject enemy = null;
		// Up to 60 steps of 0.5 s, 30 s of game time; only clones are active, so the found enemy
		// is a live one.
		for (int i = 0; i < 60 && enemy == null; i++) {
			Do("wait 0.5");
			enemy = GameObject.FindGameObjectsWithTag("enemy").FirstOrDefault(o => o.GetComponent<T>() != null);
		}
		Assert.NotNull(enemy);
		return enemy;
	}

	/// <summary>
	/// Runs its own reset and boot without the constructor's wait: 2.4 s still shows the Loader,
	/// and 0.2 s later the menu has replaced it.
	/// </summary>
	[Fact]
	public void J1_Splash_waits_2_5_s_then_shows_the_menu() {
		Frames.Reset();
		Program.Boot();
		Do("wait 2.4");
		Assert.NotNull(Find("Loader"));
		Assert.Null(Find("MainMenu"));
		Do("wait 0.2");
		Assert.Null(Find("Loader"));
		Assert.NotNull(Find("MainMenu"));
	}

	[Fact]
	public void J2_Play_opens_the_selection_with_a_click() {
		Do("click MainMenu OnPlayButtonClick");
		Assert.Null(Find("MainMenu"));
		Assert.NotNull(Find("CharacterSelection"));
		Assert.Equal(1, Logged("Sound: Click"));
	}

	[Fact]
	public void J3_Sound_off_mutes_effects_and_is_restored_at_the_next_start() {
		Do("click MainMenu OnSoundButtonOnClick");
		Assert.NotNull(Find("SoundOff"));
		Assert.Null(Find("SoundOn"));
		Start();
		Assert.NotNull(Find("SoundOff"));
		Do("click MainMenu OnPlayButtonClick");
		Assert.Equal(1, Logged("Sound: Click"));
		Do("click CharacterSelection OnHomeButtonClicked", "click MainMenu OnSoundButtonOffClick", "click MainMenu OnPlayButtonClick");
		Assert.NotNull(Find("SoundOn"));
		Assert.Equal(2, Logged("Sound: Click"));
	}

	[Fact]
	public void J4_Music_off_is_stored_and_restored_at_the_next_start() {
		Do("click MainMenu OnMusicButtonOnClick");
		Assert.Null(Find("MusicOn"));
		Start();
		// One "Music: off" from the click and one from the relaunch reading the stored setting.
		Assert.Equal(2, Logged("Music: off"));
		Assert.NotNull(Find("MusicOff"));
		Do("click MainMenu OnMusicButtonffClick");
		Assert.NotNull(Find("MusicOn"));
		Assert.Equal(2, Logged("Music: on"));
	}

	[Fact]
	public void J5_An_ad_at_the_first_menu_and_at_every_game_over() {
		// The first ad is shown at the first menu, and each of the two game overs below adds one,
		// for 3.
		Assert.Equal(1, AdsManager.Instance.counter);
		Play();
		Die();
		Do("click GameOver OnRestartButtonClick");
		Die();
		Do("click GameOver OnHomeButtonClick", "wait 0.1");
		Assert.Equal(3, AdsManager.Instance.counter);
	}

	[Fact]
	public void J6_More_games_restore_game_center_and_remove_ads_only_log() {
		Do("click MainMenu OnMoreGamesButtonClick", "click MainMenu OnRestoreButtonClick");
		Do("click MainMenu OnGameCenterButtonClick", "click MainMenu OnRemoveAdsButtonClick", "wait 0.1");
		Assert.Equal(1, Logged("  More Games "));
		Assert.Equal(1, Logged("  RESTRORE  :::: "));
		Assert.Equal(1, Logged("  On Game Center Button Click : : : : : :"));
		Assert.Equal(1, Logged("  On Remove Ads Button Click : : : : : :"));
		Assert.NotNull(Find("MainMenu"));
		Assert.Equal(1, AdsManager.Instance.counter);
		Assert.Equal(0, Logged("Sound: Click"));
	}

	static float X(string panel) { return Find(panel).transform.localPosition.x; }

	/// <summary>
	/// Panels start at x 0 and 3000; each left click shifts them by 3000, so 0.3 s in, Panel2 is
	/// midway between 1300 and 1700. The right arrow is hidden on the first panel and the left
	/// arrow on the last. Three lefts and one right give four "Sound: Slide" lines.
	/// </summary>
	[Fact]
	public void J7_Arrows_slide_the_panels_and_hide_at_the_ends() {
		Do("click MainMenu OnPlayButtonClick", "wait 0.1");
		Assert.Null(Find("RightArrow"));
		Do(Left, "wait 0.3");
		Assert.InRange(X("Panel2"), 1300, 1700);
		Do("wait 0.4");
		Assert.Equal(-3000, X("Panel1"));
		Assert.Equal(0, X("Panel2"));
		Assert.NotNull(Find("RightArrow"));
		Do(Left, Left, "wait 0.7");
		Assert.Equal(0, X("Panel4"));
		Assert.Null(Find("LeftArrow"));
		Do(Right, "wait 0.7");
		Assert.Equal(3000, X("Panel4"));
		Assert.Equal(0, X("Panel3"));
		Assert.NotNull(Find("LeftArrow"));
		Assert.Equal(4, Logged("Sound: Slide"));
	}

	[Fact]
	public void J8_Home_from_the_selection_opens_the_menu() {
		Do("click MainMenu OnPlayButtonClick", "click CharacterSelection OnHomeButtonClicked");
		Assert.NotNull(Find("MainMenu"));
		Assert.Null(Find("CharacterSelection"));
	}

	/// <summary>
	/// The billing stub never pays, so the test sets IsJet2Purchased itself before selecting again.
	/// </summary>
	[Fact]
	public void J9_A_jet_not_bought_goes_to_the_store_and_starts_once_bought() {
		Do("click MainMenu OnPlayButtonClick", "wait 0.1", Left, Select, "wait 0.1");
		Assert.Equal(1, Logged("Purchase: com.flyingcar.car2 not paid"));
		Assert.Equal(0, GM.IsJet2Purchased);
		Assert.Null(Find("HUD"));
		GM.IsJet2Purchased = 1;
		Do(Select);
		Assert.NotNull(Find("HUD"));
		Assert.NotNull(Find("Jet2"));
	}

	/// <summary>
	/// Three lefts pick Jet4 and three rights return to Jet1; the counters and Jet1's renderer are
	/// tampered with first, so the new game must reset them to 3 missiles, 0 kills, 100 life and 0
	/// score.
	/// </summary>
	[Fact]
	public void J10_A_game_resets_the_counters_and_shows_only_the_chosen_jet() {
		GM.IsJet4Purchased = 1;
		Do("click MainMenu OnPlayButtonClick", "wait 0.1", Left, Left, Left, Select);
		Assert.NotNull(Find("Jet4"));
		Die("Jet4");
		Assert.Null(Find("Jet4"));
		GM.Score = 7;
		GM.EnemyKilled = 2;
		GM.MissilePoints = 1;
		GM.Jet1.GetComponent<Renderer>().enabled = false;
		Do("click GameOver OnHomeButtonClick", "click MainMenu OnPlayButtonClick", Right, Right, Right, Select);
		Assert.Equal(new[] { "Jet1" }, GameObject.FindGameObjectsWithTag("Player").Select(o => o.name));
		Assert.True(GM.Jet1.GetComponent<Renderer>().enabled);
		Assert.Equal((3, 0, 100, 0), (GM.MissilePoints, GM.EnemyKilled, GM.PlayerLife, GM.Score));
		Assert.All(new[] { "Terrain", "Joystick", "HUD" }, name => Assert.NotNull(Find(name)));
		Do("wait 5.1");
		Assert.True(Clones("enemy") > 0 && Clones("Missile") > 0);
	}

	/// <summary>
	/// Timing runs from Select: none at 0.95 s, a first group of 1 to 3 by 1.05 s, none added in
	/// the next 0.7 s, and another group within 0.5 s after that. Spawn points sit at x -1 and 1.
	/// </summary>
	[Fact]
	public void J11_Enemies_come_in_groups_of_1_to_3_from_1_s_every_0_8_to_1_2_s() {
		Play();
		Do("wait 0.95");
		Assert.Equal(0, Clones("enemy"));
		Do("wait 0.1");
		int first = Clones("enemy");
		Assert.InRange(first, 1, 3);
		Assert.All(GameObject.FindGameObjectsWithTag("enemy"), e => Assert.Contains(e.transform.position.x, new[] { -1f, 1f }));
		Do("wait 0.7");
		Assert.Equal(first, Clones("enemy"));
		Do("wait 0.5");
		Assert.InRange(Clones("enemy"), first + 1, first + 3);
	}

	/// <summary>
	/// The first missile comes at about 5 s; the second has not come 5.8 s later but has 1.2 s
	/// after that, which fits a gap of 6 to 7 s.
	/// </summary>
	[Fact]
	public void J12_A_missile_from_5_s_then_every_6_to_7_s() {
		Play();
		Do("wait 4.9");
		Assert.Equal(0, Clones("Missile"));
		Do("wait 0.2");
		var missile = GameObject.FindGameObjectsWithTag("Missile").Single().transform.position;
		Assert.Contains(missile.x, new[] { -0.5f, 0.7f, 0f });
		Assert.Equal(1.5f, missile.y);
		Do("wait 5.8");
		Assert.Equal(1, Clones("Missile"));
		Do("wait 1.2");
		Assert.Equal(2, Clones("Missile"));
	}

	[Fact]
	public void J13_The_jet_follows_the_joystick_axes() {
		Play();
		var start = Find("Jet1").transform.position;
		// Axes, unlike keys, are not cleared at the end of each frame, so they hold for the whole
		// 0.5 s.
		Do("axis Horizontal 1", "axis Vertical -1", "wait 0.5");
		var now = Find("Jet1").transform.position;
		Assert.True(now.x > start.x && now.y < start.y && now.z == start.z);
	}

	[Fact]
	public void J14_The_gun_fires_while_fire_is_held() {
		Play();
		Do("wait 0.5");
		Assert.Equal(0, Clones("PlayerBullet"));
		Do("click HUD OnFirePressed", "wait 0.5");
		int fired = Clones("PlayerBullet");
		// At a 0.15 s fire rate, 0.5 s of holding gives at least two bullets; the bullet template
		// has no components, so clones never move or vanish.
		Assert.True(fired >= 2);
		Do("click HUD OnFireReleased", "wait 0.5");
		Assert.Equal(fired, Clones("PlayerBullet"));
	}

	[Fact]
	public void J15_A_seeker_costs_a_point_homes_in_and_the_gui_waits_for_the_cool_down() {
		Play();
		Do("wait 4", "click HUD OnMissileButtonClick", "wait 0.4");
		var seeker = GameObject.FindGameObjectsWithTag("seeker").Single().GetComponent<SeekerController>();
		// Three missile points less the one spent show as "2"; the missile GUI sits away from its
		// 0.5 rest x while the cool-down runs.
		Assert.Equal("2", GM.MissileQuantityLb.text);
		Assert.Equal(22.05f, Find("MissileGui").transform.position.x);
		Assert.Equal(Math.Sign(seeker.TargetPlane.transform.position.x), Math.Sign(seeker.transform.position.x));
		// Find matches names before tags, and no object is named "seeker" or "enemy", so each word
		// picks the first active clone with that tag.
		Do("hit seeker enemy");
		Assert.Equal(0, Clones("seeker"));
		Do("wait 3");
		Assert.Equal(0.5f, Find("MissileGui").transform.position.x);
	}

	[Fact]
	public void J15_No_seeker_without_missile_points() {
		Play();
		GM.MissilePoints = 0;
		Do("click HUD OnMissileButtonClick", "wait 0.2");
		Assert.Equal(0, Clones("seeker"));
	}

	/// <summary>
	/// The first hit leaves one smoke clone and the second kills; the camera is off its rest point
	/// (0, 3, -8) just after the kill and back on it 1 s later. A ram removes the enemy but leaves
	/// the score as it was.
	/// </summary>
	[Fact]
	public void J16_Two_bullet_hits_kill_and_shake_the_camera_and_a_ram_scores_nothing() {
		Play();
		Do("click HUD OnFirePressed", "wait 0.3", "click HUD OnFireReleased");
		var enemy = Enemy<EnemyHealthScript>();
		Do("hit " + enemy.name + " PlayerBullet");
		Assert.Equal(1, Clones("Smoke"));
		Do("hit " + enemy.name + " PlayerBullet", "wait 0.1");
		Assert.True(enemy == null);
		Assert.Equal(1, GM.EnemyKilled);
		Assert.InRange(GM.Score, 1, 5);
		Assert.Equal((1, 1, 1), (Clones("Explosion"), Clones("Shockwave"), Logged("Sound: Explosion")));
		var camera = Find("Camera").transform;
		Assert.NotEqual(new Vector3(0, 3, -8), camera.position);
		Do("wait 1");
		Assert.Equal(new Vector3(0, 3, -8), camera.position);
		int score = GM.Score;
		var rammer = Enemy<EnemyHealthScript>();
		Do("hit Jet1 " + rammer.name);
		Assert.True(rammer == null);
		Assert.Equal(score, GM.Score);
	}

	[Fact]
	public void J17_Living_enemies_fire() {
		Play();
		Do("wait 3");
		Assert.True(Clones("EnemyBullet") > 0);
	}

	/// <summary>
	/// A ram costs 2 life (100 to 98) and an enemy bullet 5 (98 to 93). After the fatal hit, 0.8 s
	/// shows the jet hidden and the HUD still up; 0.3 s more shows the game-over screen. Enemy
	/// clones stop coming after that.
	/// </summary>
	[Fact]
	public void J18_Hits_take_life_and_at_0_the_game_ends() {
		Play();
		Do("wait 3", "hit Jet1 enemy");
		Assert.Equal(98, GM.PlayerLife);
		Do("hit Jet1 EnemyBullet");
		Assert.Equal(93, GM.PlayerLife);
		while (GM.PlayerLife > 0)
			Do("hit Jet1 EnemyBullet");
		Do("hit Jet1 EnemyBullet", "wait 0.8");
		Assert.False(GM.Jet1.GetComponent<Renderer>().enabled);
		Assert.Equal(1, Clones("Explosion"));
		Assert.NotNull(Find("HUD"));
		Do("wait 0.3");
		Assert.All(new[] { "HUD", "Terrain", "Joystick", "Jet1" }, name => Assert.Null(Find(name)));
		Assert.NotNull(Find("GameOver"));
		Assert.Equal("Score : 0", GM.GameOverScoreLb.text);
		int enemies = Clones("enemy");
		Do("wait 2");
		Assert.Equal(enemies, Clones("enemy"));
	}

	/// <summary>
	/// The heavy enemy starts at 100 health, so one bullet leaves 90, and one seeker hit kills it
	/// outright.
	/// </summary>
	[Fact]
	public void J19_The_heavy_enemy_takes_10_a_bullet_and_dies_to_a_seeker() {
		Play();
		Do("click HUD OnFirePressed", "wait 0.3", "click HUD OnFireReleased");
		var heavy = Enemy<HealthScript>();
		Do("hit " + heavy.name + " PlayerBullet");
		Assert.Equal(90, heavy.GetComponent<HealthScript>().health);
		Assert.Equal(1, Clones("Smoke"));
		Do("click HUD OnMissileButtonClick", "wait 0.1", "hit " + heavy.name + " seeker");
		Assert.True(heavy == null);
		Assert.Equal(1, Clones("Explosion"));
		Assert.NotEqual(new Vector3(0, 3, -8), Find("Camera").transform.position);
	}

	[Fact]
	public void J20_The_destroyer_removes_and_counts_enemies_only() {
		Play();
		Do("wait 3");
		var enemy = GameObject.FindGameObjectsWithTag("enemy")[0];
		// Only the enemy is counted; the enemy bullet hit does not raise EnemyKilled above 1.
		Do("hit EnemyDestroyer enemy", "hit EnemyDestroyer EnemyBullet");
		Assert.True(enemy == null);
		Assert.Equal(1, GM.EnemyKilled);
	}

	[Fact]
	public void J21_The_labels_show_the_counters_and_life_never_below_0() {
		Play();
		GM.MissilePoints = 2;
		GM.EnemyKilled = 4;
		GM.Score = 17;
		GM.PlayerLife = 55;
		Do("wait 0.1");
		var labels = new[] { GM.MissileQuantityLb, GM.TotalEnemyKilledLb, GM.ScoreLb, GM.healthlb, GM.HighScoreLb, GM.GameOverScoreLb };
		// The high-score label reads 0 because no score has been stored yet in this fresh run.
		Assert.Equal(new[] { "2", "Enemy : 4", "Score : 17", "55%", "High Score : 0", "Score : 17" }, labels.Select(l => l.text));
		GM.PlayerLife = -3;
		Do("wait 0.1");
		Assert.Equal("0%", GM.healthlb.text);
	}

	/// <summary>
	/// Pause sets timeScale to 0, so each Step adds 0 to the clock and no invoke ever falls due.
	/// Home sets timeScale back to 1, and after that neither enemies nor missiles spawn.
	/// </summary>
	[Fact]
	public void J22_Pause_stops_time_and_play_or_home_end_it() {
		Play();
		Do("click HUD OnPauseButtonClick");
		float time = Time.time;
		Do("wait 2");
		Assert.Equal(time, Time.time);
		Assert.Equal(0, Clones("enemy"));
		Do("click Pause OnPlayButtonClick", "wait 1.1");
		Assert.NotNull(Find("HUD"));
		Assert.True(Clones("enemy") > 0);
		Do("click HUD OnPauseButtonClick", "click Pause OnHomeButtonClick");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Find("MainMenu"));
		Assert.Null(Find("Jet1"));
		int enemies = Clones("enemy");
		Do("wait 6");
		Assert.Equal(enemies, Clones("enemy"));
		Assert.Equal(0, Clones("Missile"));
	}

	[Fact]
	public void J23_Game_over_restart_keeps_the_jet_home_opens_the_menu_and_music_is_full() {
		Play();
		// Music plays at 0.2 during a game and at 1 once the game is over.
		Assert.Equal(0.2f, SoundManager.Instance.maxMusicVolume);
		Die();
		Assert.Equal(1f, SoundManager.Instance.maxMusicVolume);
		Do("click GameOver OnRestartButtonClick");
		Assert.NotNull(Find("Jet1"));
		Assert.NotNull(Find("HUD"));
		Assert.Null(Find("GameOver"));
		Die();
		Do("click GameOver OnHomeButtonClick");
		Assert.NotNull(Find("MainMenu"));
		Assert.Null(Find("GameOver"));
	}

	[Fact]
	public void J24_The_back_key_quits() {
		Do("wait 0.5");
		Assert.False(Application.quitRequested);
		// The key is held for one Step and cleared at its end, which is enough for the quit check.
		Do("key escape");
		Assert.True(Application.quitRequested);
	}

	/// <summary>
	/// The GUI element has settled at the origin and disabled itself within 4.8 s of boot. A
	/// spinning jet turns 72° in 0.9 s, 80° a second, measured through the cosine between its
	/// forward vectors in the xz plane, so the direction of turn is not checked. During play the
	/// terrain moves 20 units a second toward -z; from -39.5 it wraps forward to between 245 and
	/// 247.
	/// </summary>
	[Fact]
	public void J25_Terrain_moves_and_wraps_selection_jets_spin_and_the_gui_element_settles() {
		Do("wait 2.2");
		Assert.Equal(Vector3.zero, Find("GuiElement").transform.position);
		Assert.False(Find("GuiElement").GetComponent<GUIScrollar>().enabled);
		var spin = Find("SpinJet1").transform;
		var before = spin.rotation * Vector3.forward;
		Do("wait 0.9");
		var after = spin.rotation * Vector3.forward;
		Assert.Equal(Math.Cos(72 * Math.PI / 180), before.x * after.x + before.z * after.z, 3);
		Play();
		var terrain = Find("Terrain").transform;
		float z = terrain.position.z;
		Do("wait 1");
		Assert.Equal(z - 20, terrain.position.z, 2);
		terrain.position = new Vector3(0, 0, -39.5f);
		Do("wait 0.1");
		Assert.InRange(terrain.position.z, 245f, 247f);
	}

	[Fact]
	public void J26_The_high_score_is_kept_when_beaten_and_there_at_the_next_start() {
		Play();
		GM.Score = 12;
		Die();
		Do("click GameOver OnRestartButtonClick");
		GM.Score = 5;
		Die();
		// A new launch shows the best of 12 and 5, read back from the prefs file.
		Start();
		Assert.Equal("High Score : 12", GM.HighScoreLb.text);
	}
}
