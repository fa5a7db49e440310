/*
 * Drives the guided tutorial on top of the match simulation and minigames. A hand animator points
 * at controls. Coach coroutines show dialogue lines one tap at a time. Shot and bowling coroutines
 * wait on game state before showing hints. Three overlay buttons open info panels for the
 * aggression, speed and lineup controls. Callers run the IEnumerator methods as coroutines.
 * Time.timeScale is frozen while a hint or info panel is up; the prior value is kept in
 * previousTimescale and restored by the overlay button or CloseAllInfoPanels. While an info panel
 * is open, the back button is routed to this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GuidedUIController : MonoBehaviour , IBackButtonSubscriber
{
	public Animator tutHand;
	public Animator infoBox;
	public Animator bowlingInfoBox;
	public Ball ball;
	public Button overlayButton;
	public PhaseTwoController phase2;
	public BowlingInteractionSwipe bowlingInteraction;
	public GameObject buttonIntroPanel;
	public GameObject buttonIntroPanelBowling;
	public Text infoText;
	public Text bowlingInfoText;
	public Button btnGotIt;
	public FielderManager fielderManager;
	public MinigameUIController minigameUi;
	public Button infoBtnSpeed1;
	public Button infoBtnSpeed2;
	public Button infoBtnSpeed3;
	public Button infoBtnAuto;
	public Button infoBtnManual;
	/// <summary>
	/// Scale saved just before time is frozen at 0. The shot tutorials and the three overlay click
	/// handlers write it; the overlay button listener and CloseAllInfoPanels read it back.
	/// Whichever writer ran last decides what scale is restored.
	/// </summary>
	private float previousTimescale;
	public GameObject btnAggression;
	public GameObject btnSpeed;
	public GameObject btnLineup;
	/// <summary>
	/// Found in Awake by child index of the matching control button. EnableSimControlButtons lights
	/// them, and each one is switched off when its overlay is clicked.
	/// </summary>
	private GameObject glowAggression;
	private GameObject glowSpeed;
	private GameObject glowLineup;
	public GameObject overlayButtonsPanel;
	/// <summary>
	/// Children 0, 1 and 2 of overlayButtonsPanel, in that order, so the hierarchy's child order
	/// must match.
	/// </summary>
	private Button btnOverlayAggression;
	private Button btnOverlaySpeed;
	private Button btnOverlayLineup;
	public Transform buttonInfoPanel;
	private GameObject panelAggressionInfo;
	private GameObject panelSpeedInfo;
	private GameObject panelLineupInfo;
	private Button closeAggressionInfo;
	private Button closeSpeedInfo;
	private Button closeLineupInfo;
	public GameObject darkPanel;
	public Text coachText;
	public Image coachBackground;
	public Animator coachAnim;
	public Animator coachSpeechAnim;
	/// <summary>
	/// True from EnableSimControlButtons until DisableSimControlButtons. It stops a repeated enable
	/// from re-lighting glows.
	/// </summary>
	private bool overlayEnabled;
	/// <summary>
	/// DisplayNewSpeech sets this and Update clears it on the next press. The coach coroutines poll
	/// it so each tap advances one line.
	/// </summary>
	private bool waitingForTap;
	public MatchSimRightPanel rightPanel;
	public NewMatchSimUI matchSimUi;
	/// <summary>
	/// Trigger names are hashed once here, so SetTrigger calls pass int ids instead of strings.
	/// </summary>
	private int animFocusAutoSim = Animator.StringToHash("tapOnAutoSim");
	private int animFocusPlayWith = Animator.StringToHash("tapOnPlayWith");
	private int animShotTap = Animator.StringToHash("playShotTap");
	private int animShotSwipe = Animator.StringToHash("playShotSwipe");
	private int animBallLength = Animator.StringToHash("bowlingLength");
	private int animBallLine = Animator.StringToHash("bowlingLine");
	private int animReset = Animator.StringToHash("reset");
	private int animShow = Animator.StringToHash("show");
	private int animHide = Animator.StringToHash("hide");
	/// <summary>
	/// Shared buffer that every coach coroutine clears and refills. Two coach coroutines running at
	/// once would overwrite each other's lines and share one tap flag.
	/// </summary>
	private List<string> dialogues = new List<string>();

	private void Awake()
	{
		// Resumes time after a shot hint froze it at 0.
		overlayButton.onClick.AddListener(delegate
		{
			Time.timeScale = previousTimescale;
		});
		// The shot tutorials turn clicking off once phase two is active. Pressing Got It turns
		// clicking back on, still forcing a boundary, then swaps this button for the overlay that
		// resumes time.
		btnGotIt.onClick.AddListener(delegate
		{
			Phase2Config phase2Config = default(Phase2Config);
			phase2Config.clickEnabled = true;
			phase2Config.forceBoundary = true;
			phase2.SetPhaseConfig(phase2Config);
			btnGotIt.gameObject.SetActive(false);
			overlayButton.gameObject.SetActive(true);
		});
		// Each choice inside an info panel applies its setting and then closes the panels, which
		// also restores the saved time scale.
		infoBtnSpeed1.onClick.AddListener(delegate
		{
			rightPanel.SetSimulationSpeed(0);
			CloseAllInfoPanels();
		});
		infoBtnSpeed2.onClick.AddListener(delegate
		{
			rightPanel.SetSimulationSpeed(1);
			CloseAllInfoPanels();
		});
		infoBtnSpeed3.onClick.AddListener(delegate
		{
			rightPanel.SetSimulationSpeed(2);
			CloseAllInfoPanels();
		});
		infoBtnAuto.onClick.AddListener(delegate
		{
			matchSimUi.SetLineupMode(isAuto: true);
			CloseAllInfoPanels();
		});
		infoBtnManual.onClick.AddListener(delegate
		{
			matchSimUi.SetLineupMode(isAuto: false);
			CloseAllInfoPanels();
		});
		// The info panels are children 1 to 3 of buttonInfoPanel, and each panel's own child 0 is
		// its close button. The lineup glow is child 3 of its button while the other two glows are
		// child 4. Reordering these children in the hierarchy breaks every lookup below.
		panelAggressionInfo = buttonInfoPanel.GetChild(1).gameObject;
		panelSpeedInfo = buttonInfoPanel.GetChild(2).gameObject;
		panelLineupInfo = buttonInfoPanel.GetChild(3).gameObject;
		btnOverlayAggression = overlayButtonsPanel.transform.GetChild(0).GetComponent<Button>();
		btnOverlaySpeed = overlayButtonsPanel.transform.GetChild(1).GetComponent<Button>();
		btnOverlayLineup = overlayButtonsPanel.transform.GetChild(2).GetComponent<Button>();
		glowAggression = btnAggression.transform.GetChild(4).gameObject;
		glowSpeed = btnSpeed.transform.GetChild(4).gameObject;
		glowLineup = btnLineup.transform.GetChild(3).gameObject;
		closeAggressionInfo = panelAggressionInfo.transform.GetChild(0).GetComponent<Button>();
		closeSpeedInfo = panelSpeedInfo.transform.GetChild(0).GetComponent<Button>();
		closeLineupInfo = panelLineupInfo.transform.GetChild(0).GetComponent<Button>();
		btnOverlayAggression.onClick.AddListener(delegate
		{
			BtnOverlayAggressionClicked();
		});
		btnOverlaySpeed.onClick.AddListener(delegate
		{
			BtnOverlaySpeedClicked();
		});
		btnOverlayLineup.onClick.AddListener(delegate
		{
			BtnOverlayLineupClicked();
		});
		closeAggressionInfo.onClick.AddListener(delegate
		{
			CloseAllInfoPanels();
		});
		closeSpeedInfo.onClick.AddListener(delegate
		{
			CloseAllInfoPanels();
		});
		closeLineupInfo.onClick.AddListener(delegate
		{
			CloseAllInfoPanels();
		});
	}

	private void Update()
	{
		// Any press anywhere ends the current line. The check only counts while a line is waiting,
		// so presses at other times change nothing.
		if (waitingForTap && Input.GetMouseButtonDown(0))
		{
			waitingForTap = false;
		}
	}

	public void HandFocusAutoSimBtn()
	{
		tutHand.SetTrigger(animFocusAutoSim);
	}

	public void HandFocusPlayWithBtn()
	{
		tutHand.SetTrigger(animFocusPlayWith);
	}

	public void HandPlayShotTap()
	{
		tutHand.SetTrigger(animShotTap);
	}

	public void HandPlayShotSwipe()
	{
		tutHand.SetTrigger(animShotSwipe);
	}

	public void HandTapSelectBallLength()
	{
		tutHand.SetTrigger(animBallLength);
	}

	public void HandDrawBallLine()
	{
		tutHand.SetTrigger(animBallLine);
	}

	public void HandReset()
	{
		tutHand.SetTrigger(animReset);
	}

	/// <summary>
	/// Shows one line and arms waitingForTap; the caller must then poll the flag until Update
	/// clears it.
	/// </summary>
	private void DisplayNewSpeech(string speech)
	{
		coachText.text = speech;
		waitingForTap = true;
	}

	/// <summary>
	/// Shows the backdrop and coach, waits, then opens the speech bubble. Each line stays until a
	/// tap, polled every WAIT_POINT_ONE. The bubble, coach and backdrop are then hidden in that
	/// order, with waits between the triggers.
	/// </summary>
	public IEnumerator CoachEntryMatchStart()
	{
		coachBackground.enabled = true;
		coachAnim.SetTrigger(animShow);
		yield return Waitings.WAIT_POINT_FIVE;
		coachSpeechAnim.SetTrigger(animShow);
		dialogues.Clear();
		dialogues.Add("Champ, your team is batting first in this match.");
		dialogues.Add("Select your batsmen wisely and send them to play.");
		for (int i = 0; i < dialogues.Count; i++)
		{
			DisplayNewSpeech(dialogues[i]);
			while (waitingForTap)
			{
				yield return Waitings.WAIT_POINT_ONE;
			}
		}
		coachSpeechAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_THREE;
		coachAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_FIVE;
		coachBackground.enabled = false;
	}

	/// <summary>
	/// Same show, tap-through and hide sequence as CoachEntryMatchStart, with two lines.
	/// </summary>
	public IEnumerator CoachEntryOneDown()
	{
		coachBackground.enabled = true;
		coachAnim.SetTrigger(animShow);
		yield return Waitings.WAIT_POINT_FIVE;
		coachSpeechAnim.SetTrigger(animShow);
		dialogues.Clear();
		dialogues.Add("I'm sure you are excited to play as a player in an innings.");
		dialogues.Add("You can do so with the Play button but it will cost you Energy. Energy is vital in the game.");
		for (int i = 0; i < dialogues.Count; i++)
		{
			DisplayNewSpeech(dialogues[i]);
			while (waitingForTap)
			{
				yield return Waitings.WAIT_POINT_ONE;
			}
		}
		coachSpeechAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_THREE;
		coachAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_FIVE;
		coachBackground.enabled = false;
	}

	/// <summary>
	/// Same sequence as CoachEntryMatchStart, with two lines about the simulation controls.
	/// </summary>
	public IEnumerator CoachEntryContinueBattingInnings()
	{
		coachBackground.enabled = true;
		coachAnim.SetTrigger(animShow);
		yield return Waitings.WAIT_POINT_FIVE;
		coachSpeechAnim.SetTrigger(animShow);
		dialogues.Clear();
		dialogues.Add("Have a look at these buttons to control how the simulation will progress.");
		dialogues.Add("Manage your team and energy wisely for the rest of the innings");
		for (int i = 0; i < dialogues.Count; i++)
		{
			DisplayNewSpeech(dialogues[i]);
			while (waitingForTap)
			{
				yield return Waitings.WAIT_POINT_ONE;
			}
		}
		coachSpeechAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_THREE;
		coachAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_FIVE;
		coachBackground.enabled = false;
	}

	/// <summary>
	/// Same sequence as CoachEntryMatchStart, with two lines introducing bowling.
	/// </summary>
	public IEnumerator CoachEntryBowlingStart()
	{
		coachBackground.enabled = true;
		coachAnim.SetTrigger(animShow);
		yield return Waitings.WAIT_POINT_FIVE;
		coachSpeechAnim.SetTrigger(animShow);
		dialogues.Clear();
		dialogues.Add("It's time to bowl. Let's see how our bowlers do on the field.");
		dialogues.Add("Let's bowl an over by playing manually with a bowler.");
		for (int i = 0; i < dialogues.Count; i++)
		{
			DisplayNewSpeech(dialogues[i]);
			while (waitingForTap)
			{
				yield return Waitings.WAIT_POINT_ONE;
			}
		}
		coachSpeechAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_THREE;
		coachAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_FIVE;
		coachBackground.enabled = false;
	}

	/// <summary>
	/// Same sequence as CoachEntryMatchStart, but with a single line, so one tap closes it.
	/// </summary>
	public IEnumerator CoachEntryContinueBowlingInnings()
	{
		coachBackground.enabled = true;
		coachAnim.SetTrigger(animShow);
		yield return Waitings.WAIT_POINT_FIVE;
		coachSpeechAnim.SetTrigger(animShow);
		dialogues.Clear();
		dialogues.Add("Manage your bowlers carefully. We have to win this match, CHamp!");
		for (int i = 0; i < dialogues.Count; i++)
		{
			DisplayNewSpeech(dialogues[i]);
			while (waitingForTap)
			{
				yield return Waitings.WAIT_POINT_ONE;
			}
		}
		coachSpeechAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_THREE;
		coachAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_FIVE;
		coachBackground.enabled = false;
	}

	/// <summary>
	/// Picks one of two lines by isWon, then runs the same one-tap sequence.
	/// </summary>
	public IEnumerator CoachEntryMatchEnd(bool isWon)
	{
		coachBackground.enabled = true;
		coachAnim.SetTrigger(animShow);
		yield return Waitings.WAIT_POINT_FIVE;
		coachSpeechAnim.SetTrigger(animShow);
		dialogues.Clear();
		if (isWon)
		{
			dialogues.Add("Well done Champ! We won this match. Congrats!!!");
		}
		else
		{
			dialogues.Add("We lost the match Champ but don't worry, we will get 'em next time.");
		}
		for (int i = 0; i < dialogues.Count; i++)
		{
			DisplayNewSpeech(dialogues[i]);
			while (waitingForTap)
			{
				yield return Waitings.WAIT_POINT_ONE;
			}
		}
		coachSpeechAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_THREE;
		coachAnim.SetTrigger(animHide);
		yield return Waitings.WAIT_POINT_FIVE;
		coachBackground.enabled = false;
	}

	/// <summary>
	/// Disables pause and removes the back-button subscriber, shows Got It and the intro panel,
	/// then checks each frame until the phase two object is active.
	/// </summary>
	public IEnumerator TapShotTutorial()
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
		// With clicking off and a boundary forced, the coroutine waits for the ball's timing state
		// to reach PERFECT. It then freezes time and shows the tap hint; the Got It listener
		// re-enables clicking.
		Phase2Config phase2Config = default(Phase2Config);
		phase2Config.clickEnabled = false;
		phase2Config.forceBoundary = true;
		Phase2Config config = phase2Config;
		phase2.SetPhaseConfig(config);
		while (ball.getCurrentTimingState() != BallTimingState.PERFECT)
		{
			yield return Waitings.END_OF_FRAME;
		}
		HandPlayShotTap();
		infoText.text = "You can tap to perform a shot on that direction";
		infoBox.SetTrigger(animShow);
		// Saved so the overlay button listener can restore it when the player taps.
		previousTimescale = Time.timeScale;
		Time.timeScale = 0f;
		yield return Waitings.WAIT_POINT_ONE;
		overlayButton.gameObject.SetActive(value: false);
		infoBox.SetTrigger(animHide);
		HandReset();
		minigameUi.EnablePauseButton();
	}

	/// <summary>
	/// Same flow as TapShotTutorial, but with the swipe hand animation and the swipe text.
	/// </summary>
	public IEnumerator SwipeShotTutorial()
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
		Phase2Config config = phase2Config;
		phase2.SetPhaseConfig(config);
		while (ball.getCurrentTimingState() != BallTimingState.PERFECT)
		{
			yield return Waitings.END_OF_FRAME;
		}
		HandPlayShotSwipe();
		infoText.text = "Swipe in any direction to play a shot";
		infoBox.SetTrigger(animShow);
		previousTimescale = Time.timeScale;
		Time.timeScale = 0f;
		yield return Waitings.WAIT_POINT_ONE;
		overlayButton.gameObject.SetActive(value: false);
		infoBox.SetTrigger(animHide);
		HandReset();
		minigameUi.EnablePauseButton();
	}

	/// <summary>
	/// Checks each frame until the bowling interaction starts, hiding the intro panel early if the
	/// fielder edit was clicked meanwhile. It then walks two steps, length tap and line draw,
	/// showing a hint for each and waiting on the interaction's state flags.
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
				buttonIntroPanelBowling.SetActive(value: false);
			}
			yield return Waitings.END_OF_FRAME;
		}
		buttonIntroPanelBowling.SetActive(false);
		HandTapSelectBallLength();
		bowlingInfoText.text = "Tap anywhere to select ball length";
		bowlingInfoBox.SetTrigger(animShow);
		while (!bowlingInteraction.IsLengthSelected())
		{
			yield return Waitings.END_OF_FRAME;
		}
		HandReset();
		bowlingInfoBox.SetTrigger(animHide);
		// The target slow time scale is 0 for the line-draw step and is set to 0.05 once the hit
		// point is set. The line hint appears only after IsLerpingTime reports true.
		bowlingInteraction.SetTargetSlowTimescale(0f);
		while (!bowlingInteraction.IsLerpingTime())
		{
			yield return Waitings.END_OF_FRAME;
		}
		HandDrawBallLine();
		bowlingInfoText.text = "Draw the ball line on the pitch";
		bowlingInfoBox.SetTrigger(animShow);
		while (!bowlingInteraction.IsHitPointSet())
		{
			yield return Waitings.END_OF_FRAME;
		}
		HandReset();
		bowlingInfoBox.SetTrigger(animHide);
		bowlingInteraction.SetTargetSlowTimescale(0.05f);
		minigameUi.EnablePauseButton();
	}

	/// <summary>
	/// Hides the three control buttons and makes their overlays non-interactive. It clears
	/// overlayEnabled so the next enable runs in full, then hides the overlay panel through
	/// MinigameStarts.
	/// </summary>
	public void DisableSimControlButtons()
	{
		btnAggression.SetActive(value: false);
		btnSpeed.SetActive(value: false);
		btnLineup.SetActive(value: false);
		btnOverlayAggression.interactable = false;
		btnOverlaySpeed.interactable = false;
		btnOverlayLineup.interactable = false;
		overlayEnabled = false;
		MinigameStarts();
	}

	public void EnableSimControlButtons()
	{
		// Early return when already enabled, so a repeat call does not re-light glows that clicks
		// have turned off.
		if (overlayEnabled)
		{
			return;
		}
		btnAggression.SetActive(value: true);
		btnSpeed.SetActive(value: true);
		btnLineup.SetActive(value: true);
		btnOverlayAggression.interactable = true;
		btnOverlaySpeed.interactable = true;
		btnOverlayLineup.interactable = true;
		glowAggression.SetActive(value: true);
		glowSpeed.SetActive(value: true);
		glowLineup.SetActive(value: true);
		overlayEnabled = true;
		MinigameEnds();
	}

	public void MinigameStarts()
	{
		overlayButtonsPanel.SetActive(value: false);
	}

	public void MinigameEnds()
	{
		overlayButtonsPanel.SetActive(value: true);
	}

	/// <summary>
	/// Routes the back button here and dims the screen. It removes this control's glow and overlay
	/// and opens its info panel, then saves the current scale and freezes time.
	/// </summary>
	private void BtnOverlayAggressionClicked()
	{
		BackButtonController.backController.AddSubscriber(this);
		darkPanel.SetActive(value: true);
		glowAggression.SetActive(value: false);
		btnOverlayAggression.gameObject.SetActive(value: false);
		panelAggressionInfo.SetActive(value: true);
		previousTimescale = Time.timeScale;
		Time.timeScale = 0f;
	}

	private void BtnOverlaySpeedClicked()
	{
		BackButtonController.backController.AddSubscriber(this);
		darkPanel.SetActive(value: true);
		glowSpeed.SetActive(value: false);
		btnOverlaySpeed.gameObject.SetActive(value: false);
		panelSpeedInfo.SetActive(value: true);
		previousTimescale = Time.timeScale;
		Time.timeScale = 0f;
	}

	private void BtnOverlayLineupClicked()
	{
		BackButtonController.backController.AddSubscriber(this);
		darkPanel.SetActive(value: true);
		glowLineup.SetActive(value: false);
		btnOverlayLineup.gameObject.SetActive(value: false);
		panelLineupInfo.SetActive(value: true);
		previousTimescale = Time.timeScale;
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Closes every panel, whichever was open, and hands the back button back to scene handling. It
	/// restores the saved time scale. Reached from the close buttons, the choice buttons and
	/// BackPressed.
	/// </summary>
	public void CloseAllInfoPanels()
	{
		BackButtonController.backController.AddBackSceneSuscriber();
		darkPanel.SetActive(value: false);
		panelAggressionInfo.SetActive(value: false);
		panelSpeedInfo.SetActive(value: false);
		panelLineupInfo.SetActive(value: false);
		Time.timeScale = previousTimescale;
	}

	/// <summary>
	/// IBackButtonSubscriber callback, live after an overlay click registers this object.
	/// </summary>
	public void BackPressed()
	{
		CloseAllInfoPanels();
	}
}
