/*
 * HUD buttons write flags on GameManager: fire sets canShoot only while the button is held, and
 * missile sets canShootMissile only when MissilePoints is above zero.
 */
using UnityEngine;

public class HUDController : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable() {
		// Music is turned down while playing.
		SoundManager.Instance.maxMusicVolume = 0.2f;
	}

	public void OnPauseButtonClick() {
		SoundManager.PlaySFX ("Click");
		GameManager.Instance.OpenPauseScreen ();
	}

	public void OnMissileButtonClick() {
		SoundManager.PlaySFX ("Click");
		if (GameManager.Instance.MissilePoints > 0) {
			GameManager.Instance.canShootMissile = true;
		}
	}

	public void OnFirePressed() {
		GameManager.Instance.canShoot = true;
	}

	public void OnFireReleased() {
		GameManager.Instance.canShoot = false;
	}
}
