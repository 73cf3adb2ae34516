/*
 * Resume sets Time.timeScale back to 1 and returns to the HUD; home also disables players, stops
 * the enemy and missile spawners and opens the main menu. Both then close the pause screen.
 */
using UnityEngine;

public class PauseScreenController : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnPlayButtonClick() {
		SoundManager.PlaySFX ("Click");
		Time.timeScale = 1f;
		GameManager.Instance.OpenHudScreen ();

		GameManager.Instance.ClosePauseScreen ();
	}

	public void OnHomeButtonClick() {
		SoundManager.PlaySFX ("Click");
		GameManager.Instance.DisablePlayers ();

		GameManager.Instance.OpenMainMenuScreen ();
		Time.timeScale = 1f;

		GameManager.Instance.EnemySpawner.StopEnemySpawner ();
		GameManager.Instance.MissileSpawner.StopMissileSpawner ();

		GameManager.Instance.ClosePauseScreen ();
	}
}
