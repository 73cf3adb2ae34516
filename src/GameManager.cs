/*
 * Holds session state and screen switching as a singleton reached through GameManager.Instance.
 * GameStart resets the counters, shows the selected jet and starts the enemy and missile spawners.
 * During play, other scripts change Score, PlayerLife and EnemyKilled, and Update copies them into
 * the HUD labels each frame. GameEnd stops the spawners, stores a new high score and shows the
 * game-over screen. The high score, sound, music and purchase flags persist through PlayerPrefs.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public GameObject JOYSTICKGameObj;
	public GameObject MainMenuScreen;
	public GameObject CharacterSelectionScreen;
	public GameObject HUDScreen;
	public GameObject GameOverScreen;
	public GameObject PauseScreen;

	public GameObject Jet1;
	public GameObject Jet2;
	public GameObject Jet3;
	public GameObject Jet4;

	public EnemyGenerator EnemySpawner;
	public EnemyController bulletspawner;

	public MissileGenerator MissileSpawner;

	public UnityEngine.UI.Text MissileQuantityLb;
	public UnityEngine.UI.Text TotalEnemyKilledLb;
	public UnityEngine.UI.Text ScoreLb;
	public UnityEngine.UI.Text HighScoreLb;
	public UnityEngine.UI.Text healthlb;
	public UnityEngine.UI.Text GameOverScoreLb;



	public bool canShoot {get; set;}
	public bool canShootMissile{get; set;}
	public bool isGameStarted = false;
	public GameObject Terrainobj;
	public Transform PlayerTransform;

	//Singleton

	public static GameManager Instance
	{
		get;
		private set;

	}

	void Awake()
	{
		// The first GameManager to wake becomes Instance; later ones are not assigned, yet each is
		// still kept across scene loads.
		if(Instance == null)
		{
				Instance = this;
		}

			DontDestroyOnLoad(gameObject);

	}	
	
	void Update()
	{
		// Other scripts can push life below zero, so it is clamped here before display.
		if(PlayerLife <= 0)
		{
			PlayerLife = 0;

		}

		Debug.Log(PlayerLife + "Life");	
		// The labels refresh every frame, so they follow counter changes made anywhere without
		// extra calls.
		MissileQuantityLb.text = MissilePoints.ToString();
		TotalEnemyKilledLb.text = "Enemy : " + EnemyKilled.ToString();
		ScoreLb.text = "Score : " + Score.ToString();
		healthlb.text = PlayerLife.ToString() + "%";
		HighScoreLb.text = "High Score : " + HighScore.ToString();

		GameOverScoreLb.text = "Score : " + Score.ToString();

		if (Input.GetKey("escape"))
		  Application.Quit();

	}
	public void OpenMainMenuScreen()
	{		
		MainMenuScreen.SetActive(true);
		HUDScreen.SetActive(false);
		GameOverScreen.SetActive(false);
		CharacterSelectionScreen.SetActive(false);
		PauseScreen.SetActive(false);
		HideJoyStick (false);
		Terrainobj.SetActive(false);
	}

	public void OpenCharacterSelectionScreeen()
	{
		MainMenuScreen.SetActive(false);
		CharacterSelectionScreen.SetActive(true);
	}


	public void CloseCharacterSelectionScreen()
	{
		CharacterSelectionScreen.SetActive(false);
		MainMenuScreen.SetActive(false); 
		HUDScreen.SetActive(false);
		GameOverScreen.SetActive(false);
		CharacterSelectionScreen.SetActive(false);
		PauseScreen.SetActive(false);
	}


	public void OpenHudScreen()
	{
		HUDScreen.SetActive(true);
	}

	public void OpenPauseScreen()
	{
		HUDScreen.SetActive(false);
		PauseScreen.SetActive(true);
		// Freezes time-based movement, Invoke timers and WaitForSeconds while the pause screen
		// shows.
		Time.timeScale = 0;
	}

	public void ClosePauseScreen()
	{
		PauseScreen.SetActive(false);
	}

	public void Pause()
	{
		Time.timeScale = 0;
	}

	public void CloseGameOverScreen()
	{
		GameOverScreen.SetActive(false);
	}

	public void GameStart()
	{
		// PlayerLife must be 100 before MeshEnable is sent, because the jet's MeshEnable turns
		// renderers on only when life is above zero.
		MissilePoints = 3;
		EnemyKilled = 0;
		PlayerLife = 100;
		Score = 0;


		// CurrentSelectedjet maps 0 to 3 onto Jet1 to Jet4; any other value activates no jet and
		// leaves PlayerTransform as it was.
		if(CurrentSelectedjet == 0)
		{
			Jet1.SetActive(true);
			Jet2.SetActive(false);
			Jet3.SetActive(false);
			Jet4.SetActive(false);

			Jet1.SendMessage("MeshEnable");
			
			PlayerTransform = Jet1.transform;
		}
		else if(CurrentSelectedjet == 1)
		{
			Jet1.SetActive(false);
			Jet2.SetActive(true);
			Jet3.SetActive(false);
			Jet4.SetActive(false);
			Jet2.SendMessage("MeshEnable");
			
			PlayerTransform = Jet2.transform;
		}
		else if(CurrentSelectedjet == 2)
		{
			Jet1.SetActive(false);
			Jet2.SetActive(false);
			Jet3.SetActive(true);
			Jet4.SetActive(false);

			Jet3.SendMessage("MeshEnable");

			PlayerTransform = Jet3.transform;		
		}
		else if(CurrentSelectedjet == 3)
		{
			Jet1.SetActive(false);
			Jet2.SetActive(false);
			Jet3.SetActive(false);
			Jet4.SetActive(true);
			
			Jet4.SendMessage("MeshEnable");
			
			PlayerTransform = Jet4.transform;		
		}

		Terrainobj.SetActive (true);
		HideJoyStick (true);
		HUDScreen.SetActive(true);
		EnemySpawner.StartEnemySpawner();
		MissileSpawner.StartMissileSpawner();
		isGameStarted = true;
	}

	public void DisablePlayers()
	{
		Jet1.SetActive(false);
		Jet2.SetActive(false);
		Jet3.SetActive(false);
		Jet4.SetActive(false);
	}

	public void EnablePlayers()
	{
		Jet1.SetActive(true);
		Jet2.SetActive(true);
		Jet3.SetActive(true);
	}

	public int Score
	{
		get;
		set;
	}

	public int PlayerLife
	{
		get;
		set;
	}

	public int HighScore
	{
		get
		{
			// GetInt returns 0 for a missing key, so the first run starts with a high score of 0.
			return PlayerPrefs.GetInt("HighScore");
		}
		set
		{
			PlayerPrefs.SetInt("HighScore",value);
		}
	}

	public void GameEnd()
	{
		EnemySpawner.StopEnemySpawner();
		Terrainobj.SetActive(false);
		HUDScreen.SetActive(false);
		MissileSpawner.StopMissileSpawner ();
		// For example, a Score of 57 against a stored 40 writes 57, while a tie or a lower score
		// leaves the stored value.
		if( Score > HighScore)
		{
			HighScore = Score;
		}
		
		// Deactivating the jets also stops coroutines running on them, such as the player's
		// pending game-over wait.
		DisablePlayers();
		GameOverScreen.SetActive(true);
		HideJoyStick (false);
	}

	public int CurrentSelectedjet
	{
		get;
		set;		
	}

	public int MissilePoints
	{
		get;
		set;
	}

	public int EnemyKilled
	{
		get;
		set;
	}



	public int IsSoundOn
	{
		get{
			// These flags are stored as ints, and an unset key reads as 0.
			return PlayerPrefs.GetInt("SoundOn");
		}
		set{
			PlayerPrefs.SetInt("SoundOn",value);
		}
	}


	public int IsMusicOn
	{
		get{
			return PlayerPrefs.GetInt("MusicOn");
		}
		set{
			PlayerPrefs.SetInt("MusicOn",value);
		}
	}


	public void Reset()
	{
			// Uses the same counter values as GameStart, without touching jets, screens or
			// spawners.
			PlayerLife = 100;
			MissilePoints = 3;
			EnemyKilled = 0;
			Score = 0;
	}
	
	
	/// <summary>
	/// Passing true activates the joystick object and false deactivates it; GameStart passes true,
	/// while the main menu and GameEnd pass false.
	/// </summary>
	public void HideJoyStick(bool isShow)
	{
		JOYSTICKGameObj.SetActive (isShow);
	}

	public int IsAdsRemove
	{
		get{
			return PlayerPrefs.GetInt("IsAdsRemove");
		}
		set{
			PlayerPrefs.SetInt("IsAdsRemove",value);
		}
	}
	
	public int IsJet2Purchased
	{
		get{
			return PlayerPrefs.GetInt("IsJet2Purchased");
		}
		set{
			PlayerPrefs.SetInt("IsJet2Purchased",value);
		}
	}
	
	public int IsJet3Purchased
	{
		get{
			return PlayerPrefs.GetInt("IsJet3Purchased");
		}
		set{
			PlayerPrefs.SetInt("IsJet3Purchased",value);
		}
	}

	public int IsJet4Purchased
	{
		get{
			return PlayerPrefs.GetInt("IsJet4Purchased");
		}
		set{
			PlayerPrefs.SetInt("IsJet4Purchased",value);
		}
	}

}
