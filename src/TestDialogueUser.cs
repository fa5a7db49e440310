/*
 * Test driver for the dialogue panel that sends three lines to DialogueManager on Start and, on
 * each completion, logs a message, asks the manager to hide and shows the lines again three
 * seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestDialogueUser : MonoBehaviour,IDialogueUser {

	public GameObject dialoguePanel;
	IDialogueManager dialogueManager;
	List<string> jata = new List<string> ();
	
	void Awake()
	{
		// dialoguePanel must carry a DialogueManager component; it is used only through the
		// IDialogueManager interface.
		dialogueManager = dialoguePanel.GetComponent<DialogueManager> ();
	}
	void Start () {
		// The bracketed placeholders are sent as literal text; nothing here replaces them.
		jata.Add ("Hi there [player name]!! Welcome to [club name]");
		jata.Add ("You will be joining us from today as the club’s manager");
		jata.Add ("Your job will include managing Your job will include managing Your job will include managing !");
		dialogueManager.ShowDialogue (jata,this,TalkingMode.HAPPY);
	}

	public void DialogueCompleted()
	{
		Debug.Log ("Well, Completed with ....");
		dialogueManager.HideDialogueManager ();
		Invoke ("TryAgain",3.0f);
	}

	void TryAgain()
	{
		// TryAgain appends to the same jata list, so it grows by three each round: 3, then 6, then
		// 9 lines.
		jata.Add ("Hi there [player name]!! Welcome to [club name]");
		jata.Add ("You will be joining us from today as the club’s manager");
		jata.Add ("Your job will include managing Your job will include managing Your job will include managing !");
		dialogueManager.ShowDialogue (jata,this,TalkingMode.HAPPY);
	}
}
