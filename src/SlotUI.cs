/*
 * Caches a slot's four state children and their buttons by child index (0 locked, 1 free, 2 in
 * training, 3 complete), so SlotControl can toggle them without inspector wiring.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotUI : MonoBehaviour {


	/// <summary>
	/// The hidden fields are filled in Awake rather than assigned in the inspector; the two sprites
	/// and the remaining text fields still come from the inspector.
	/// </summary>
	[HideInInspector]
	public Button freeSlotButton;

	[HideInInspector]
	public Button lockedSlotButton;

	[HideInInspector]
	public Button playerInTrainingButton;

	[HideInInspector]
	public Button trainingCompleteButton;

	[HideInInspector]
	public GameObject freeGO;

	[HideInInspector]
	public GameObject lockedGO;

	[HideInInspector]
	public GameObject playerInTraininGO;

	[HideInInspector]
	public GameObject trainingCompleteGO;

	[HideInInspector]
	public Text trainablePlayerName;

	[HideInInspector]
	public Image isBattingText;

	[HideInInspector]
	public Text playerCurrentRating;

	[HideInInspector]
	public Text playerNextRating;

	[HideInInspector]
	public Text timerText;

	[HideInInspector]
	public Text completedPlayerName;
	public Sprite battingSprite;
	public Sprite bowlingSprite;

	void Awake()
	{
		lockedSlotButton = transform.GetChild (0).GetComponent<Button> ();
		freeSlotButton = transform.GetChild (1).GetComponent<Button> ();
		playerInTrainingButton = transform.GetChild (2).GetComponent<Button> ();
		trainingCompleteButton = transform.GetChild (3).GetComponent<Button> ();
		// Each state's GameObject is the same child that holds its button, so hiding a state also
		// hides its button.
		lockedGO = transform.GetChild (0).gameObject;
		freeGO = transform.GetChild (1).gameObject;
		playerInTraininGO = transform.GetChild (2).gameObject;
		trainingCompleteGO = transform.GetChild (3).gameObject;
	}



}
