/*
 * Shows dialogue text in a UI panel and reports back to the caller, an IDialogueUser, when the
 * panel closes. Awake finds the panel pieces by fixed child positions and stores the latest
 * instance in a static field. ShowDialogueInstant writes one string, waits, and then enables the
 * panel button. A click on that button calls HideDialogueManager, which plays the disappear
 * animation, waits a second, hides the panel and calls the stored user's DialogueCompleted.
 * ShowDialogue only stores the list and clears the text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class DialogueManager : MonoBehaviour,IDialogueManager {

	/// <summary>
	/// Receiver of the completion callback; each Show call replaces it, and CloseContentPanel
	/// notifies whichever user is stored when its wait ends.
	/// </summary>
	IDialogueUser user;
	GameObject content;
	Text dialoguetext,tapToCon;
	public static DialogueManager instance;
	Button instantButton;
	List<string> stringList;
	bool instantPressed;
    Image contentImage;
    Animator contentAnimator;
    Image coachImage;
    Animator coachAnimator;
    Image ownImage;
	// Use this for initialization
	void Awake () {
		// Each Awake overwrites the static instance, so the last DialogueManager to wake is the
		// one reachable through it.
		instance = this;
		// These lookups rely on a fixed hierarchy: child 0 is the content panel, its child 0 holds
		// the dialogue text at 0 and the tap prompt at 1, and its child 1 is the coach image;
		// reordering children breaks them.
		content = transform.GetChild (0).gameObject;
        coachImage = transform.GetChild(0).GetChild(1).GetComponent<Image>();
        coachAnimator =  coachImage.GetComponent<Animator>();
		dialoguetext = content.transform.GetChild (0).GetChild(0).GetComponent<Text> ();
		tapToCon = content.transform.GetChild (0).GetChild(1).GetComponent<Text> ();
		instantButton = content.GetComponent<Button> ();
		contentImage = content.GetComponent<Image> ();
		instantPressed = false;
        contentAnimator = content.GetComponent<Animator>();
        ownImage = GetComponent<Image>();
    }
	void Start()
	{
		
	}
	/// <summary>
	/// The mode argument is accepted but not read here.
	/// </summary>
	public void ShowDialogue(List<string> dialogues, IDialogueUser user,TalkingMode mode = TalkingMode.HAPPY)
	{
		this.user = user;
		stringList = dialogues;
		content.SetActive (true);
		// Turning raycastTarget on lets the panel catch taps; NotifyInvoker turns it off again.
		contentImage.raycastTarget = true;
		instantPressed = false;
		dialoguetext.text = string.Empty;
	}	
	public void ShowDialogueInstant(string dialogues,IDialogueUser user )
	{
		this.user = user;
        content.SetActive(true);
        ownImage.enabled = true;
		dialoguetext.text = dialogues;
		// The button stays disabled until WaitToTap re-enables it, so an early tap cannot close
		// the text.
		instantButton.interactable = false;
		StartCoroutine (WaitToTap ());
    }
	IEnumerator WaitToTap()
	{
		yield return Waitings.WAIT_ONE_POINT_FIVE;
		tapToCon.gameObject.SetActive (true);
		instantButton.interactable = true;
		// The handler disables the button first, so a second tap cannot start another hide while
		// the first one animates.
		instantButton.onClick.AddListener (() => {
			instantButton.interactable = false;
            HideDialogueManager();
        });
	}

	void NotifyInvoker()
	{
		contentImage.raycastTarget = false;
		instantPressed = false;
		user.DialogueCompleted ();
	}

	public void HideDialogueManager()
	{
        contentAnimator.SetTrigger("DialogueDisappear");
        StartCoroutine(CloseContentPanel());
	}
    IEnumerator CloseContentPanel()
    {
        // The one-second wait lets the DialogueDisappear animation play before the panel is
        // deactivated and the user is notified.
        yield return new WaitForSeconds(1);
        content.SetActive(false);
        ownImage.enabled = false;
        tapToCon.gameObject.SetActive(false);
        user.DialogueCompleted();
    }

    IEnumerator tapToContinue()
	{
		yield return new WaitForSeconds (0.1f);
		tapToCon.gameObject.SetActive (true);
        StartCoroutine (ButtonBlink ());
    }

    IEnumerator ButtonBlink()
    {
        // Each loop cycle clears the prompt for half a second and then restores it, a one-second
        // blink; it stops once CloseContentPanel deactivates the prompt.
        while (tapToCon.gameObject.activeSelf)
        {
            yield return new WaitForSeconds(0.5f);
            tapToCon.text = string.Empty;
            yield return new WaitForSeconds(0.5f);
            tapToCon.text = "Tap to Continue ...";
        }
    }
}
