/*
 * Runs a carousel of four jet panels: the arrow handlers step currentJetNo between 0 and 3, slide
 * the outgoing panel 3000 units off to one side and the incoming one to local X 0, and show or
 * hide the arrow buttons at the ends. The selection handler then either starts the game with the
 * chosen index or, for a jet whose purchase flag on GameManager is 0, asks GoogleIAB to buy it
 * instead.
 */
using UnityEngine;

public class CharacterSelection : MonoBehaviour {

	/// <summary>
	/// Index of the jet shown in the centre, 0 to 3; it starts at 0 by field default, which matches
	/// Start hiding rigthArrowButton.
	/// </summary>
	private	int 		currentJetNo;

	public GameObject	Jet1;
	public GameObject	Jet2;
	public GameObject	Jet3;
	public GameObject	Jet4;

	public GameObject	rigthArrowButton;
	public GameObject	leftArrowButton;

	public bool			IsDebug = true;

	// Use this for initialization
	void Start () {
		rigthArrowButton.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnEnable() {
	}


	public void OnHomeButtonClicked() {
		GameManager.Instance.OpenMainMenuScreen ();
	}

	public void OnLeftArrowButtonClicked() {
		SoundManager.PlaySFX ("Slide");
		// Left steps forward: from jet 0 the first panel slides to -3000 and the second to 0,
		// making currentJetNo 1; at 3 no case matches, so nothing moves.
		switch (currentJetNo) {
		case 0:
			currentJetNo = 1;
			TweenMove(Jet1,-3000f);
			TweenMove(Jet2,0f);
			rigthArrowButton.SetActive(true);
			break;
		case 1:
			currentJetNo = 2;
			TweenMove(Jet2,-3000f);
			TweenMove(Jet3,0f);
			leftArrowButton.SetActive(true);
			break;
		case 2:
			currentJetNo = 3;
			TweenMove(Jet3,-3000f);
			TweenMove(Jet4,0f);
			leftArrowButton.SetActive(false);
			break;
		}
	}

	public void OnRightArrowButtonClicked() {
		SoundManager.PlaySFX ("Slide");
		// Mirror of the left handler, sliding the outgoing panel to +3000; at 0 no case matches.
		switch (currentJetNo) {
		case 2:
			currentJetNo = 1;
			TweenMove(Jet3,3000f);
			TweenMove(Jet2,0f);
			leftArrowButton.SetActive(true);
			break;
		case 1:
			currentJetNo = 0;
			TweenMove(Jet2,3000f);
			TweenMove(Jet1,0f);
			rigthArrowButton.SetActive(false);
			break;
		case 3:
			currentJetNo = 2;
			TweenMove(Jet4,3000f);
			TweenMove(Jet3,0f);
			leftArrowButton.SetActive(true);
			break;
		}
	}
		
	public void OnSelectionButtonClick() {
		SoundManager.PlaySFX ("Click");
		// With IsDebug set, every jet starts the game without any purchase flag being checked.
		if (IsDebug) {
			GameManager.Instance.CharacterSelectionScreen.SetActive (false);
			GameManager.Instance.CurrentSelectedjet = currentJetNo;
			GameManager.Instance.GameStart();
		} else 	if (currentJetNo == 0) {
			GameManager.Instance.CharacterSelectionScreen.SetActive (false);
			GameManager.Instance.CurrentSelectedjet = currentJetNo;
			GameManager.Instance.GameStart();
		} else if (currentJetNo == 1) {
			if (GameManager.Instance.IsJet2Purchased == 0) {
				GoogleIAB.Instance ().Purchase("com.flyingcar.car2");
			} else {
				GameManager.Instance.CharacterSelectionScreen.SetActive (false);
				GameManager.Instance.CurrentSelectedjet = currentJetNo;
				GameManager.Instance.GameStart();
			}
		} else if (currentJetNo == 2) {
			if (GameManager.Instance.IsJet3Purchased == 0) {
				GoogleIAB.Instance ().Purchase("com.flyingcar.car3");
			} else {
				GameManager.Instance.CharacterSelectionScreen.SetActive (false);
				GameManager.Instance.CurrentSelectedjet = currentJetNo;
				GameManager.Instance.GameStart();
			}
		} else if (currentJetNo == 3) {
			if (GameManager.Instance.IsJet4Purchased == 0) {
				GoogleIAB.Instance ().Purchase("com.flyingcar.car4");
			} else {
				GameManager.Instance.CharacterSelectionScreen.SetActive (false);
				GameManager.Instance.CurrentSelectedjet = currentJetNo;
				GameManager.Instance.GameStart();
			}
		}
	}
 
	/// <summary>
	/// LeanTween moves the panel's local X to the given value over 0.6 seconds at constant speed.
	/// </summary>
	private void TweenMove(GameObject panel, float value) {
		LeanTween.moveLocalX (panel, value, 0.6f ).setEase(LeanTweenType.linear);
	}
}
