/*
 * Runs the decision stage of each delivery and hands the chosen ball to the parent BattingMinigame
 * through BallDecisionDone. StartPhaseOne caches the scene actors, resets them in PhaseOneBegin,
 * picks the bowling side and shows either batting or bowling controls. When the start button is
 * pressed, an AI bowler path builds the ball in PlayBall. A player bowler path starts the bowling
 * interaction, which leads to StartBowling reading its result, or it hands off to the super ball
 * phase. Both paths fill the shared nextBallData and nextBallNoBall fields and finish in
 * NotifyInvoker, so StartPhaseOne must run before any button or listener call.
 */
using System.Collections;
using System.Collections.Generic;
using Minigame;
using UnityEngine;
using UnityEngine.UI;

public class CorePhaseOne : MonoBehaviour, BowlingInteractionListener, PhaseOne
{
	private Phase1Config phaseConfig;

	private Phase1Config defaultPhase1Config;

	/// <summary>
	/// Input for the current ball, stored by StartPhaseOne; isAI true means the AI bowls and the
	/// player bats.
	/// </summary>
	private BallDecisionPhaseInput jataInput;

	private Minigame.BallData ballData;

	/// <summary>
	/// Cleared at each StartPhaseOne, then filled by SetAIBallData or StartBowling and sent out by
	/// NotifyInvoker.
	/// </summary>
	private Minigame.BallData nextBallData;

	private AIBowlingData aiBallData;

	private Bowler bowler;

	private Striker batsman;

	private NewBatsman nonStrikerBatsman;

	private WicketKeeper keeper;

	private CameraAnimationManager cameraController;

	private Animator umpire;

	private Ball ball;

	private FielderManager fielderManager;

	private BattingMinigame invoker;

	private ZoneController zoneController;

	private IAudioController audioController;

	private IBowlingInteraction bowlingInteraction;

	private HelpSection help;

	private RunningBetweenWicket rbw;

	private IMinigameUI minigameUI;

	private Animator bowlerAnim;

	private Animator strikerAnim;

	public BowlingAI aiBowlingBalance;

	private AdjustBowlingTiming adjustBowlingTimingMeter;

	private Animator loftBtnAnimator;

	private readonly int hidden = Animator.StringToHash("hidden");

	private readonly int visible = Animator.StringToHash("visible");

	private readonly int isLoftedHash = Animator.StringToHash("isLofted");

	private readonly int resetHash = Animator.StringToHash("reset");

	private readonly int playBallHash = Animator.StringToHash("playBall");

	/// <summary>
	/// True for over the wicket. Flipped by the side toggle, used by DecideBowlingEndSide for a
	/// player bowler, and passed to SuperBallPhase.
	/// </summary>
	private bool otw = true;

	/// <summary>
	/// Normalized times in the bowler's run-up animation at which a footstep sound plays, used in
	/// order one entry at a time.
	/// </summary>
	private float[] spinerFootstapeTimes = new float[5] { 0.41f, 0.51f, 0.63f, 0.76f, 0.8f };

	private float[] pacerFootstepTimes = new float[9] { 0.4f, 0.1f, 0.18f, 0.24f, 0.33f, 0.42f, 0.46f, 0.55f, 0.6f };

	private bool superBallActivated;

	private bool nextBallNoBall;

	/// <summary>
	/// AI deliveries so far, passed to the AI to choose each ball; incremented only in
	/// NotifyInvoker when isAI and reset only in Awake.
	/// </summary>
	private int numOfBallsBatted;

	/// <summary>
	/// Pace or spin ball position from the zone controller, flattened to ground height (y = 0).
	/// </summary>
	private Vector3 currentGultiPos;

	[Header("Buttons")]
	public Button startBatting;

	public Button loftedBtn;

	public Button toggleBowlingButton;

	[Header("Bowling Interaction")]
	public RectTransform dropZone;

	public RectTransform pitchAngleArrow;

	public BowlingQualityMeter bowlingQualityMeter;

	public GameObject bowlingInteractionObj;

	public GameObject ballCollisionPlane;

	[Header("Batting Interaction")]
	public GameObject battingMeter;

	[Header("Misc")]
	public CardSelectionUIController cardSelection;

	public ComboManager comboManager;

	/// <summary>
	/// Wires the buttons and builds the default config (15 fps, loft button shown, no middle-stump
	/// ball), then hides the object until SetActive(true) is called.
	/// </summary>
	private void Awake()
	{
		audioController = AudioController.GetAudioController();
		rbw = base.transform.parent.GetComponent<RunningBetweenWicket>();
		loftBtnAnimator = loftedBtn.GetComponent<Animator>();
		loftedBtn.onClick.AddListener(delegate
		{
			LoftedButtonClicked();
		});
		toggleBowlingButton.onClick.AddListener(delegate
		{
			otw = !otw;
			if (otw)
			{
				SetToOverTheWicketBowling();
			}
			else
			{
				SetToRoundTheWicketBowling();
			}
			// Mirrors the toggle's first child icon on x (1 becomes -1 and back) so it shows the
			// current side; y and z are forced to 1.
			float x2 = toggleBowlingButton.transform.GetChild(0).localScale.x;
			x2 *= -1f;
			toggleBowlingButton.transform.GetChild(0).localScale = new Vector3(x2, 1f, 1f);
		});
		startBatting.onClick.AddListener(delegate
		{
			StartBattingClicked();
		});
		invoker = base.transform.parent.GetComponent<BattingMinigame>();
		numOfBallsBatted = 0;
		bowlingInteraction = bowlingInteractionObj.GetComponent<IBowlingInteraction>();
		adjustBowlingTimingMeter = new AdjustBowlingTiming();
		defaultPhase1Config = default(Phase1Config);
		defaultPhase1Config.startFrameRate = 15;
		defaultPhase1Config.loftButtonActive = true;
		defaultPhase1Config.middleStampBall = false;
		// Makes the defaults current without touching the frame rate; PhaseOneBegin applies
		// phaseConfig.startFrameRate later.
		SetDefaultPhaseConfig();
		base.gameObject.SetActive(false);
	}

	public void SetMinigameUI(IMinigameUI minigameUI)
	{
		this.minigameUI = minigameUI;
	}

	public Vector3 CurrentGultiPos
	{
		get
		{
			return currentGultiPos;
		}
	}

	public Vector3 GetGultiPos()
	{
		return currentGultiPos;
	}

	public void SetActive(bool active)
	{
		base.gameObject.SetActive(active);
	}

	/// <summary>
	/// Applies the frame rate immediately, unlike SetDefaultPhaseConfig.
	/// </summary>
	public void SetPhaseConfig(Phase1Config phaseConfig)
	{
		this.phaseConfig = phaseConfig;
		Application.targetFrameRate = phaseConfig.startFrameRate;
	}

	public void SetDefaultPhaseConfig()
	{
		phaseConfig = defaultPhase1Config;
	}

	/// <summary>
	/// Flips the lofted flag stored in the loft button's animator, so each click toggles between
	/// lofted and not lofted.
	/// </summary>
	private void LoftedButtonClicked()
	{
		bool @bool = loftBtnAnimator.GetBool(isLoftedHash);
		loftBtnAnimator.SetBool(isLoftedHash, !@bool);
	}

	public void StartPhaseOne(BallDecisionPhaseInput phase1Input)
	{
		jataInput = phase1Input;
		// Clears the previous ball so values from the last delivery never leak into this one.
		nextBallData = default(Minigame.BallData);
		comboManager.enableCombo();
		GetActors();
		int num = Random.Range(0, 2);
		PhaseOneBegin();
	}

	public MeterConfig GetBowlingQualityMeterConfig()
	{
		// Meter speeds and green zones both come from the current bowler, so jataInput must be set
		// first.
		BowlingMeterSpeed meterSpeeds = adjustBowlingTimingMeter.GetBowlingMeterSpeedConfig(jataInput.bowler);
		BowlingMeterGreenZone greenZones = adjustBowlingTimingMeter.GetBowlingMeterGreenZones(jataInput.bowler);
		return new MeterConfig
		{
			greenZones = greenZones,
			meterSpeeds = meterSpeeds
		};
	}

	private void GetActors()
	{
		// Actors are fetched from RunTimeData once, keyed on bowler being null; later balls reuse
		// the cached references.
		if (bowler == null)
		{
			bowler = RunTimeData.instance.Bowler;
			keeper = RunTimeData.instance.WicketKeeper;
			ball = RunTimeData.instance.Ball;
			batsman = RunTimeData.instance.Batsman;
			nonStrikerBatsman = RunTimeData.instance.NonStriker;
			fielderManager = RunTimeData.instance.FielderManager;
			cameraController = RunTimeData.instance.cameraAnimManager;
			umpire = RunTimeData.instance.Umpire;
			zoneController = RunTimeData.instance.ZoneController;
			bowlerAnim = bowler.GetAnimator();
			strikerAnim = batsman.GetAnimator();
		}
	}

	/// <summary>
	/// Checks run in priority order: no GameController or round the wicket disabled means over the
	/// wicket; an AI bowler goes round the wicket with 40% chance; a player bowler follows otw.
	/// </summary>
	private void DecideBowlingEndSide()
	{
		if (GameController.Controller() == null)
		{
			SetToOverTheWicketBowling();
		}
		else if (!GameController.Controller().isRoundTheWicketEnabled)
		{
			SetToOverTheWicketBowling();
		}
		else if (jataInput.isAI)
		{
			// For example, a roll of 0.3 gives round the wicket and a roll of 0.7 gives over the
			// wicket.
			if (Random.Range(0f, 1f) < 0.4f)
			{
				SetToRoundTheWicketBowling();
			}
			else
			{
				SetToOverTheWicketBowling();
			}
		}
		else if (otw)
		{
			SetToOverTheWicketBowling();
		}
		else
		{
			SetToRoundTheWicketBowling();
		}
	}

	private void UpdateGultiPos(Minigame.BowlerType type)
	{
		if (type == Minigame.BowlerType.PACER)
		{
			currentGultiPos = zoneController.PaceBallPosition;
		}
		else
		{
			currentGultiPos = zoneController.SpinBallPosition;
		}
		currentGultiPos.y = 0f;
	}

	private void PhaseOneBegin()
	{
		// Left-handed setup only when the mode is enabled and the striker is left-handed; without
		// a GameController it stays right-handed.
		bool flag = false;
		if (GameController.Controller() != null)
		{
			flag = GameController.Controller().isLeftHandModeEnabled && jataInput.strikerBatsman.batsmanType == Minigame.PlayingHand.LEFT;
		}
		Application.targetFrameRate = phaseConfig.startFrameRate;
		Time.timeScale = 1f;
		batsman.resetAnim();
		nonStrikerBatsman.ResetAnim();
		bowler.actAsBowler();
		keeper.ActAsWicketKeeper();
		keeper.ResetKeeper();
		fielderManager.ResetFielders(false, flag);
		RunTimeData.instance.StampController.ResetStamp();
		RunTimeData.instance.BowlerStampController.ResetStamp();
		// The side is chosen before the keeper, ball and bowler are initiated below.
		DecideBowlingEndSide();
		UpdateGultiPos(jataInput.bowler.bowlerType);
		if (flag)
		{
			batsman.SetToLeftHand();
			aiBowlingBalance.BowlingToLeftHandedBatsman();
		}
		else
		{
			batsman.SetToRightHand();
			aiBowlingBalance.BowlingToRightHandedBatsman();
		}
		keeper.Initiate(jataInput.bowler.bowlerType, flag);
		ball.ResetBall();
		bowler.Initiate(jataInput.bowler.bowlerType);
		batsman.ActivatePadCollider();
		ballCollisionPlane.gameObject.SetActive(false);
		dropZone.gameObject.SetActive(false);
		bowler.grabThisBall(ball);
		bowler.ResetBowler();
		zoneController.EnableCollider();
		umpire.SetTrigger(resetHash);
		cameraController.ActivatePhaseOne(jataInput.bowler.bowlerType == Minigame.BowlerType.SPINNER);
		bowlingQualityMeter.gameObject.SetActive(false);
		// The start button appears only after a one-step wait, so it can't be pressed during the
		// reset.
		StartCoroutine(enableStartBattingButton());
		// When the AI bowls the player bats, so batting controls are shown; otherwise bowling
		// controls are shown.
		if (jataInput.isAI)
		{
			SetButtonStatusForBatting();
		}
		else
		{
			SetButtonStatusForBowling();
		}
		ball.TrailRendererTime(0.24f);
	}

	/// <summary>
	/// Re-initiates the bowler and recomputes the gulti position after moving the zones, since
	/// UpdateGultiPos reads the zone controller's positions.
	/// </summary>
	public void SetToOverTheWicketBowling()
	{
		zoneController.GoOverTheWicket();
		bowler.Initiate(jataInput.bowler.bowlerType);
		aiBowlingBalance.GoOverTheWicket();
		nonStrikerBatsman.SetOTWNonstriker();
		UpdateGultiPos(jataInput.bowler.bowlerType);
	}

	public void SetToRoundTheWicketBowling()
	{
		zoneController.GoRoundTheWicket();
		bowler.Initiate(jataInput.bowler.bowlerType);
		aiBowlingBalance.GoRoundTheWicket();
		nonStrikerBatsman.SetRTWNonstriker();
		UpdateGultiPos(jataInput.bowler.bowlerType);
	}

	private void SetButtonStatusForBatting()
	{
		RunTimeData.instance.FielderManager.isPlayerBatting = true;
		loftedBtn.gameObject.SetActive(phaseConfig.loftButtonActive);
		battingMeter.SetActive(true);
		cardSelection.ShowBattingCards();
		toggleBowlingButton.gameObject.SetActive(false);
	}

	private void SetButtonStatusForBowling()
	{
		RunTimeData.instance.FielderManager.isPlayerBatting = false;
		loftedBtn.gameObject.SetActive(false);
		battingMeter.SetActive(false);
		cardSelection.ShowBowlingCards();
		// The side toggle is offered only when a GameController exists and round the wicket is
		// enabled.
		toggleBowlingButton.gameObject.SetActive(GameController.Controller() != null && GameController.Controller().isRoundTheWicketEnabled);
	}

	private IEnumerator enableStartBattingButton()
	{
		yield return Waitings.WAIT_ONE;
		startBatting.gameObject.SetActive(true);
	}

	/// <summary>
	/// Raises the frame rate to 30 for play, then branches: the AI bowls via PlayBall, the super
	/// ball phase takes over, or the player's bowling interaction starts.
	/// </summary>
	private void StartBattingClicked()
	{
		Application.targetFrameRate = 30;
		if (cardSelection.cardSelectionPanel.gameObject.activeInHierarchy)
		{
			cardSelection.HideCards();
		}
		if (jataInput.isAI)
		{
			StartCoroutine(PlayBall());
		}
		else if (minigameUI.IsSuperActivated())
		{
			invoker.SuperBallPhase(otw);
			DeactivateSideToggleButton();
		}
		else
		{
			InitInteraction();
		}
	}

	/// <summary>
	/// This object is passed as the listener to StartInteraction; this entry starts the delivery
	/// once bowling should begin.
	/// </summary>
	public void NotifiedToStartBowling()
	{
		StartCoroutine(StartBowling());
	}

	private void InitInteraction()
	{
		toggleBowlingButton.gameObject.SetActive(false);
		startBatting.gameObject.SetActive(false);
		cameraController.PlayBall();
		// The bowler's card booster is added to stamina and accuracy before the interaction
		// receives the bowler.
		Minigame.BowlerBooster bowlerBooster = CardConsumption.GetInstance().GetBowlerBooster(jataInput.bowler.name);
		jataInput.bowler.stamina += bowlerBooster.stamina;
		jataInput.bowler.accuracy += bowlerBooster.accuracy;
		bowlingInteraction.StartInteraction(this, jataInput.bowler);
	}

	/// <summary>
	/// The order matters: the interaction is finalized only after the swipe starts, and its result
	/// is read only after the interaction start. Speed, spin and force are then set before the
	/// invoker is notified.
	/// </summary>
	private IEnumerator StartBowling()
	{
		comboManager.closeComboText();
		fielderManager.ReadyFielders();
		umpire.SetTrigger(playBallHash);
		yield return Waitings.WAIT_ONE;
		bowler.BowlingAnimation();
		yield return StartCoroutine(bowler.lookForBowlingSwipeStart());
		bowlingInteraction.FinalizeInteraction();
		yield return StartCoroutine(bowler.lookForBowlingInteractionStart());
		nextBallData = bowlingInteraction.GetInteractionResult();
		nextBallNoBall = bowlingInteraction.isNoBall();
		bowler.SetSpeedAndSpin(nextBallData);
		bowler.DecideBallForce();
		NotifyInvoker();
	}

	/// <summary>
	/// SetAIBallData runs first so that ball.IsCritical and nextBallData are ready before the
	/// bowler's speed, spin and force are set.
	/// </summary>
	private IEnumerator PlayBall()
	{
		SetAIBallData();
		ball.IsCritical = aiBallData.isCritical;
		startBatting.gameObject.SetActive(false);
		pitchAngleArrow.gameObject.SetActive(false);
		comboManager.closeComboText();
		fielderManager.ReadyFielders();
		cameraController.PlayBall();
		umpire.SetTrigger(playBallHash);
		yield return Waitings.WAIT_POINT_ONE;
		bowler.BowlingAnimation();
		// Footsteps are timed against the bowler animation that was just started.
		BowlerFootStep(jataInput.bowler.bowlerType == Minigame.BowlerType.PACER);
		MinigameUIController.uiController.WaitToDeactivateMinimap();
		bowler.SetSpeedAndSpin(nextBallData);
		bowler.DecideBallForce();
		yield return StartCoroutine(bowler.lookForInteractionStart());
		NotifyInvoker();
	}

	private void BowlerFootStep(bool isPacer)
	{
		if (isPacer)
		{
			StartCoroutine(FootStepOfPaceBowler());
		}
		else
		{
			StartCoroutine(FootStepOfSpinBowler());
		}
	}

	private IEnumerator FootStepOfSpinBowler()
	{
		// At most one footstep plays per frame, because targetTime advances and the loop yields.
		// For example, the spinner plays five sounds at 0.41 through 0.8, stopping early if the
		// animation reaches 1.
		int count = 0;
		float targetTime = spinerFootstapeTimes[count];
		while (bowlerAnim.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
		{
			AnimatorStateInfo currentAnimatorStateInfo = bowlerAnim.GetCurrentAnimatorStateInfo(0);
			if (currentAnimatorStateInfo.normalizedTime >= targetTime)
			{
				audioController.PlayMinigameSounds(MinigameSounds.FOOTSTEP);
				count++;
				if (count >= spinerFootstapeTimes.Length)
				{
					yield break;
				}
				targetTime = spinerFootstapeTimes[count];
			}
			yield return Waitings.END_OF_FRAME;
		}
	}

	private IEnumerator FootStepOfPaceBowler()
	{
		// Same stepping as the spinner version, but walks the pacer table.
		int count = 0;
		float targetTime = pacerFootstepTimes[count];
		while (bowlerAnim.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
		{
			AnimatorStateInfo currentAnimatorStateInfo = bowlerAnim.GetCurrentAnimatorStateInfo(0);
			if (currentAnimatorStateInfo.normalizedTime >= targetTime)
			{
				audioController.PlayMinigameSounds(MinigameSounds.FOOTSTEP);
				count++;
				if (count >= pacerFootstepTimes.Length)
				{
					yield break;
				}
				targetTime = pacerFootstepTimes[count];
			}
			yield return Waitings.END_OF_FRAME;
		}
	}

	private void SetAIBallData()
	{
		aiBallData = aiBowlingBalance.GetAiBowlingData(jataInput.bowler, numOfBallsBatted);
		// A middle-stump config replaces the normal AI choice entirely.
		if (phaseConfig.middleStampBall)
		{
			aiBallData = aiBowlingBalance.GetAiBallDataMiddleStamp(jataInput.bowler, numOfBallsBatted);
		}
		// Only speed, swing and drop point are copied into nextBallData; the no-ball flag goes to
		// nextBallNoBall.
		nextBallData.ballSpeed = aiBallData.ballSpeed;
		nextBallData.ballSwing = aiBallData.ballSwing;
		nextBallData.dropPoint = aiBallData.dropZone;
		nextBallNoBall = aiBallData.isNoBall;
	}

	/// <summary>
	/// Packs the ball and no-ball flag and counts the ball only for AI deliveries. The keeper is
	/// readied before the invoker receives the decision.
	/// </summary>
	public void NotifyInvoker()
	{
		BallDecisionPhaseOutput ballDecisionPhaseOutput = default(BallDecisionPhaseOutput);
		ballDecisionPhaseOutput.ballData = nextBallData;
		ballDecisionPhaseOutput.isNoBall = nextBallNoBall;
		if (jataInput.isAI)
		{
			numOfBallsBatted++;
		}
		keeper.readyForCatching();
		invoker.BallDecisionDone(ballDecisionPhaseOutput);
	}

	public void DeactivateSideToggleButton()
	{
		toggleBowlingButton.gameObject.SetActive(false);
	}
}
