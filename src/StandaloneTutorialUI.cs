using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The standalone tutorial's coach and lesson panels: the coach's speeches, each stepped by a tap,
/// the hints for the tap and swipe shots, the bowling swipe, the sure six and the super ball, and
/// the count of perfect shots in free play.
/// </summary>
public class StandaloneTutorialUI : MonoBehaviour
{
	public Animator tutHand;
	public Animator infoBox;
	public Text infoText;
	public Animator bowlingInfoBox;
	public Text bowlingInfoText;
	public Button overlayButton;
	public Button btnGotIt;
	public GameObject buttonIntroPanel;
	public GameObject buttonIntroPanelBowling;
	public Ball ball;
	/// <summary>
	/// The minigame the lessons play; its shot phase and bowling interaction are found under it.
	/// </summary>
	public GameObject minigameObject;
	public MinigameUIController minigameUi;
	public FielderManager fielderManager;
	public Text perfectShotText;
	public Text coachText;
	public Image coachBackground;
	public Animator coachAnim;
	public Animator coachSpeechAnim;

	/// <summary>
	/// Perfect shots free play asks for before bowling starts.
	/// </summary>
	public int PERFECT_TARGET = 3;

	/// <summary>
	/// Time scale saved when a hint freezes the game, restored by the overlay button.
	/// </summary>
	private float previousTimescale = 1f;
	private bool waitingForTap;
	private PhaseTwoController phase2;
	private BowlingInteractionSwipe bowlingInteraction;
	private List<string> dialogues = new List<string>();

	private int animShotTap = Animator.StringToHash("playShotTap");
	private int animShotSwipe = Animator.StringToHash("playShotSwipe");
	private int animBallLength = Animator.StringToHash("bowlingLength");
	private int animBallLine = Animator.StringToHash("bowlingLine");
	private int animReset = Animator.StringToHash("reset");
	private int animShow = Animator.StringToHash("show");
	private int animHide = Animator.StringToHash("hide");

	private void Awake()
	{
		overlayButton.onClick.AddListener(delegate
		{
			Time.timeScale = previousTimescale;
		});
		// Got it lets taps through and makes the lesson's shot a boundary.
		btnGotIt.onClick.AddListener(delegate
		{
			Phase2Config phase2Config = default(Phase2Config);
			phase2Config.clickEnabled = true;
			phase2Config.forceBoundary = true;
			phase2.SetPhaseConfig(phase2Config);
			btnGotIt.gameObject.SetActive(false);
			overlayButton.gameObject.SetActive(true);
		});
		coachBackground.enabled = false;
	}

	/// <summary>
	/// The minigame's phases exist once it has woken: child 0 is the delivery, child 1 the shot.
	/// </summary>
	private void Start()
	{
		phase2 = minigameObject.transform.GetChild(1).GetComponent<PhaseTwoController>();
		bowlingInteraction = minigameObject.transform.GetChild(0).GetComponent<CorePhaseOne>().bowlingInteractionObj.GetComponent<BowlingInteractionSwipe>();
	}

	private void Update()
	{
		if (waitingForTap && Input.GetMouseButtonDown(0))
		{
			waitingForTap = false;
		}
	}

	private void DisplayNewSpeech(string speech)
	{
		coachText.text = speech;
		waitingForTap = true;
	}

	/// <summary>
	/// The coach comes on, says each line until a tap, and goes.
	/// </summary>
	private IEnumerator CoachSpeech(params string[] lines)
	{
		coachBackground.enabled = true;
		coachAnim.SetTrigger(animShow);
		yield return Waitings.WAIT_POINT_FIVE;
		coachSpeechAnim.SetTrigger(animShow);
		dialogues.Clear();
		dialogues.AddRange(lines);
		for (int i = 0; i < dialogues.Count; i++)
		{
			DisplayNewSpeech(dialogues[i]);
			while (waitingForTap)
			{
				yield return Waitings.WAIT_POINT_ONE;
			}
		}
		coachText.text = string.Empty;
		coachSpeechAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_THREE;
		coachAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_FIVE;
		coachBackground.enabled = false;
	}

	public IEnumerator CoachEntryMatchStart()
	{
		yield return CoachSpeech(
			"Welcome Champ! Before your first season, let's learn to play.",
			"Press play, then tap when the ball is in the perfect zone to hit it where you tap.");
	}

	public IEnumerator CoachEntryMatchEnd()
	{
		yield return CoachSpeech(
			"Well done Champ! You can bat and bowl now.",
			"Let's build your team.");
	}

	public IEnumerator CoachEntryBowling()
	{
		yield return CoachSpeech(
			"Now it's your turn to bowl.",
			"Tap to pick the length, then draw the line of the ball on the pitch.");
	}

	public IEnumerator CoachEntryFreeBowling()
	{
		yield return CoachSpeech("Bowl a few balls on your own.");
	}

	public IEnumerator CoachEntryFreePlay()
	{
		yield return CoachSpeech("Now bat on your own. Hit " + PERFECT_TARGET + " perfect shots to move on.");
	}

	/// <summary>
	/// Once the ball is in the perfect zone the game freezes on the tap hint, until the player
	/// presses Got it and the overlay.
	/// </summary>
	public IEnumerator TapShotTutorial()
	{
		yield return ShotHint(animShotTap, "You can tap to perform a shot on that direction");
	}

	public IEnumerator SwipeShotTutorial()
	{
		yield return ShotHint(animShotSwipe, "Swipe in any direction to play a shot");
	}

	private IEnumerator ShotHint(int handAnimation, string hint)
	{
		yield return Waitings.WAIT_POINT_FIVE;
		minigameUi.DisablePauseButton();
		BackButtonController.backController.RemoveSubscriber();
		btnGotIt.gameObject.SetActive(true);
		buttonIntroPanel.SetActive(true);
		while (!phase2.gameObject.activeSelf)
		{
			yield return Waitings.END_OF_FRAME;
		}
		buttonIntroPanel.SetActive(false);
		Phase2Config phase2Config = default(Phase2Config);
		phase2Config.clickEnabled = false;
		phase2Config.forceBoundary = true;
		phase2.SetPhaseConfig(phase2Config);
		while (ball.getCurrentTimingState() != BallTimingState.PERFECT)
		{
			yield return Waitings.END_OF_FRAME;
		}
		tutHand.SetTrigger(handAnimation);
		infoText.text = hint;
		infoBox.SetTrigger(animShow);
		previousTimescale = Time.timeScale;
		Time.timeScale = 0f;
		yield return Waitings.WAIT_POINT_ONE;
		overlayButton.gameObject.SetActive(false);
		infoBox.SetTrigger(animHide);
		tutHand.SetTrigger(animReset);
		minigameUi.EnablePauseButton();
	}

	/// <summary>
	/// Walks the player through the length tap and the line swipe of the bowling interaction.
	/// </summary>
	public IEnumerator BowlingTutorial()
	{
		yield return Waitings.WAIT_POINT_FIVE;
		minigameUi.DisablePauseButton();
		BackButtonController.backController.RemoveSubscriber();
		buttonIntroPanelBowling.SetActive(true);
		while (!bowlingInteraction.IsInteractionActive())
		{
			if (buttonIntroPanelBowling.activeSelf && fielderManager.editFSClicked)
			{
				buttonIntroPanelBowling.SetActive(false);
			}
			yield return Waitings.END_OF_FRAME;
		}
		buttonIntroPanelBowling.SetActive(false);
		tutHand.SetTrigger(animBallLength);
		bowlingInfoText.text = "Tap anywhere to select ball length";
		bowlingInfoBox.SetTrigger(animShow);
		while (!bowlingInteraction.IsLengthSelected())
		{
			yield return Waitings.END_OF_FRAME;
		}
		tutHand.SetTrigger(animReset);
		bowlingInfoBox.SetTrigger(animHide);
		bowlingInteraction.SetTargetSlowTimescale(0f);
		while (!bowlingInteraction.IsLerpingTime())
		{
			yield return Waitings.END_OF_FRAME;
		}
		tutHand.SetTrigger(animBallLine);
		bowlingInfoText.text = "Draw the ball line on the pitch";
		bowlingInfoBox.SetTrigger(animShow);
		while (!bowlingInteraction.IsHitPointSet())
		{
			yield return Waitings.END_OF_FRAME;
		}
		tutHand.SetTrigger(animReset);
		bowlingInfoBox.SetTrigger(animHide);
		bowlingInteraction.SetTargetSlowTimescale(0.05f);
		minigameUi.EnablePauseButton();
	}

	/// <summary>
	/// The bowler's meter is filled for the lesson; the hint stays until the player taps it.
	/// </summary>
	public IEnumerator SuperBallTutorial()
	{
		yield return MeterHint(false, "Your super ball meter is full. Tap it to bowl a super ball.");
	}

	public IEnumerator SureSixMeterTutorial()
	{
		yield return MeterHint(true, "Your sure six meter is full. Tap it, then play a shot for a sure six.");
	}

	private IEnumerator MeterHint(bool isBattingInnings, string hint)
	{
		yield return Waitings.WAIT_POINT_FIVE;
		minigameUi.ActivateTutSuperSix();
		minigameUi.FillSureSix(isBattingInnings);
		infoText.text = hint;
		infoBox.SetTrigger(animShow);
		while (!minigameUi.isSureSixMeterActivated())
		{
			yield return Waitings.END_OF_FRAME;
		}
		infoBox.SetTrigger(animHide);
	}

	/// <summary>
	/// Free bowling: the start button and the pause button are the player's again.
	/// </summary>
	public IEnumerator ActivateBowlingUI()
	{
		yield return Waitings.END_OF_FRAME;
		minigameUi.ActivateTutStartButton();
		minigameUi.EnablePauseButton();
		bowlingInfoText.text = string.Empty;
	}

	/// <summary>
	/// Counts this ball's shot on top of perfectCount if the batting meter judged it perfect.
	/// </summary>
	public IEnumerator CheckForPerfectShot(int perfectCount)
	{
		StandaloneTutorial.PERFECT_COUNT = perfectCount;
		perfectShotText.text = "Perfect shots " + perfectCount + "/" + PERFECT_TARGET;
		// The ball of the last lesson is taken back before this one is delivered.
		yield return Waitings.END_OF_FRAME;
		while (!ball.Delivered)
		{
			yield return Waitings.END_OF_FRAME;
		}
		while (ball.Delivered && !BattingMeterFill.battingMeter.ShotPlayed)
		{
			yield return Waitings.END_OF_FRAME;
		}
		if (BattingMeterFill.battingMeter.ShotPlayed && BattingMeterFill.battingMeter.ShotTiming == BallTimingState.PERFECT)
		{
			StandaloneTutorial.PERFECT_COUNT = perfectCount + 1;
			perfectShotText.text = "Perfect shots " + StandaloneTutorial.PERFECT_COUNT + "/" + PERFECT_TARGET;
		}
	}

	public void DeactivateSureSix()
	{
		minigameUi.DeactivateTutSuperSix();
	}
}
