/*
 * Plays out the umpire's answer to a fielding appeal and reports the result back to the
 * BattingMinigame on the parent object. StartAppealing builds a PhaseThreeOutput and picks a path.
 * LBW and run-out appeals each get a coroutine that plays umpire, fielder and camera animations
 * and fills in the wicket type and runs. Any other appeal type is reported as not out at once.
 * Every path ends in either SendBatsmanToPavilion or PhaseThreeCompleted. Awake resolves
 * components from the parent and the decision panel, and InitiateData fetches the camera manager
 * and keeper from RunTimeData on the first appeal.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class AppealController : MonoBehaviour
{
	private static readonly int runOutSad2 = Animator.StringToHash("runOutSad2");

	private static readonly int sadFieldersA = Animator.StringToHash("notOutA");
	private static readonly int sadFieldersB = Animator.StringToHash("notOutB");
	private static readonly int sadFieldersC = Animator.StringToHash("notOutC");
	private static readonly int sadFieldersD = Animator.StringToHash("notOutD");
	private static readonly int sadFieldersE = Animator.StringToHash("notOutE");

	private static readonly int happyFieldersA = Animator.StringToHash("outA");
	private static readonly int happyFieldersB = Animator.StringToHash("outB");
	private static readonly int happyFieldersC = Animator.StringToHash("outC");

	private static readonly int umpireOut = Animator.StringToHash("out");
	private static readonly int umpireNotOut = Animator.StringToHash("notout");
	private static readonly int outComeShow = Animator.StringToHash("show");

	private static readonly int thirdUmpire = Animator.StringToHash("third_umpire");

	/// <summary>
	/// Trigger tables indexed by fielder position: fielder i plays entry i. The loops that read
	/// them require the fielder count to be at most nine.
	/// </summary>
	private static readonly int[] sadFielders = new int[9];
	private static readonly int[] happyFielders = new int[9];

	public Animator umpireAnim;
	public Animator legUmpireAnim;

	public NewBatsman striker;

	public NewBatsman nonStriker;

	[Header("Decision Panel")]
	public GameObject dicisionPanel;

	public Text outcomeText;
	public Sprite redLight;
	public Sprite greenLight;
	public Sprite greyLight;

	private Image decisionRed;
	private Image decisionGreen;
	private Text decisionText;
	private Animator strikerAnimator;

	private Animator animator;

	/// <summary>
	/// Normal leg-umpire spot. ResetUmpire restores it after the third-umpire sequence, which moves
	/// the umpire to legUmpireSec.
	/// </summary>
	private Vector3 legUmpireMain = new Vector3(4.07f, 0, -15.47f);

	private Vector3 legUmpireSec = new Vector3(-7.26f, 0, -1);
	/// <summary>
	/// Points where BatsMenInTheMiddle places both batsmen while the run-out board is shown.
	/// </summary>
	private Vector3 strikerPos     = new Vector3(-0.97f, 0f, 1.3f);
	private Vector3 nonStrikerPos  = new Vector3(-1.6f, 0f, 1.3f);
	
	private FielderManager fielderManager;
	private RunningBetweenWicket rbw;
	private IAudioController audioController;
	private BattingMinigame invoker;
	private MinigameUIController uiController;
	private Fielder[] fielders;
	private Animator[] fieldersAnimator;
	private int totalFielder;
	private PhaseThreeOutput output;
	private CameraAnimationManager cameraManager;
	private Animator outcomeAnim;
	private WicketKeeper keeper;

	/// <summary>
	/// The decision panel's first child must hold, in order, the Text (child 0), the red Image
	/// (child 1) and the green Image (child 2), or these lookups pick the wrong components.
	/// </summary>
	private void Awake()
	{
		audioController     = AudioController.GetAudioController();
		invoker             = transform.parent.GetComponent<BattingMinigame>();
		rbw                 = transform.parent.GetComponent<RunningBetweenWicket>();
		fielderManager      = transform.parent.GetComponent<FielderManager>();
		outcomeAnim         = outcomeText.GetComponent<Animator>();
		decisionRed         = dicisionPanel.transform.GetChild(0).GetChild(1).GetComponent<Image>();
		decisionGreen       = dicisionPanel.transform.GetChild(0).GetChild(2).GetComponent<Image>();
		decisionText        = dicisionPanel.transform.GetChild(0).GetChild(0).GetComponent<Text>();
		uiController        = MinigameUIController.uiController;
		fielders            = fielderManager.getAllFielders();
		totalFielder        = fielders.Length;

		InitFielderAnimTriggers();

		strikerAnimator = striker.transform.GetComponent<Animator>();
	}

	private void Start() { GetFieldersAnimator(); }

	/// <summary>
	/// Builds an array parallel to fielders, so fieldersAnimator[i] always belongs to fielders[i].
	/// The sad and happy loops rely on this pairing.
	/// </summary>
	private void GetFieldersAnimator()
	{
		fieldersAnimator = new Animator[totalFielder];

		for (var i = 0; i < totalFielder; i++)
		{
			fieldersAnimator[i] = fielders[i].GetComponent<Animator>();
		}
	}

	public void StartAppealing(PhaseThreeAppealing input)
	{
		audioController.PlayMinigameSounds(MinigameSounds.LBWAPPEAL);
		// Must run before either decision coroutine, since both use cameraManager and the LBW
		// reject path uses keeper.
		InitiateData();
		// Disable UI
		uiController.disableMinigameUI();

		output              = new PhaseThreeOutput();
		output.wicketType   = WicketType.NONE;
		// The output starts as not out; the chosen branch overwrites the wicket type and runs.
		output.isNonstriker = input.isNonstriker;
		fielderManager.ApealForWicket();

		if (input.appealFor == WicketType.LBW)
		{
			StartCoroutine(LbwDecision(input.isOut));
		}
		else if (input.appealFor == WicketType.RUN_OUT)
		{
			StartCoroutine(RunoutDecision(input.isOut, input.isThirdUmpire));
		}
		else
		{
			output.runTaken     = input.runTaken;
			output.isWideBall   = false;
			output.wicketType   = WicketType.NONE;
			NotifyInvokerForNotOut();
		}
	}

	private void InitiateData()
	{
		if (cameraManager == null)
		{
			cameraManager   = RunTimeData.instance.cameraAnimManager;
			keeper          = RunTimeData.instance.WicketKeeper;
		}
	}

	private IEnumerator RunoutDecision(bool isRunout, bool isThirdUmpire)
	{
		// Waits one interval, then fills the output. If a third umpire is used, it shows the
		// review sequence first. The final verdict branch runs in both cases.
		yield return Waitings.WAIT_ONE;

		SetOutputForRunout(isRunout);

		// Stop RBW Camera
		cameraManager.StopRBWCamera();

		if (isThirdUmpire)
		{
			// Stop Guarding Fielder if present
			if(fielderManager.GuardingFielder)
			{
				fielderManager.SendGuardingFielderToStartPos();
			}
			else
			{
				RunTimeData.instance.Bowler.walkToPosition(Vector3.zero);
			}

			umpireAnim.SetTrigger(thirdUmpire);
			// Circle around Umpire
			cameraManager.RotateAroundPlayer(BuildUmpireConfig());
			yield return new WaitForSeconds(3f);
			// Stop Circling
			cameraManager.StopRotateAroundPlayer();

			yield return Waitings.END_OF_FRAME;
			// Replay Camera
			StartCoroutine(PresentationMovingCamera());

			yield return StartCoroutine(RunOutBoardRoutine(isRunout));

			yield return Waitings.END_OF_FRAME;

			// Ends any orbit still active from the replay once the board has closed.
			cameraManager.StopRotateAroundPlayer();

			// Moves the leg umpire back two seconds later, while the verdict below is already
			// being applied.
			Invoke(nameof(ResetUmpire), 2);
		}

		if (isRunout)
		{
			// The third-umpire board already played its own run-out commentary, so this commentary
			// is only for on-field decisions.
			if(!isThirdUmpire)
			{
				audioController.PlayRunOutCommentary();
			}

			umpireAnim.SetTrigger(umpireOut);

			invoker.SendBatsmanToPavilion(output);
		}
		else
		{
			NotifyInvokerForNotOut();
		}
	}

	/// <summary>
	/// Takes runs from RunningBetweenWicket. When the batsman is out, the run being attempted is
	/// not counted. For example, RunningScore 2 run out gives runTaken 1, while not out keeps 2. A
	/// score of 0 stays 0, so the count never goes negative.
	/// </summary>
	private void SetOutputForRunout(bool isRunout)
	{
		output.runTaken   = rbw.RunningScore;
		output.isWideBall = false;
		output.wicketType = isRunout ? WicketType.RUN_OUT : WicketType.NONE;

		if(output.wicketType != WicketType.NONE && output.runTaken > 0)
		{
			output.runTaken--;
		}
	}

	private IEnumerator LbwDecision(bool isLbw)
	{
		yield return Waitings.WAIT_TWO;

		// Broken stumps override the LBW verdict and become BOWLED. That case skips the LBW
		// presentation and goes straight to PhaseThreeCompleted.
		if (RunTimeData.instance.StampController.StampBroken)
		{
			output.wicketType = WicketType.BOWLED;
		}
		else if (isLbw)
		{
			output.wicketType = WicketType.LBW;
		}
		else
		{
			output.wicketType = WicketType.NONE;
		}
		
		// An LBW appeal always scores no runs, whatever the verdict.
		output.runTaken   = 0;
		output.isWideBall = false;

		if (output.wicketType == WicketType.BOWLED)
		{
			NotifyInvokerForBowledOut();
		}
		else if (isLbw)
		{
			audioController.PlayLBWOutCommentary();
			yield return StartCoroutine(PresentationRoutineApealAccepted());

			invoker.SendBatsmanToPavilion(output);
		}
		else
		{
			// Clears the keeper's appeal state before the not-out presentation.
			keeper.AppealingOut = false;
			yield return StartCoroutine(PresentationRoutineApealReject());
			NotifyInvokerForNotOut();
		}
	}

	private IEnumerator PresentationRoutineApealReject()
	{
		// The text is set before the show trigger fires half a second later, and cleared after the
		// display time.
		outcomeText.text = "Not Out";

		cameraManager.RotateAroundPlayer(BuildUmpireConfig());

		umpireAnim.SetTrigger(umpireNotOut);

		yield return Waitings.WAIT_POINT_FIVE;

		outcomeAnim.SetTrigger(outComeShow);
		audioController.PlayMinigameSounds(MinigameSounds.RUNS);
		yield return new WaitForSeconds(1.85f);

		outcomeText.text = string.Empty;
		cameraManager.StopRotateAroundPlayer();
	}

	private IEnumerator PresentationRoutineApealAccepted()
	{
		outcomeText.text = "Out";

		cameraManager.RotateAroundPlayer(BuildUmpireConfig());

		umpireAnim.SetTrigger(umpireOut);

		yield return Waitings.WAIT_POINT_FIVE;

		outcomeAnim.SetTrigger(outComeShow);
		audioController.PlayMinigameSounds(MinigameSounds.OUT_CROWD);
		yield return new WaitForSeconds(1.85f);

		outcomeText.text = string.Empty;

		cameraManager.StopRotateAroundPlayer();

		yield return Waitings.END_OF_FRAME;
	}

	/// <summary>
	/// Replay camera in two orbits: first close around the umpire, then a wide one around the
	/// striker.
	/// </summary>
	IEnumerator PresentationMovingCamera()
	{
		cameraManager.RotateAroundPlayer(BuildThirdUmpireConfigSecondRun());

		yield return Waitings.WAIT_ONE_POINT_FIVE;

		cameraManager.StopRotateAroundPlayer();

		yield return Waitings.END_OF_FRAME;

		cameraManager.RotateAroundPlayer(BuildThirdUmpireConfigThirdRun());

		yield return new WaitForSeconds(2.5f);

		cameraManager.StopRotateAroundPlayer();
	}

	/// <summary>
	/// Forces NONE and suppresses commentary, overriding any wicket type the caller set.
	/// </summary>
	private void NotifyInvokerForNotOut()
	{
		output.wicketType = WicketType.NONE;
		output.noCommentary = true;

		invoker.PhaseThreeCompleted(output);

	}

	/// <summary>
	/// Passes the output unchanged, so its BOWLED type and zero runs reach the invoker.
	/// </summary>
	private void NotifyInvokerForBowledOut()
	{
		invoker.PhaseThreeCompleted(output);
	}

	/// <summary>
	/// Close orbit around the umpire, shared by both LBW presentations and the first third-umpire
	/// circle.
	/// </summary>
	private RotateAroundConfig BuildUmpireConfig()
	{
		return new RotateAroundConfig()
			   {
				   playerTransform  = umpireAnim.transform,
				   radius           = 2,
				   initialAngle     = 45,
				   angularSpeed     = 18,
				   offset           = Vector3.up,
				   positionOffset   = Vector3.up,
				   moveSpeed        = 10
			   };
	}

	private RotateAroundConfig BuildThirdUmpireConfig()
	{
		return new RotateAroundConfig()
			   {
				   playerTransform  = umpireAnim.transform,
				   radius           = 20,
				   initialAngle     = 40,
				   angularSpeed     = 20,
				   offset           = Vector3.up,
				   positionOffset   = new Vector3(0f, 8f, 0f),
				   moveSpeed        = 10
			   };
	}

	private RotateAroundConfig BuildThirdUmpireConfigSecondRun()
	{
		return new RotateAroundConfig()
			   {
				   playerTransform  = umpireAnim.transform,
				   radius           = 4,
				   initialAngle     = 160,
				   angularSpeed     = -50,
				   offset           = Vector3.up,
				   positionOffset   = new Vector3(0f, 3, 0),
				   moveSpeed        = 20
			   };
	}

	private RotateAroundConfig BuildThirdUmpireConfigThirdRun()
	{
		return new RotateAroundConfig()
			   {
				   playerTransform  = striker.transform,
				   radius           = 17,
				   initialAngle     = 170,
				   angularSpeed     = 10,
				   offset           = new Vector3(0f, 2, 0),
				   positionOffset   = new Vector3(0f, 4f, 0f),
				   moveSpeed        = 20
			   };
	}

	/// <summary>
	/// Both position and appeal-phase destination are set to the same point for each batsman.
	/// </summary>
	private void BatsMenInTheMiddle()
	{
		striker.transform.position = strikerPos;
		nonStriker.transform.position = nonStrikerPos;

		striker.AppealPhaseDestination(strikerPos);
		nonStriker.AppealPhaseDestination(nonStrikerPos);
	}

	/// <summary>
	/// Shows the review board: the fielders are sent to a shared spot, the leg umpire moves aside,
	/// and the batsmen are placed. Both lights start grey.
	/// </summary>
	IEnumerator RunOutBoardRoutine(bool isOut)
	{
		RunOutDecisionMakingDelay();
		legUmpireAnim.transform.position = legUmpireSec;
		BatsMenInTheMiddle();
		dicisionPanel.SetActive(true);
		decisionGreen.overrideSprite = greyLight;
		decisionRed.overrideSprite = greyLight;

		var count = 0;

		// Blinks the pending text: counts 0 and 2 show it, 1 and 3 clear it, with a wait after
		// each. The text therefore appears twice before the verdict.
		while (count < 4)
		{
			if (count % 2 == 0)
				decisionText.text = "Decision Pending";
			else
				decisionText.text = string.Empty;

			count++;

			yield return Waitings.WAIT_POINT_FIVE;
		}

		yield return Waitings.WAIT_POINT_FIVE;

		// An out verdict lights red and plays happy fielders. A not-out verdict lights green and
		// plays sad fielders. The panel closes three seconds later.
		if (isOut)
		{
			audioController.PlayRunOutThirdCommentary();
			AllFieldersHappyAnimation();
			decisionGreen.overrideSprite = greyLight;
			decisionRed.overrideSprite   = redLight;
			decisionText.text            = "Out";
			umpireAnim.SetTrigger(umpireOut);
		}
		else
		{
			AllFieldersSadAnimation();
			decisionGreen.overrideSprite = greenLight;
			decisionRed.overrideSprite   = greyLight;
			decisionText.text            = "Not Out";
			umpireAnim.SetTrigger(umpireNotOut);
		}
		yield return new WaitForSeconds(3);
		dicisionPanel.SetActive(false);

		yield return Waitings.END_OF_FRAME;
	}

	/// <summary>
	/// Sends every fielder toward the same fixed point, (-4, 0, -5).
	/// </summary>
	private void RunOutDecisionMakingDelay()
	{
		var target = new Vector3(-4, 0, -5);

		for (var i = 0; i < totalFielder; i++)
		{
			fielders[i].GoAppealCelebration(target, false);
		}
	}

	void ResetUmpire()
	{
		legUmpireAnim.transform.position = legUmpireMain;
	}

	/// <summary>
	/// Spreads variants across fielders. The sad table runs notOut A to E, then A to D. The happy
	/// table repeats out A to C three times. Neighbouring fielders therefore play different clips.
	/// </summary>
	void InitFielderAnimTriggers()
	{
		sadFielders[0] = sadFieldersA;
		sadFielders[1] = sadFieldersB;
		sadFielders[2] = sadFieldersC;
		sadFielders[3] = sadFieldersD;
		sadFielders[4] = sadFieldersE;
		sadFielders[5] = sadFieldersA;
		sadFielders[6] = sadFieldersB;
		sadFielders[7] = sadFieldersC;
		sadFielders[8] = sadFieldersD;

		happyFielders[0] = happyFieldersA;
		happyFielders[1] = happyFieldersB;
		happyFielders[2] = happyFieldersC;
		happyFielders[3] = happyFieldersA;
		happyFielders[4] = happyFieldersB;
		happyFielders[5] = happyFieldersC;
		happyFielders[6] = happyFieldersA;
		happyFielders[7] = happyFieldersB;
		happyFielders[8] = happyFieldersC;
	}

	private void AllFieldersSadAnimation()
	{
		for (var i = 0; i < totalFielder; i++)
		{
			fielders[i].StopCelebration();
			fieldersAnimator[i].SetTrigger(sadFielders[i]);
		}
	}

	/// <summary>
	/// Besides the fielders, this also triggers the striker's run-out sad clip, so an out verdict
	/// shows the batsman reacting.
	/// </summary>
	private void AllFieldersHappyAnimation()
	{
		for (var i = 0; i < totalFielder; i++)
		{
			fielders[i].StopCelebration();
				fieldersAnimator[i].SetTrigger(happyFielders[i]);
		}

		StrikerRunOutSadAnimation();
	}

	private void StrikerRunOutSadAnimation() { strikerAnimator.SetTrigger(runOutSad2); }
}
