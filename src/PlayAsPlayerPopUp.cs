/*
 * Closes the play-as-player popup from either its close button or the back key; both paths hide it
 * and return back-key handling to the scene.
 */
using UnityEngine.UI;
using UnityEngine;

public class PlayAsPlayerPopUp : MonoBehaviour, IBackButtonSubscriber {

	public Button playAsPlayerPopClose;

	void Start () {
		playAsPlayerPopClose.onClick.AddListener (() => { 
			gameObject.SetActive (false);
			BackButtonController.backController.AddBackSceneSuscriber();
		});
	}

	public void BackPressed()
	{
		gameObject.SetActive(false);
		BackButtonController.backController.AddBackSceneSuscriber();
	}
}
