/*
 * On enable, the game-over screen raises the music ceiling to full and shows a full-screen ad; its
 * buttons start a new game or open the main menu, then close this screen.
 */
using UnityEngine;

public class GameOverController : MonoBehaviour {


	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable() {
		SoundManager.Instance.maxMusicVolume = 1f;
		AdsManager.Instance.ShowFullScreenAds ();
	}

	public void OnRestartButtonClick() {
		SoundManager.PlaySFX ("Click");
		GameManager.Instance.GameStart ();
		GameManager.Instance.CloseGameOverScreen ();
	}

	public void OnHomeButtonClick() {
		SoundManager.PlaySFX ("Click");
		GameManager.Instance.OpenMainMenuScreen ();
		GameManager.Instance.CloseGameOverScreen ();
	}
}
