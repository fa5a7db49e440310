/*
 * Plays the cinematic that follows each delivery in the batting or bowling minigame, then reports
 * the ball's result to the parent BattingMinigameController. StartPhaseFour reads a
 * PresentationPhaseInput and updates the UI, combo and achievements. It then takes one of three
 * branches: a walk to the pavilion only, an out sequence (bowled, caught and bowled, caught, LBW),
 * or a not-out sequence (four, six, no-ball, wide, ordinary runs) that may add a fifty or hundred
 * celebration. Each sequence is a chain of coroutines that drives camera orbits built from
 * RotateAroundConfig values, umpire and fielder animator triggers, commentary and Time.timeScale.
 * The sequences finish in PresentationComplete, which builds a BallResult and passes it back.
 * After two clicks a skip button appears, and pressing it stops the chain and completes at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Collections;

public class PhaseFourController : MonoBehaviour, PhaseFour, IBackButtonSubscriber {
	/// <summary>
	/// These are static, so they carry over between deliveries and instances; ProcessNotOut uses
	/// them in batting mode to count sixes hit one after another.
	/// </summary>
	private static int lastScore = 0;
	private static int lastScoreCount = 0;

	private BattingMinigameController controller;
	private CameraAnimationManager cameraManager;
	private FielderManager fielderManager;
	private FielderPseudoCutScene cutscene;
	private IAudioController audioController;
	private IPresentation presentationUI;
	private MinigameUIController uiController;
	private IAchievementController achievementController;
	private PresentationPhaseInput input;
	private Striker batsman;
	private NewBatsman nonStrikerBatsman;
	private Bowler bowler;
	private Ball ball;
	private StampController stamps;
	private WicketKeeper keeper;
	private Fielder bowlerAsFielder;
	private Fielder keeperAsFielder;
	/// <summary>
	/// Sliding window over the last three deliveries in bowling mode: 1 for a wicket, 0 otherwise.
	/// It is static, but Awake zeroes it, so a new instance starts a fresh streak.
	/// </summary>
	private static int[] hatrick = new int[3];

	/// <summary>
	/// Computed once per delivery in StartPhaseFour. When it is true, the four, six and no-ball
	/// routines skip their own camera transition and leave it to PresentationRoutineCelebration.
	/// </summary>
	private bool CelebrationAvailable;
	private int clickCountAfterStart;
	/// <summary>
	/// Maps a batsman name to the number of fifty-run steps already celebrated, so the same
	/// milestone is not celebrated twice.
	/// </summary>
	private Dictionary<string, int> celebrationCounts = new Dictionary<string, int>();

	/// <summary>
	/// True while a sequence runs; PresentationComplete clears it, so SkipCinematic does nothing
	/// once the result has been sent and cannot send it twice.
	/// </summary>
	private bool cinematicOngoing = true;

	public Animator umpireAnim;
	public ParticleSystem celebrationParticle;
	public ComboManager comboManager;
	public GameObject presentationPanel;
	public Text outcomeText;

	public Button skipCinematicBtn;

	private Animator outcomeAnim;
	/// <summary>
	/// Number of mouse presses during a cinematic before the skip button is shown.
	/// </summary>
	private int CLICK_TARGET = 2;
	/// <summary>
	/// Run step for milestone celebrations; with 50, celebrations happen at 50, 100, 150 and so on.
	/// </summary>
	private int CELEBRATION_TARGET = 50;

	void Awake() {
		audioController = AudioController.GetAudioController ();
		presentationUI = presentationPanel.GetComponent<IPresentation>();
		outcomeAnim = outcomeText.GetComponent<Animator>();
		controller = transform.parent.GetComponent<BattingMinigameController>();
		cutscene = GetComponent<FielderPseudoCutScene>();
		// Uses the mock achievement controller when GameController.Controller() returns null, so
		// the achievement calls below never need a null check.
		achievementController = GameController.Controller() == null ? (IAchievementController)MockAchievementController.MockAchievement : GameController.Controller().DataManager.AchievementController;
		// Clears the static hat-trick window on each Awake.
		for (int i = 0; i < 3; i++) {
			hatrick[i] = 0;
		}

		skipCinematicBtn.onClick.AddListener (() => {
			SkipCinematic();
		});
	}
	
	/// <summary>
	/// Fetches the scene references from RunTimeData once; the batsman null check turns later calls
	/// into no-ops. It must run before anything that uses these fields, so StartPhaseFour calls it
	/// first.
	/// </summary>
	private void InitiateData() {
		if(batsman == null) {
			batsman = RunTimeData.instance.Batsman;
			nonStrikerBatsman = RunTimeData.instance.NonStriker;
			bowler = RunTimeData.instance.Bowler;
			stamps = RunTimeData.instance.StampController;
			cameraManager = RunTimeData.instance.cameraAnimManager;
			fielderManager = RunTimeData.instance.FielderManager;
			keeper = RunTimeData.instance.WicketKeeper;
			bowlerAsFielder = bowler.GetComponent<Fielder>();
			keeperAsFielder = keeper.GetComponent<Fielder>();
			uiController = MinigameUIController.uiController;
			ball = RunTimeData.instance.Ball;
		}

	}

	public void SetActive(bool active){
		this.gameObject.SetActive(active);
	}

	/// <summary>
	/// start phase on turn on of this script. Set's all required data.
	/// </summary>
	public void StartPhaseFour(PresentationPhaseInput inputData) {
		// StopAllCoroutines in SkipCinematic can halt a routine while timeScale is 0.7, before it
		// restores 1; setting it here starts every delivery at normal speed.
		Time.timeScale = 1f;
		InitiateData(); // set appropriate data not set.
		input = inputData;
		uiController.DisablePauseButton (); // disable pause
		BackButtonController.backController.AddSubscriber (this);

		cinematicOngoing = true;
		// Must come after input is assigned, because IsCelebrationAvailable reads input.batsman;
		// it also updates celebrationCounts as a side effect.
		CelebrationAvailable = IsCelebrationAvailable ();
		clickCountAfterStart = 0;

		UpdateMinigameUI ();

		// Only non-boundary runs in batting mode are recorded here; fours and sixes record their
		// own achievements in ProcessNotOut.
		if (input.ballScore < 4 && input.isBattingMiniGame) {
			achievementController.RunFromNotBoundary (input.ballScore);
			achievementController.RunDone (input.ballScore);
		}

		// A pavilion-only input skips the out and not-out logic and goes straight to the walk-off,
		// so CheckHatrick is not called on this path.
		if (inputData.batsmanPavilionOnly) {
			StartCoroutine (CommonWalkToPavilion ());
		} else if (IsOut()) {
			ProcessOut ();
		} else {
			StartCoroutine (ProcessNotOut (input.noCommentary));
		}

		BattingMeterFill.battingMeter.StopBattingMeter ();
	}

	void Update() {
		// Counting stops once CLICK_TARGET is reached, and only presses made while the cinematic
		// is running count.
		if (clickCountAfterStart < CLICK_TARGET) {
			if(cinematicOngoing) {
				if(Input.GetMouseButtonDown(0)) {
					clickCountAfterStart += 1;
					if (clickCountAfterStart == CLICK_TARGET) {
						skipCinematicBtn.gameObject.SetActive (true);
					}
				}
			}
		}
	}

	/// <summary>
	/// StopAllCoroutines also cancels any pending TransitionCamera delay before
	/// PresentationComplete tears the scene down.
	/// </summary>
	private void SkipCinematic() {
		if (cinematicOngoing) {
			StopAllCoroutines ();
			PresentationComplete ();
		}
	}

	void UpdateMinigameUI() {
		// A wicket reports -1; an illegal delivery in bowling mode reports 4; otherwise the actual
		// score is used. For example, a bowling-mode wide with ballScore 1 reports 4.
		int runs = input.wicketType != WicketType.NONE ? -1 : IsIllegalDeliveryForBowler() ? 4 : input.ballScore;
		// The charge goes to the bowler in bowling mode and to the batsman in batting mode.
		string name =  !controller.IsBattingMinigame() ? input.bowler.name : input.batsman.name;
		uiController.UpdateIndividualSureSixCharge (name, runs, controller.IsBattingMinigame ());
		cameraManager.StopRBWCamera ();

		if (comboManager.isComboCollected) {
			comboManager.CheckCombo(runs, controller.IsBattingMinigame());
		}
	}

	bool IsIllegalDeliveryForBowler() {
		return !controller.IsBattingMinigame() && (input.isWideBall || input.isNoBall);
	}
	
	/// <summary>
	/// CommonOutReset must run before the wicket routine so the keeper can act as a fielder and the
	/// pitch camera is off. The caught branches start their coroutines inside helper methods.
	/// </summary>
	void ProcessOut() {
		IronSourceAdsController.AdsController.RequestOrShowAdWicket ();
		CommonOutReset ();
		if(IsBowled()) {
			StartCoroutine(BowledOutRoutine());
		} else if (IsCaughtAndBowled()) {
			CaughtAndBowledRoutine();
		} else if (IsCaught()) {
			CaughtOutRoutine();
		} else if (IsLBW()) {
			StartCoroutine (LBWRoutine ());
		}
		CheckHatrick (input.wicketType);
		WicketTaken ();
	}

	bool IsLBW() {
		return input.wicketType == WicketType.LBW;
	}

	bool IsOut() {
		return input.wicketType != WicketType.NONE;
	}

	bool IsCaughtAndBowled() {
		return input.wicketType == WicketType.CAUGHT_BOWLED;
	}

	bool IsBowled() {
		return input.wicketType == WicketType.BOWLED;
	}

	bool IsCaught() {
		return input.wicketType == WicketType.CAUGHT;
	}

	bool IsRunOut() {
		return input.wicketType == WicketType.RUN_OUT;
	}

	void CaughtAndBowledRoutine() {
		bowlerAsFielder.CelebrateCatch ();
		StartCoroutine (CatchCelebrationRoutine (bowlerAsFielder));
	}

	IEnumerator BowledOutRoutine() {
		// Marks the ball dead and removes its special effect before the bowled slow-motion starts.
		ball.IsDead = true;
		ball.DisableSpecialParticle ();
		audioController.PlayBowledOutCommentary ();
		bowler.celebrate ();
		FieldersGoAndCelebrate (bowlerAsFielder);
		// The orbit is centred on the middle stump with zero angular speed, so the camera holds a
		// fixed view of the broken wicket.
		cameraManager.RotateAroundPlayer (BuildBowledConfig ());

		batsman.PlayAfterOutShock ();
		// Slow motion for the shock reaction; the matching reset to 1 comes later in this routine.
		Time.timeScale = 0.7f;
		yield return Waitings.WAIT_POINT_FIVE;

		PlayOutAudio ();
		yield return Waitings.WAIT_TWO;
		Time.timeScale = 1f;
		cameraManager.StopRotateAroundPlayer ();
		yield return Waitings.END_OF_FRAME;

		StartCoroutine (CommonWalkToPavilion ());
		yield return 0;
	}

	void CaughtOutRoutine() {
		Fielder catcherFielder = FindCelebratingFielder ();
		catcherFielder.CelebrateCatch ();
		bowler.celebrate ();
		StartCoroutine (CatchCelebrationRoutine (catcherFielder));
	}

	IEnumerator LBWRoutine() {
		audioController.PlayLBWOutCommentary ();
		bowler.celebrate ();
		FieldersGoAndCelebrate (bowlerAsFielder);
		// The camera first frames the umpire giving the decision, then the loop below turns it
		// toward the batsman.
		cameraManager.RotateAroundPlayer (BuildCatchConfig (umpireAnim.transform));
		PlayOutAudio ();

		yield return Waitings.WAIT_THREE;
		cameraManager.StopRotateAroundPlayer ();

		// The loop keeps the camera holder pinned at its starting position and re-aims at the
		// batsman every frame, because he may be moving. Each frame it closes a deltaTime × 3
		// fraction of the angle and exits once within 10 degrees.
		float lerpSpeed = 3f;
		Vector3 direction = batsman.transform.position - cameraManager.getDynamicCameraHolder().position;
		Vector3 forwardDir = direction.normalized;
		Quaternion lookRotation = Quaternion.LookRotation(forwardDir);
		Vector3 upPosition = cameraManager.getDynamicCameraHolder().position;
		while (Quaternion.Angle(cameraManager.getDynamicCameraHolder().rotation, lookRotation) > 10f) {
			cameraManager.getDynamicCameraHolder().position = Vector3.Lerp(cameraManager.getDynamicCameraHolder().position, upPosition, Time.deltaTime * lerpSpeed);

		 	direction = batsman.transform.position - cameraManager.getDynamicCameraHolder().position;
			forwardDir = direction.normalized;
			lookRotation = Quaternion.LookRotation(forwardDir);
			cameraManager.getDynamicCameraHolder().rotation = Quaternion.Lerp(cameraManager.getDynamicCameraHolder().rotation, lookRotation, Time.deltaTime * lerpSpeed);
			
			yield return Waitings.END_OF_FRAME;
		}
		yield return Waitings.END_OF_FRAME;
		
		StartCoroutine (CommonWalkToPavilion ());
	}

	/// <summary>
	/// Sequence: a fixed shot of the catcher in slow motion, then the fielders' high-five, then a
	/// slow orbit above the catcher, then normal speed and the walk-off.
	/// </summary>
	IEnumerator CatchCelebrationRoutine(Fielder celebrationFielder){
		audioController.PlayCatchOutCommentary ();
		cameraManager.RotateAroundPlayer (BuildCatchConfig(celebrationFielder.transform));
		Time.timeScale = 0.7f;
		PlayOutAudio ();
		yield return Waitings.WAIT_POINT_SIX;
		cameraManager.StopRotateAroundPlayer ();
		yield return Waitings.END_OF_FRAME;
		cutscene.HighFiveRoutin ();
		yield return Waitings.WAIT_POINT_ONE;
		yield return Waitings.WAIT_POINT_THREE;
		cameraManager.RotateAroundPlayer (BuildCatchConfigRotation(celebrationFielder.transform));
		yield return Waitings.WAIT_ONE_POINT_SIX; 

		Time.timeScale = 1f;
		cameraManager.StopRotateAroundPlayer ();
		yield return Waitings.END_OF_FRAME;
		FieldersGoAndCelebrate (bowlerAsFielder);
		StartCoroutine (CommonWalkToPavilion ());
		yield return 0;
	}

	/// <summary>
	/// Shared ending for every out: orbit the departing batsman, switch to a fixed view behind him,
	/// start the camera transition, then finish.
	/// </summary>
	IEnumerator CommonWalkToPavilion() {
		WalkToPavillionInfos ();
		yield return Waitings.WAIT_TWO_POINT_FIVE;
		cameraManager.StopRotateAroundPlayer ();
		yield return Waitings.END_OF_FRAME;
		cameraManager.RotateAroundPlayer (BuildWalkPavilionRotStopConfig());

		yield return Waitings.WAIT_TWO;
		StartTransitionCamera (0);
		yield return Waitings.WAIT_ONE;
		
		CommonOutEnding ();
	} 
	
	void CommonOutReset() {
		cameraManager.ReturnToDefaultFOV();
		cameraManager.pitchCameraAnimator.SetTrigger("initiate");
		cameraManager.pitchCameraAnimator.enabled = false;
		umpireAnim.SetTrigger("out");
		uiController.disableMinigameUI ();

		// The keeper is switched to fielder mode only when its Fielder component is disabled, so
		// FieldersGoAndCelebrate and FindCelebratingFielder can treat it as a fielder.
		if(!keeperAsFielder.enabled) keeper.ActAsFielder();
	}

	private void CommonOutEnding() {
		presentationUI.Reset ();
		cameraManager.StopRotateAroundPlayer();
		// NotifyInvoker reports ballScore as the run when wicketType is NONE, so a pavilion-only
		// walk-off with no wicket type reports -1 runs.
		input.ballScore = -1;
		PresentationComplete();
	}

	void WalkToPavillionInfos() {
		// input.isNonstriker picks which batsman is shown and walks off;
		// BuildWalkPavilionRotStopConfig makes the same choice.
		if (input.isNonstriker) {
			cameraManager.RotateAroundPlayer (BuildWalkPavilionConfig (nonStrikerBatsman.transform));
			presentationUI.ShowOut(input.nonstriker, input.bowler);
			nonStrikerBatsman.walkToPavillion ();
		} else {
			cameraManager.RotateAroundPlayer (BuildWalkPavilionConfig (batsman.transform));
			presentationUI.ShowOut(input.batsman, input.bowler);
			batsman.walkToPavillion ();	
		}
	}

	/// <summary>
	/// Returns the first fielder flagged IamTheMan, or the keeper when no fielder is flagged.
	/// </summary>
	Fielder FindCelebratingFielder() {

		Fielder[] allFielders = fielderManager.getAllFielders ();

		for(int i  = 0; i < allFielders.Length; i++) {
			if(allFielders[i].IamTheMan) {
				return allFielders[i];
			}
		}

		return keeperAsFielder; // else return the wicket-keeper
	}

	/// <summary>
	/// Every fielder not flagged IamTheMan runs to the celebrated fielder's position. The keeper
	/// joins after ResetKeeper unless it is itself the fielder being celebrated.
	/// </summary>
	void FieldersGoAndCelebrate(Fielder fielder) {

		Fielder[] allFielders = fielderManager.getAllFielders ();
		
		for(int i  = 0; i < allFielders.Length; i++) {
			if(!allFielders[i].IamTheMan) {
				allFielders[i].GoAndCelebrate(fielder.transform.position);
			}
		}
		
		if (keeperAsFielder != fielder) {
			keeper.ResetKeeper ();
			keeperAsFielder.GoAndCelebrate(fielder.transform.position);
		}
	}

	/// <summary>
	/// Branches are checked in the order four, six, no-ball, wide, other, so a no-ball that goes
	/// for four takes the four branch, and PresentationFour then adds the no-ball signal.
	/// </summary>
	private IEnumerator ProcessNotOut(bool noCommentary) {
		// A not-out ball shifts a 0 into the hat-trick window and breaks any streak.
		CheckHatrick (input.wicketType);
		if (IsBoundary ()) {
			bowler.walkToStartPosition ();
			fielderManager.SendGuardingFielderToStartPos ();
			if(input.isBattingMiniGame) {
				achievementController.FourHitted();
				achievementController.RunDone (4);
			}
			lastScore = input.ballScore;
			yield return StartCoroutine (PresentationFour ());
		} else if (IsOverBoundary ()) {
			bowler.walkToStartPosition ();
			fielderManager.SendGuardingFielderToStartPos ();
			if(input.isBattingMiniGame) {
				achievementController.SixHitted();
				achievementController.RunDone(6);
				// Example: scores 2, 6, 6, 6 leave lastScoreCount at 0, then 1, then 2, so
				// SubsequentSix is called with 1 and then 2. In bowling mode this branch leaves
				// lastScore unchanged.
				if(lastScore == 6) {
					lastScoreCount++;
					achievementController.SubsequentSix(lastScoreCount);
				} else {
					lastScoreCount = 0;
				}
				lastScore = 6;
			}
			yield return StartCoroutine (PresentationSix ());
		} else if (input.isNoBall) {
			bowler.walkToStartPosition ();
			fielderManager.SendGuardingFielderToStartPos ();
			audioController.PlayNoBallCommentary ();
			yield return StartCoroutine (NoBallRoutine ());
			lastScore = input.ballScore;
		} else if (input.isWideBall) {
			audioController.PlayWideBallCommentary ();
			yield return StartCoroutine (wideBallRoutine ());
			lastScore = input.ballScore;
		} else {
			yield return StartCoroutine (PresentationNormal (noCommentary));
			lastScore = input.ballScore;
		}

		// The milestone line depends on the batsman's total: 100 or more plays the hundred
		// commentary, otherwise the fifty one.
		if(CelebrationAvailable) {
			if (input.batsman.runTaken >= 100) {
				audioController.PlayHundredCommentary ();
				IronSourceAdsController.AdsController.RequestOrShowAdHundred ();
			} else {
				audioController.PlayFiftyCommentary ();
				IronSourceAdsController.AdsController.RequestOrShowAdFifty ();
			}
			yield return StartCoroutine (PresentationRoutineCelebration ());
		}

		PresentationComplete ();
	}

	/// <summary>
	/// Trace: at 50 or more for the first time, the name is stored with 1 and the method returns
	/// true. Later, expected = runTaken / 50; at 73 this is 1, equal to the stored value, so it
	/// returns false; at 104 it is 2, which is stored, and the method returns true.
	/// </summary>
	private bool IsCelebrationAvailable() {
		if (input.batsman.runTaken < CELEBRATION_TARGET) {
			return false;
		}

		if(celebrationCounts.ContainsKey(input.batsman.name)) {
			int expected = input.batsman.runTaken / CELEBRATION_TARGET;
			int present = celebrationCounts[input.batsman.name];

			if(present == expected) {
				return false;
			} else {
				celebrationCounts[input.batsman.name] = expected;
				return true;
			}
		} else {
			celebrationCounts.Add(input.batsman.name, 1);
			return true;
		}
	}
	
	private bool IsBoundary() {
		return input.ballScore == 4;
	}

	private bool IsOverBoundary() {
		return input.ballScore == 6;
	}

	/// <summary>
	/// Only scores 0 to 3 get a commentary line here; any other value plays nothing.
	/// </summary>
	private void RBWCommenatry() {
		if (input.ballScore == 0) {
			NoRunCommentary ();
		} else if (input.ballScore == 1) {
			audioController.PlayOneCommentary ();
		} else if (input.ballScore == 2) {
			audioController.PlayTwoCommentary ();
		} else if (input.ballScore == 3) {
			audioController.PlayThreeCommentary ();
		}
	}

	/// <summary>
	/// Picks the batting or bowling line according to input.isBattingMiniGame.
	/// </summary>
	private void NoRunCommentary() {
		if (input.isBattingMiniGame) {
			audioController.PlayCommentaryHighRunRateBattting();
		} else if (!input.isBattingMiniGame) {
			audioController.PlayCommentaryHighRunRateBowling();
		} else if (input.isBattingMiniGame) {
			audioController.PlayCommentaryLowRunRateBatting();
		} else if (!input.isBattingMiniGame) {
			audioController.PlayCommentaryLowRunRateBowling();
		}
	}

	/// <summary>
	/// Shows the run label for scores 0 to 3, holds it, then clears it; other scores show no label.
	/// </summary>
	IEnumerator PresentationNormal(bool noCommentary) {
		if (!noCommentary) {
			RBWCommenatry();
		}
		audioController.PlayMinigameSounds (MinigameSounds.RUNS);
		if (input.ballScore == 0) {
			presentationUI.ShowNoRun();
		} else if (input.ballScore == 1) {
			presentationUI.ShowOne();
		} else if (input.ballScore == 2) {
			presentationUI.ShowTwo();
		} else if (input.ballScore == 3) {
			presentationUI.ShowThree();
		}
		
		yield return Waitings.WAIT_ONE_POINT_EIGHT;
		presentationUI.Reset();
		yield return 0;
	}	
	
	/// <summary>
	/// The camera orbits the umpire while the wide signal and the text animation play; the text is
	/// cleared after the transition is scheduled.
	/// </summary>
	IEnumerator wideBallRoutine() {
		cameraManager.SwitchToDynamicCamera ();
		cameraManager.ReturnToDefaultFOV ();
		cameraManager.RotateAroundPlayer (BuildUmpireConfig());
		umpireAnim.SetTrigger ("wide");
		outcomeText.text = "Wide Ball";
		outcomeAnim.SetTrigger ("show");
		yield return Waitings.WAIT_ONE_POINT_FIVE; // wait until transiton 
		// The current state's length minus 0.5 s is used as the delay before the transition.
		StartTransitionCamera (umpireAnim.GetCurrentAnimatorStateInfo (0).length - 0.5f);
		yield return Waitings.WAIT_ONE_POINT_FIVE; 
		outcomeText.text = string.Empty;
		cameraManager.StopRotateAroundPlayer ();
	}	
	
	/// <summary>
	/// The label is shown first, then the camera orbits the umpire for the no-ball signal. The
	/// transition is scheduled only when no celebration follows, because the celebration starts its
	/// own transition.
	/// </summary>
	IEnumerator NoBallRoutine() {
		if (input.ballScore > 0) {
			// The run count goes through BallOutCome, so the label shows its word, such as TWO.
			outcomeText.text = "No Ball + " + new BallOutCome(input.ballScore);
		} else {
			outcomeText.text = "No Ball";
		}
		outcomeAnim.SetTrigger ("show");
		audioController.PlayMinigameSounds (MinigameSounds.RUNS);
		yield return Waitings.WAIT_ONE;
		outcomeText.text = string.Empty;
		cameraManager.SwitchToDynamicCamera ();
		cameraManager.ReturnToDefaultFOV ();
		cameraManager.RotateAroundPlayer (BuildUmpireConfig());
		umpireAnim.SetTrigger ("noBall");
		yield return Waitings.WAIT_POINT_FIVE; // wait until transiton 
		
		if (!CelebrationAvailable) {
			StartTransitionCamera (umpireAnim.GetCurrentAnimatorStateInfo (0).length - 0.5f);
		}
		yield return Waitings.WAIT_THREE_POINT_FIVE; 
		cameraManager.StopRotateAroundPlayer ();
	}	
	
	IEnumerator PresentationFour() {
		audioController.PlayFourCommentary ();
		// Increments the batsman's four count before the cinematic starts.
		input.batsman.four++;
		yield return Waitings.WAIT_POINT_SEVEN;
		uiController.disableMinigameUI ();
		cameraManager.ReturnToDefaultFOV ();
		cameraManager.RotateAroundPlayer (BuildUmpireConfig());
		umpireAnim.SetTrigger ("four");
		FielderActivity();
		yield return Waitings.WAIT_POINT_FIVE;
		
		presentationUI.ShowFour();
		PlayFourAudio();
		// On a no-ball four, the umpire signals no-ball 2 waits later, and the transition uses a
		// fixed 2 s delay instead of the animator state length.
		if (input.isNoBall) {
			yield return Waitings.WAIT_TWO;
			umpireAnim.SetTrigger("noBall");
			yield return Waitings.WAIT_POINT_FIVE;
			if (!CelebrationAvailable) {
				StartTransitionCamera (2f);
			}
		} else if(!CelebrationAvailable) {
			// The delay is the umpire's current state length plus 0.1 s.
			StartTransitionCamera (umpireAnim.GetCurrentAnimatorStateInfo(0).length + 0.1f);
		}

		yield return Waitings.WAIT_THREE;
		
		
		presentationUI.Reset();
		cameraManager.StopRotateAroundPlayer();
		yield return Waitings.END_OF_FRAME;
	}
	
	IEnumerator PresentationSix() {
		audioController.PlaySixCommentary ();
		// Increments the batsman's six count before the cinematic starts.
		input.batsman.six++;
		yield return Waitings.WAIT_POINT_SEVEN;
		uiController.disableMinigameUI ();
		cameraManager.ReturnToDefaultFOV ();
		cameraManager.RotateAroundPlayer (BuildUmpireConfig());
		umpireAnim.SetTrigger ("six");
		FielderActivity();
		yield return Waitings.WAIT_POINT_FIVE;

		presentationUI.ShowSix();
		PlaySixAudio();
		if(input.isNoBall) {
			yield return Waitings.WAIT_TWO;
			umpireAnim.SetTrigger("noBall");
			yield return Waitings.END_OF_FRAME;
			if(!CelebrationAvailable) {
				// The delay is the umpire's current state length minus 0.8 s, on both the no-ball
				// and the normal path.
				StartTransitionCamera (umpireAnim.GetCurrentAnimatorStateInfo (0).length - 0.8f);
			}
		} else if(!CelebrationAvailable) {
			StartTransitionCamera (umpireAnim.GetCurrentAnimatorStateInfo(0).length - 0.8f);
		}


		yield return Waitings.WAIT_THREE;
		

		presentationUI.Reset ();
		cameraManager.StopRotateAroundPlayer();
		yield return Waitings.END_OF_FRAME;
	} 

	/// <summary>
	/// Slow orbit around the umpire at radius 2, starting at 45 degrees; used by the wide, no-ball,
	/// four and six routines.
	/// </summary>
	RotateAroundConfig BuildUmpireConfig() {
		return new RotateAroundConfig {
			playerTransform = umpireAnim.transform,
			radius = 2f,
			initialAngle = 45f,
			angularSpeed = 18f,
			offset = Vector3.up,
			positionOffset = Vector3.up,
			moveSpeed = 10	
		};
	}
	
	/// <summary>
	/// Fast orbit at 90 degrees per second around the striker, used during the milestone
	/// celebration.
	/// </summary>
	RotateAroundConfig BuildBatsmanCelebrationConfig() {
		return new RotateAroundConfig {
			playerTransform = batsman.transform,
			radius = 4f,
			angularSpeed = 90f,
			offset = Vector3.up,
			positionOffset = new Vector3 (0f, 0.5f, 0f),
			moveSpeed = 10	
		};
	}

	IEnumerator PresentationRoutineCelebration() {
		uiController.disableMinigameUI ();
		audioController.PlayMinigameSounds(MinigameSounds.CELEBRATION);
		// The particle object is activated before Celebrate plays; it is stopped and deactivated
		// again at the end of this routine.
		celebrationParticle.gameObject.SetActive (true); // enable it before play
		batsman.Celebrate ();
		bowler.walkToStartPosition ();
		fielderManager.SendGuardingFielderToStartPos ();
		cameraManager.RotateAroundPlayer(BuildBatsmanCelebrationConfig());
		Time.timeScale = 0.7f;
		
		yield return Waitings.WAIT_ONE;
		// The 2.5 s delay is measured with scaled time, so it runs longer in real time while
		// timeScale is 0.7.
		StartTransitionCamera (2.5f);
		
		presentationUI.ShowCelebration(input.batsman);

		yield return Waitings.WAIT_THREE_POINT_FIVE;

		Time.timeScale = 1f;
		cameraManager.StopRotateAroundPlayer ();
		celebrationParticle.Stop();
		celebrationParticle.gameObject.SetActive (false);
		presentationUI.Reset();
	}
	
	/// <summary>
	/// A wicket always reports 0 runs, whatever ballScore holds. A wide or no-ball is marked as an
	/// illegal delivery.
	/// </summary>
	private void NotifyInvoker() {
		BallResult result = new BallResult ();
		result.run =input.wicketType != WicketType.NONE ? 0 : input.ballScore;
		result.isWicket = input.wicketType != WicketType.NONE;
		result.isRunOut = input.wicketType == WicketType.RUN_OUT;
		result.isWide = input.isWideBall;
		result.isNonstrikerOut = input.isNonstriker;
		if (result.isWide || input.isNoBall) {
			result.isLegalDelivery = false;
		} else {
			result.isLegalDelivery = true;
		}
		RunTimeData.instance.cameraAnimManager.StopTransitionCamera ();
		controller.PhaseFourComplete (result);
	}
	
	/// <summary>
	/// cinematicOngoing is cleared first so a skip during teardown is ignored; NotifyInvoker comes
	/// last, after the UI, camera, combo and fielders are reset.
	/// </summary>
	private void PresentationComplete() {
		cinematicOngoing = false;
		presentationUI.Reset ();
		cameraManager.StopRotateAroundPlayer ();
		skipCinematicBtn.gameObject.SetActive (false);
		comboManager.disableCombo ();
		fielderManager.EndOfFielding (input.matchBallPlayed);
		NotifyInvoker ();
	}
	
	void StartTransitionCamera(float secondsLater) {
		StartCoroutine (TransitionCamera (secondsLater));
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so at timeScale 0.7 a 2 s delay takes about 2.86 s of real
	/// time.
	/// </summary>
	IEnumerator TransitionCamera(float secondsLater) {
		yield return new WaitForSeconds (secondsLater);
		cameraManager.StartTransitionCamera();
	}

	void PlayOutAudio() {
		audioController.PlayMinigameSounds (MinigameSounds.AWW);
		audioController.PlayMinigameSounds (MinigameSounds.OUT_CROWD);
	}
	
	void PlayFourAudio() {
		audioController.PlayMinigameSounds (MinigameSounds.FOUR_EFFECT);
		audioController.PlayMinigameSounds (MinigameSounds.BOUNDARY);
	}

	void PlaySixAudio() {
		audioController.PlayMinigameSounds (MinigameSounds.SIX_EFFECT);
		audioController.PlayMinigameSounds (MinigameSounds.BOUNDARY);
	}

	/// <summary>
	/// Zero angular speed gives a fixed shot of the catcher, placed by fielderAngleCalculation.
	/// </summary>
	RotateAroundConfig BuildCatchConfig(Transform playerTransform) {
		return new RotateAroundConfig {
			playerTransform = playerTransform,
			radius = 2f,
			angularSpeed = 0f,
			initialAngle = fielderAngleCalculation(playerTransform),
			offset = new Vector3(0f, 2.0f, 0f),	
			positionOffset = new Vector3(0f, 1.5f, 0f),
			moveSpeed = 50
		};
	}
	
	/// <summary>
	/// The same framing turned 90 degrees further round, wider and higher, and slowly rotating at
	/// 20.
	/// </summary>
	RotateAroundConfig BuildCatchConfigRotation(Transform playerTransform) {
		return new RotateAroundConfig {
			playerTransform = playerTransform,
			radius = 3f,
			angularSpeed = 20,
			initialAngle = fielderAngleCalculation(playerTransform) + 90,
			offset = new Vector3(0f, 1.5f, 0f),	
			positionOffset = new Vector3(0f, 4.5f, 0f),
			moveSpeed = 50
		};
	}

	/// <summary>
	/// Angle between the fielder's facing and the middle stump's facing, mirrored by the side of
	/// the pitch. Example: a difference of 30 degrees gives 60 when z &gt; 0 and 120 otherwise.
	/// </summary>
	float fielderAngleCalculation(Transform transform)  {
		float angle = 0f;
		float angleMiddleStump = Vector3.Angle(transform.forward, stamps.middleStamp.forward);
		if (transform.position.z > 0) {
			angle = 90f - angleMiddleStump;
		} else {
			angle = 90f + angleMiddleStump;
		}
		return angle;
	}

	/// <summary>
	/// Fixed view of the middle stump at 75 degrees, used for the bowled dismissal.
	/// </summary>
	RotateAroundConfig BuildBowledConfig() {
		return new RotateAroundConfig {
			playerTransform = stamps.middleStamp,
			radius = 2f,
			angularSpeed = 0f,
			initialAngle = 75f,
			offset = new Vector3(0f, 1.5f, 0f),	
			positionOffset = new Vector3(0f, 3f, 0f),
			moveSpeed = 100
		};
	}

	/// <summary>
	/// Orbits the departing batsman at -78 degrees per second while rising, with a yVelocity of
	/// 0.5.
	/// </summary>
	RotateAroundConfig BuildWalkPavilionConfig(Transform batsmanTransform) {
		return new RotateAroundConfig {
			playerTransform = batsmanTransform,
			radius = 4f,
			angularSpeed = -78f,
			offset = new Vector3(0f, 1.5f, 0f),	
			positionOffset = new Vector3(0f, 3f, 0f),
			yVelocity = 0.5f,
			moveSpeed = 10
		};
	}

	/// <summary>
	/// Fixed view from 180 degrees behind whichever batsman is walking off, while sinking, with a
	/// yVelocity of -0.5.
	/// </summary>
	RotateAroundConfig BuildWalkPavilionRotStopConfig() {

		Transform currentBatsman = !input.isNonstriker ? batsman.transform : nonStrikerBatsman.transform; 
		return new RotateAroundConfig {
			playerTransform = currentBatsman, 
			radius = 5,
			angularSpeed = 0f,
			initialAngle = 180,
			offset = new Vector3(0f, 1.5f, 0f),	
			positionOffset = new Vector3(0f, 3.2f, 0f),
			yVelocity = -0.5f,
			moveSpeed = 10
		};
	}

	/// <summary>
	/// Fires the "notOutB" trigger on every fielder's Animator during a boundary cinematic.
	/// </summary>
	void FielderActivity() {
			foreach(Fielder fielder in fielderManager.getAllFielders()) {
				Animator fielderAnimator = fielder.GetComponent<Animator>();
				fielderAnimator.SetTrigger("notOutB");
			}
	}

	/// <summary>
	/// Bowling mode only. Each call shifts the window left and appends 1 for a wicket or 0
	/// otherwise. For example, three wickets in a row give [1,1,1] and trigger Hattrick; a fourth
	/// wicket triggers it again.
	/// </summary>
	void CheckHatrick(WicketType wicket) {
		if(!input.isBattingMiniGame) {
			if(wicket != WicketType.NONE) {
				hatrick[0] = hatrick[1];
				hatrick[1] = hatrick[2];
				hatrick[2] = 1;
			} else {
				hatrick[0] = hatrick[1];
				hatrick[1] = hatrick[2];
				hatrick[2] = 0;
			}
			if(hatrick[0] == 1 && hatrick[1] == 1 && hatrick[2] == 1) {
				achievementController.Hattrick();
			}
		}
	}

	void WicketTaken() {
		if(!input.isBattingMiniGame) {
			achievementController.WicketTaken();
		}
	}

	#region Implementation

	/// <summary>
	/// Called through the subscription made in StartPhaseFour; it shows a toast and does not
	/// navigate back.
	/// </summary>
	public void BackPressed() {
		ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
	}

	#endregion

}

/// <summary>
/// Plain data holder for a delivery's name, speed, swing and 2D position.
/// </summary>
public class SpecialBallData {

	public string ballName;
	public float ballSpeed;
	public float ballSwing;
	public Vector2 ballPosition;
}
