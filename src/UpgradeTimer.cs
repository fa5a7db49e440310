/*
 * Drives the countdown badge for one facility's upgrade. setUpgradeBarInfo stores the facility
 * and, if it is upgrading, gets its timer subscriber from the central timer and sets the parent
 * image to the upgrading sprite. Otherwise it disables this object. While a subscriber is held,
 * Update writes the remaining time each frame, or on completion restores the default sprite and
 * starts the completion sequence. OnEnable runs the same completion check.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using CoreData;

public class UpgradeTimer : MonoBehaviour {
	
	public HomeSceneController homesceneController;

	public Sprite defaultSprite;
	public Sprite upgradingSprite;

	private Image sign, loading;

	private Text timerText;

	private Facility facility;

	private CoreData.ITimerSubscriber timerSubscriber;
	private GameObject updateCompletePanel;

	private bool isShow;
	
	void Awake () {
		// Children are found by index, so the text must be child 0, the loading image child 1, the
		// sign child 2, and the completion panel the parent's child 1.
		sign = transform.GetChild(2).GetComponent<Image> ();
		loading = transform.GetChild(1).GetComponent<Image> ();
		timerText = transform.GetChild(0).GetComponent<Text> ();
		updateCompletePanel= transform.parent.GetChild(1).gameObject;
		isShow = true;
	}

	void Update()
	{
		if (timerSubscriber != null) {
			if (facility.IsUpgradeCompleted ()) {
				// Clearing the subscriber first stops later frames from starting the completion
				// coroutine again.
				timerSubscriber = null;
				transform.parent.GetComponent<Image> ().sprite = defaultSprite;
				unMaskUpgradeBar ();
				StartCoroutine (UpgradeCompleted());
			} else {
				timerText.text = CentralTimer.GetCentralTimer().GetRemainingTime(timerSubscriber.GetName());
			}

			if (homesceneController.selectedFacility != null) {
				maskUpgradeBar ();
			} else {
				unMaskUpgradeBar ();
			}
		}
	}

	public void setUpgradeBarInfo(Facility facility, bool isShow)
	{
		this.facility = facility;
		this.isShow = isShow;
		if (this.facility.IsUpgrading(CentralTimer.GetCentralTimer ())) {
			timerSubscriber = CentralTimer.GetCentralTimer ().GetSubscriber (facility.TimerSubscriberKey);
			transform.parent.GetComponent<Image> ().sprite = upgradingSprite;
		} else {
			transform.gameObject.SetActive (false);
		}
	}

	public void maskUpgradeBar()
	{
		// Keeps each element's RGB and sets alpha to 1, fully opaque.
		sign.color = new Color (sign.color.r, sign.color.g, sign.color.b, 1f);
		loading.color = new Color (loading.color.r, loading.color.g, loading.color.b, 1f);
		timerText.color = new Color (timerText.color.r, timerText.color.g, timerText.color.b, 1f);
	}

	public void unMaskUpgradeBar()
	{
		sign.color = new Color (sign.color.r, sign.color.g, sign.color.b, 1f);
		loading.color = new Color (loading.color.r, loading.color.g, loading.color.b, 1f);
		timerText.color = new Color (timerText.color.r, timerText.color.g, timerText.color.b, 1f);
	}

	IEnumerator UpgradeCompleted()
	{
		// With isShow the panel shows for 2 s and a further 2 s pass before reset, 4 s in all;
		// without it there is a single 2 s pause.
		if (isShow) {
			sign.gameObject.SetActive (false);
			loading.gameObject.SetActive (false);
			timerText.gameObject.SetActive (false);
			updateCompletePanel.SetActive (true);
			yield return new WaitForSeconds (2f);
			updateCompletePanel.SetActive (false);
			yield return new WaitForSeconds (2f);

			unMaskUpgradeBar ();
			sign.gameObject.SetActive (true);
			loading.gameObject.SetActive (true);
			timerText.gameObject.SetActive (true);
			// The child elements are re-enabled first so the badge is whole if this object is
			// shown again.
			this.gameObject.SetActive (false);
		} else {
			sign.gameObject.SetActive (false);
			loading.gameObject.SetActive (false);
			timerText.gameObject.SetActive (false);
			yield return new WaitForSeconds (2f);

			unMaskUpgradeBar ();
			sign.gameObject.SetActive (true);
			loading.gameObject.SetActive (true);
			timerText.gameObject.SetActive (true);
			this.gameObject.SetActive (false);
		}
	}

	void OnEnable()
	{

		if (facility.IsUpgradeCompleted ()) {
			timerSubscriber = null;
			transform.parent.GetComponent<Image> ().sprite = defaultSprite;
			unMaskUpgradeBar ();
			StartCoroutine (UpgradeCompleted());
		}
	}
}
