/*
 * Start syncs the sound and music toggles with GameManager's flags and shows a full-screen ad when
 * AdsManager.counter is 0; Play opens character selection. Each toggle stores 1 for muted and 0
 * for on, mutes or unmutes SoundManager to match, and swaps which button of its on/off pair is
 * visible.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	public GameObject soundBtnOn;
	public GameObject soundBtnOff;
	public GameObject musicBtnOn;
	public GameObject musicBtnOff;

	public GameObject removeAds;


	// Use this for initialization
	void Start () {
		SetSoundAndMusic ();

		if (AdsManager.Instance.counter == 0) {
			AdsManager.Instance.ShowFullScreenAds();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable() {
	}

	public void OnPlayButtonClick() {
		SoundManager.PlaySFX ("Click");
		GameManager.Instance.OpenCharacterSelectionScreeen ();
	}

	public void OnMoreGamesButtonClick() {
		Debug.Log ("  More Games ");
	}

	public void OnRestoreButtonClick() {
		Debug.Log ("  RESTRORE  :::: ");
	}

	public void OnGameCenterButtonClick() {
		Debug.Log ("  On Game Center Button Click : : : : : :");
	}

	public void OnRemoveAdsButtonClick() {
		Debug.Log ("  On Remove Ads Button Click : : : : : :");
	}

	public void SetSoundAndMusic() {
		// A flag of 0 means unmuted, so the 'on' button shows; any other value mutes and shows the
		// 'off' button.
		if (GameManager.Instance.IsSoundOn == 0) {
			SoundManager.MuteSFX(false);
			soundBtnOn.SetActive(true);
			soundBtnOff.SetActive(false);
		} else {
			SoundManager.MuteSFX(true);
			soundBtnOn.SetActive(false);
			soundBtnOff.SetActive(true);
		}
		if (GameManager.Instance.IsMusicOn == 0) {
			SoundManager.MuteMusic(false);
			musicBtnOn.SetActive(true);
			musicBtnOff.SetActive(false);
		} else {
			SoundManager.MuteMusic(true);
			musicBtnOn.SetActive(false);
			musicBtnOff.SetActive(true);
		}
	}


	/// <summary>
	/// Pressing the visible 'on' sound button mutes effects and stores 1; the click is played
	/// before MuteSFX is called.
	/// </summary>
	public void OnSoundButtonOnClick() {
		SoundManager.PlaySFX ("Click");
		GameManager.Instance.IsSoundOn = 1;
		SoundManager.MuteSFX(true);
		soundBtnOff.SetActive (true);
		soundBtnOn.SetActive (false);
	}

	public void OnSoundButtonOffClick () {
		SoundManager.PlaySFX ("Click");
		GameManager.Instance.IsSoundOn = 0;
		SoundManager.MuteSFX(false);
		soundBtnOff.SetActive (false);
		soundBtnOn.SetActive (true);
	}

	/// <summary>
	/// Music follows the same pattern, with 1 marking it muted.
	/// </summary>
	public void OnMusicButtonOnClick() {
		SoundManager.PlaySFX ("Click");
		GameManager.Instance.IsMusicOn = 1;
		SoundManager.MuteMusic(true);
		musicBtnOff.SetActive (true);
		musicBtnOn.SetActive (false);
	}

	public void OnMusicButtonffClick () {
		SoundManager.PlaySFX ("Click");
		GameManager.Instance.IsMusicOn = 0;
		SoundManager.MuteMusic(false);
		musicBtnOff.SetActive (false);
		musicBtnOn.SetActive (true);
	}
}
