/*
 * Plays the end-of-delivery presentation for the batting or bowling minigame: wickets, runs,
 * boundaries, wides, no-balls and fifty/hundred celebrations. StartPhaseFour reads the
 * PresentationPhaseInput, chooses the out or not-out path and starts coroutines that drive camera
 * orbits, umpire and fielder animations, commentary and on-screen text in timed steps. Every path
 * ends in PresentationComplete, which resets shared scene objects and builds a BallResult for the
 * parent BattingMinigameController. Achievement tracking runs alongside: sixes in a row, wickets
 * and hat-tricks. A skip button, shown after two clicks, cuts any cinematic short through the same
 * completion call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Events;
using System.Collections.Generic;

public class CorePhaseFour : MonoBehaviour, PhaseFour
{
    

    /// <summary>
    /// Static, so the value is shared by every instance and kept between deliveries; ProcessNotOut
    /// compares it with the next ball to detect sixes in a row.
    /// </summary>
    static int lastScore = 0;
    /// <summary>
    /// Number of sixes in a row after the first, passed to SubsequentSix. Sixes scoring 6, 6, 6
    /// give 0, then 1, then 2.
    /// </summary>
    static int lastScoreCount = 0;
    /// <summary>
    /// Sliding window over the last three deliveries in the bowling minigame: index 2 is the
    /// newest, and 1 marks a wicket. It is static, so all instances share it, and Awake clears it.
    /// </summary>
    static int[] hatrick = new int[3];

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

    public Animator umpireAnim;
    public ParticleSystem celebrationParticle;
    public ComboManager comboManager;
    public GameObject presentationPanel;
    public Text outcomeText;
    public Button skipCinematicBtn;
    private Animator outcomeAnim;

    /// <summary>
    /// Set once per delivery in StartPhaseFour; when true, the four, six and no-ball routines skip
    /// their own camera transition because the celebration routine starts one.
    /// </summary>
    private bool CelebrationAvailable = false;
    /// <summary>
    /// Clicks counted during the current cinematic; reset at each StartPhaseFour.
    /// </summary>
    private int clickCountAfterStart = 0;

    /// <summary>
    /// Maps a batsman's name to the highest multiple of CELEBRATION_TARGET already celebrated, so
    /// each milestone plays once per batsman.
    /// </summary>
    private Dictionary<string, int> celebrationCounts = new Dictionary<string, int>();

    /// <summary>
    /// Cleared only in PresentationComplete; while true, clicks are counted and the skip button can
    /// end the presentation.
    /// </summary>
    private bool cinematicOngoing = true;

    /// <summary>
    /// Number of clicks during a cinematic before the skip button appears.
    /// </summary>
    private int CLICK_TARGET = 2;

    /// <summary>
    /// Run step for milestone celebrations: 50, 100, 150 and so on.
    /// </summary>
    private int CELEBRATION_TARGET = 50;

    private void Awake()
    {
        // The achievement controller falls back to a mock when GameController.Controller() returns
        // null, so achievement calls below never need a null check.
        audioController = AudioController.GetAudioController();
        presentationUI = presentationPanel.GetComponent<IPresentation>();
        outcomeAnim = outcomeText.GetComponent<Animator>();
        controller = transform.parent.GetComponent<BattingMinigameController>();
        cutscene = GetComponent<FielderPseudoCutScene>();

        if ((GameController.Controller() == null))
        {
            this.achievementController = MockAchievementController.MockAchievement;
        }
        else
        {
            this.achievementController = GameController.Controller().DataManager.AchievementController;
        }

        // Clears the shared hat-trick window every time any instance wakes, so a streak does not
        // carry over into a new session.
        for(int i=0; i<3; i++)
        {
            hatrick[i] = 0;
        }

        // The listener calls SkipCinematic, which has no effect once cinematicOngoing is false.
        skipCinematicBtn.onClick.AddListener(()=>{
            SkipCinematic();
        });
       
    }

    /// <summary>
    /// Fetches the scene objects from the RunTimeData singleton. The batsman null check means the
    /// lookup runs only on the first StartPhaseFour of this instance. It requires Fielder
    /// components on the bowler and keeper objects.
    /// </summary>
    private void InitiateData()
    {
        if(batsman == null)
        {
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

    public void SetActive(bool active)
    {
        this.gameObject.SetActive(active);
    }

    /// <summary>
    /// Entry point for each delivery. Time scale is reset to 1 because earlier routines may have
    /// left it at 0.7. Because of the &amp;&amp; short-circuit, IsCelebrationAvailable, which
    /// writes to celebrationCounts, runs only when the batsman is not out.
    /// </summary>
    public void StartPhaseFour(PresentationPhaseInput inputData)
    {
        Time.timeScale = 1;
        InitiateData();
        input = inputData;
        cinematicOngoing = true;
        clickCountAfterStart = 0;
        CelebrationAvailable = !IsOut() && IsCelebrationAvailable();
        UpdateMinigameUI();
        BattingMeterFill.battingMeter.StopBattingMeter();
        if (IsOut())
        {
            // ProcessOut has no branch for RUN_OUT, so a run-out plays only the shared reset and
            // achievement steps. WaitAndComplete then ends it after a fixed wait. Other wicket
            // types reach PresentationComplete through CommonWalkToPavilion.
            ProcessOut();
            if (IsRunOut())
            {
                StartCoroutine(WaitAndComplete());
            }
        }
        else
        {
            StartCoroutine(ProcessNotOut(false));
        }
    }

    private IEnumerator WaitAndComplete()
    {
        yield return Waitings.WAIT_TWO;
        PresentationComplete();
    }

    /// <summary>
    /// Counts left clicks only while a cinematic is running and the target has not been reached, so
    /// the skip button is shown exactly once, on the second click.
    /// </summary>
    private void Update()
    {
        if(clickCountAfterStart < CLICK_TARGET && cinematicOngoing)
        {
            if(Input.GetMouseButtonDown(0))
            {
                clickCountAfterStart++;

                if(clickCountAfterStart == CLICK_TARGET)
                {
                    skipCinematicBtn.gameObject.SetActive(true);
                }
                
            }
        }

       
    }

    /// <summary>
    /// StopAllCoroutines halts every coroutine on this component, including pending
    /// TransitionCamera waits, before the shared completion runs.
    /// </summary>
    private void SkipCinematic()
    {
        if(cinematicOngoing)
        {
            StopAllCoroutines();
            PresentationComplete();
        }
    }



    /// <summary>
    /// Passes the ball's runs as the charge amount, or -1 on a wicket. The player named is the
    /// batsman in the batting minigame and the bowler otherwise. The combo is checked only when one
    /// has been collected.
    /// </summary>
    private void UpdateMinigameUI()
    {
        int force = input.wicketType == WicketType.NONE ? input.ballScore : -1;
        string player = !controller.IsBattingMinigame() ? input.bowler.name : input.batsman.name;
        uiController.UpdateIndividualSureSixCharge(player, force, controller.IsBattingMinigame());
        cameraManager.StopRBWCamera();
        if (comboManager.isComboCollected)
        {
            comboManager.CheckCombo(force,controller.IsBattingMinigame());
        }
        
    }

    /// <summary>
    /// Resets the camera and UI first, then starts the routine for the wicket type; the checks are
    /// independent ifs on one enum value, so at most one matches. Hat-trick and wicket achievements
    /// are then recorded for the bowling minigame.
    /// </summary>
    private void ProcessOut()
    {
        CommonOutReset();

        if (IsBowled())
        {
            StartCoroutine(BowledOutRoutine());
        }

        if (IsCaughtAndBowled())
        {
            CaughtAndBowledRoutine();
        }

        if (IsCaught())
        {
            CaughtOutRoutine();
        }

        if(IsLBW())
        {
            StartCoroutine(LBWRoutine());
        }

        CheckHatrick(input.wicketType);
        WicketTaken();
    }

    private bool IsLBW()
    {
        return input.wicketType == WicketType.LBW;
    }

    private bool IsOut()
    {
        return input.wicketType != WicketType.NONE;
    }

    private bool IsCaughtAndBowled()
    {
        return input.wicketType == WicketType.CAUGHT_BOWLED;
    }

    private bool IsBowled()
    {
        return input.wicketType == WicketType.BOWLED;
    }

    private bool IsCaught()
    {
        return input.wicketType == WicketType.CAUGHT;
    }

    private bool IsRunOut()
    {
        return input.wicketType == WicketType.RUN_OUT;
    }

    /// <summary>
    /// Caught-and-bowled makes the bowler the catcher, so the bowler's Fielder is both celebrant
    /// and camera target.
    /// </summary>
    private void CaughtAndBowledRoutine()
    {
        bowlerAsFielder.CelebrateCatch();
        StartCoroutine(CatchCelebrationRoutine(bowlerAsFielder));
    }

    /// <summary>
    /// Marks the ball dead and hides its special particle, then orbits the stumps while play runs
    /// at 0.7 speed. Time is restored to 1 before the walk to the pavilion starts.
    /// </summary>
    private IEnumerator BowledOutRoutine()
    {
        ball.IsDead = true;
        ball.DisableSpecialParticle();

        audioController.PlayBowledOutCommentary();
        bowler.celebrate();
        FieldersGoAndCelebrate(bowlerAsFielder);
        cameraManager.RotateAroundPlayer(BuildBowledConfig());
        batsman.PlayAfterOutShock();
        Time.timeScale = 0.7f;
        yield return Waitings.WAIT_POINT_FIVE;
        PlayOutAudio();
        yield return Waitings.WAIT_TWO;
        Time.timeScale = 1;
        cameraManager.StopRotateAroundPlayer();
        yield return Waitings.END_OF_FRAME;
        StartCoroutine(CommonWalkToPavilion());
        yield return 0;

    }

    /// <summary>
    /// The celebrant comes from FindCelebratingFielder, so a catch with no flagged fielder is
    /// credited visually to the keeper.
    /// </summary>
    private void CaughtOutRoutine()
    {
        Fielder celebrationFielder = FindCelebratingFielder();
        celebrationFielder.CelebrateCatch();
        bowler.celebrate();
        StartCoroutine(CatchCelebrationRoutine(celebrationFielder));
    }

    /// <summary>
    /// After the umpire shot, this rotates the camera holder toward the batsman every frame until
    /// it is within 10 degrees of facing him. The look direction is rebuilt each frame because the
    /// batsman and the camera may move.
    /// </summary>
    private IEnumerator LBWRoutine()
    {
        audioController.PlayLBWOutCommentary();
        bowler.celebrate();
        FieldersGoAndCelebrate(bowlerAsFielder);
        cameraManager.RotateAroundPlayer(BuildCatchConfig(umpireAnim.transform));
        PlayOutAudio();
        yield return Waitings.WAIT_THREE;
        cameraManager.StopRotateAroundPlayer();

        Vector3 directionToObject = this.batsman.transform.position - cameraManager.getDynamicCameraHolder().position;

        Vector3 forward = directionToObject.normalized;
        Quaternion lookRotation = Quaternion.LookRotation(forward);

        // Captured once, so the position lerp below pulls the holder back toward where it was when
        // the loop began.
        Vector3 upPosition = cameraManager.getDynamicCameraHolder().position;

        while (Quaternion.Angle(cameraManager.getDynamicCameraHolder().rotation, lookRotation) > 10)
        {

            cameraManager.getDynamicCameraHolder().position = Vector3.Lerp(cameraManager.getDynamicCameraHolder().position, upPosition, Time.deltaTime * 3);

            forward = (this.batsman.transform.position - cameraManager.getDynamicCameraHolder().position).normalized;
            lookRotation = Quaternion.LookRotation(forward);
            cameraManager.getDynamicCameraHolder().rotation = Quaternion.Lerp(cameraManager.getDynamicCameraHolder().rotation, lookRotation, Time.deltaTime * 3);

            yield return Waitings.END_OF_FRAME;
        }
        yield return Waitings.END_OF_FRAME;
        StartCoroutine(CommonWalkToPavilion());
    }

    /// <summary>
    /// Sequence: a fixed close shot of the catcher at 0.7 speed, the high-five cutscene, then a
    /// slow orbit starting 90 degrees round from the first shot. Time scale goes back to 1 before
    /// the other fielders gather and the walk-off begins.
    /// </summary>
    private IEnumerator CatchCelebrationRoutine(Fielder celebrationFielder)
    {
        audioController.PlayCatchOutCommentary();
        cameraManager.RotateAroundPlayer(BuildCatchConfig(celebrationFielder.transform));
        Time.timeScale = 0.7f;
        PlayOutAudio();
        yield return Waitings.WAIT_POINT_SIX;
        cameraManager.StopRotateAroundPlayer();
        yield return Waitings.END_OF_FRAME;
        // HighFiveRoutin is called between StopRotateAroundPlayer and the next RotateAroundPlayer,
        // so the cutscene owns the camera for the short gap.
        cutscene.HighFiveRoutin();
        yield return Waitings.WAIT_POINT_ONE;
        yield return Waitings.WAIT_POINT_THREE;
        cameraManager.RotateAroundPlayer(BuildCatchConfigRotation(celebrationFielder.transform));
        yield return Waitings.WAIT_ONE_POINT_SIX;
        Time.timeScale = 1;
        cameraManager.StopRotateAroundPlayer();
        yield return Waitings.END_OF_FRAME;
        FieldersGoAndCelebrate(bowlerAsFielder);
        StartCoroutine(CommonWalkToPavilion());
        yield return 0;
    }

    /// <summary>
    /// Shared ending for bowled, LBW and catches. The camera follows the departing batsman, then
    /// switches to a fixed rear shot, then hands over to the transition camera. CommonOutEnding
    /// calls PresentationComplete.
    /// </summary>
    private IEnumerator CommonWalkToPavilion()
    {
        WalkToPavillionInfos();
        yield return Waitings.WAIT_TWO_POINT_FIVE;
        cameraManager.StopRotateAroundPlayer();
        yield return Waitings.END_OF_FRAME;
        cameraManager.RotateAroundPlayer(BuildWalkPavilionRotStopConfig());
        yield return Waitings.WAIT_TWO;
        StartTransitionCamera(0);
        yield return Waitings.WAIT_ONE;
        CommonOutEnding();
    }

    /// <summary>
    /// The pitch camera animator is triggered and then disabled so it cannot override the orbiting
    /// camera. The keeper is switched to fielder mode only if its Fielder component is off, so it
    /// can join the celebrations later.
    /// </summary>
    private void CommonOutReset()
    {
        cameraManager.ReturnToDefaultFOV();
        cameraManager.pitchCameraAnimator.SetTrigger("initiate");
        cameraManager.pitchCameraAnimator.enabled = false;
        umpireAnim.SetTrigger("out");
        uiController.disableMinigameUI();
        if (!keeperAsFielder.enabled)
        {
            keeper.ActAsFielder();
        }
        
    }

    /// <summary>
    /// ballScore is set to -1 before completion. NotifyInvoker reports 0 runs for any wicket,
    /// whatever this value is.
    /// </summary>
    private void CommonOutEnding()
    {
        presentationUI.Reset();
        cameraManager.StopRotateAroundPlayer();                
        input.ballScore = -1;
        PresentationComplete();
    }

    /// <summary>
    /// A non-striker dismissal moves the camera, the out banner and the walk to the non-striker;
    /// otherwise the striker walks off.
    /// </summary>
    private void WalkToPavillionInfos()
    {        
        if (input.isNonstriker)
        {
            cameraManager.RotateAroundPlayer(BuildWalkPavilionConfig(nonStrikerBatsman.transform));
            presentationUI.ShowOut(input.nonstriker, input.bowler);
            nonStrikerBatsman.walkToPavillion();
        }
        else
        {
            cameraManager.RotateAroundPlayer(BuildWalkPavilionConfig(batsman.transform));
            presentationUI.ShowOut(input.batsman, input.bowler);
            batsman.walkToPavillion();
        }

    }

    /// <summary>
    /// Returns the first fielder flagged IamTheMan, or the keeper if none is flagged; the result is
    /// never null as long as keeperAsFielder is set.
    /// </summary>
    private Fielder FindCelebratingFielder()
    {
        Fielder[] allFielders = fielderManager.getAllFielders();
        for (int i = 0; i < allFielders.Length; i++)
        {
            if (allFielders[i].IamTheMan)
            {
                return allFielders[i];
            }
        }
        return keeperAsFielder;
        
    }

    /// <summary>
    /// Sends every fielder not flagged IamTheMan toward the celebrant's position. The keeper is
    /// reset and sent too, unless the keeper is the celebrant.
    /// </summary>
    private void FieldersGoAndCelebrate(Fielder fielder)
    {
        Fielder[] allFielders = fielderManager.getAllFielders();
        for (int i = 0; i < allFielders.Length; i++)
        {
            if (!allFielders[i].IamTheMan)
            {
                allFielders[i].GoAndCelebrate(fielder.transform.position);
            }
        }

        if( keeperAsFielder != fielder)
        {
            keeper.ResetKeeper();
            keeperAsFielder.GoAndCelebrate(fielder.transform.position);
        }
       
    }

    /// <summary>
    /// The branch order matters: a 4 or 6 is checked before the no-ball and wide flags, so a
    /// boundary off a no-ball plays the boundary routine, which adds the no-ball signal itself.
    /// Every branch records lastScore; in the batting minigame a six records it before its
    /// presentation and other scores after.
    /// </summary>
    private IEnumerator ProcessNotOut(bool noCommentary)
    {
        // A not-out ball pushes a 0 into the hat-trick window, which breaks any running streak.
        CheckHatrick(input.wicketType);

        
        if (IsBoundary())
        {
            bowler.walkToStartPosition();
            fielderManager.SendGuardingFielderToStartPos();
            if (input.isBattingMiniGame)
            {
                achievementController.FourHitted();
                achievementController.RunDone(4);
            }
            lastScore = input.ballScore;
            yield return StartCoroutine(PresentationFour());
        }
        else if (IsOverBoundary())
        {
            bowler.walkToStartPosition();
            fielderManager.SendGuardingFielderToStartPos();
            if (input.isBattingMiniGame)
            {
                achievementController.SixHitted();
                achievementController.RunDone(6);

                // Sixes in a row are counted only in the batting minigame: after a previous 6, the
                // count rises and is reported. Any other previous score resets it to 0.
                if (lastScore == 6)
                {
                    lastScoreCount++;
                    achievementController.SubsequentSix(lastScoreCount);
                }
                else
                {
                    lastScoreCount = 0;
                }

                lastScore = 6;

            }

            yield return  StartCoroutine(PresentationSix());
        }
        else if (input.isNoBall)
        {
            bowler.walkToStartPosition();
            fielderManager.SendGuardingFielderToStartPos();
            yield return StartCoroutine(NoBallRoutine());
            lastScore = input.ballScore;

        }
        else if (input.isWideBall)
        {
            yield return StartCoroutine(wideBallRoutine());
            lastScore = input.ballScore;
        }
        else
        {
            yield return StartCoroutine(PresentationNormal(noCommentary));
            lastScore = input.ballScore;
        }

        // The hundred clip plays for any total of 100 or more, so 150 also gets it; 50 to 99 gets
        // the fifty clip.
        if(CelebrationAvailable)
        {
            if(input.batsman.runTaken >= 100)
            {
                this.audioController.PlayHundredCommentary();
            }
            else
            {
                this.audioController.PlayFiftyCommentary();
            }
            
            yield return StartCoroutine(PresentationRoutineCelebration());
        }

        PresentationComplete();


    }

    /// <summary>
    /// Returns true once for each new multiple of 50 a batsman reaches. Example: at 50 the name is
    /// added with 1 and the result is true. At 73, 73 / 50 = 1 matches the stored 1, so false. At
    /// 100, 2 differs, 2 is stored and the result is true. The first sighting always stores 1,
    /// whatever the total is.
    /// </summary>
    private bool IsCelebrationAvailable()
    {
        if(input.batsman.runTaken < CELEBRATION_TARGET)
        {
            return false;
        }

        else
        {

            if(celebrationCounts.ContainsKey(input.batsman.name))
            {
                
                int myRunScore = input.batsman.runTaken / CELEBRATION_TARGET;

                int playerCount = celebrationCounts[input.batsman.name];

                if(playerCount == myRunScore)
                {
                    return false;
                }
                else
                {
                    celebrationCounts[input.batsman.name] = myRunScore; 
                    return true;
                }
            }
            else
            {
                celebrationCounts.Add(input.batsman.name, 1);
                return true;
            }
        }
    }

    private bool IsBoundary()
    {
        return input.ballScore == 4;
    }

    private bool IsOverBoundary()
    {
        return input.ballScore == 6;
    }

    /// <summary>
    /// Gives commentary for 1 to 3 runs; a dot ball (0) gets none here.
    /// </summary>
    private void RBWCommenatry()
    {
        if(input.ballScore == 0)
        {
        }
        else if(input.ballScore == 1)
        {
            this.audioController.PlayOneCommentary();
        }
        else if(input.ballScore == 2)
        {
            this.audioController.PlayTwoCommentary();
        }
        else if(input.ballScore == 3)
        {
            this.audioController.PlayThreeCommentary();
        }
    }

    /// <summary>
    /// Picks one of four clips from the two flags: batting or bowling minigame, and high or low run
    /// rate. Every combination is covered.
    /// </summary>
    private void NoRunCommentary()
    {

        if (input.isBattingMiniGame && input.isRunRateHigh)
        {
            this.audioController.PlayCommentaryHighRunRateBattting();
        }else if(!input.isBattingMiniGame && input.isRunRateHigh)
        {
            this.audioController.PlayCommentaryHighRunRateBowling();
        }else if(input.isBattingMiniGame && !input.isRunRateHigh)
        {
            this.audioController.PlayCommentaryLowRunRateBatting();
        }else if((!input.isBattingMiniGame && !input.isRunRateHigh))
        {
            this.audioController.PlayCommentaryLowRunRateBowling();
        }
    }

    /// <summary>
    /// Shows the run banner for 0 to 3 runs; any other value shows no banner but still waits 1.8
    /// seconds before resetting.
    /// </summary>
    private IEnumerator PresentationNormal(bool noCommentary)
    {
        if (!noCommentary)
        {
            RBWCommenatry();
        }
        
        audioController.PlayMinigameSounds(MinigameSounds.RUNS);
        if (input.ballScore == 0)
        {
            presentationUI.ShowNoRun();
           
        }
        else if (input.ballScore == 1)
        {
            presentationUI.ShowOne();
        }
        else if (input.ballScore == 2)
        {
            presentationUI.ShowTwo();
        }
        else if (input.ballScore == 3)
        {
            presentationUI.ShowThree();
        }
        yield return Waitings.WAIT_ONE_POINT_EIGHT;
        presentationUI.Reset();
        yield return 0;
    }

    /// <summary>
    /// The camera transition is scheduled half a second before the end of the umpire's current
    /// animation state. The length is read after the 1.5-second wait, so it comes from whatever
    /// state is playing at that moment.
    /// </summary>
    private IEnumerator wideBallRoutine()
    {
        cameraManager.SwitchToDynamicCamera();
        cameraManager.ReturnToDefaultFOV();
        cameraManager.RotateAroundPlayer(BuildUmpireConfig());
        umpireAnim.SetTrigger("wide");
        outcomeText.text = "Wide Ball";
        outcomeAnim.SetTrigger("show");
        yield return Waitings.WAIT_ONE_POINT_FIVE;
        StartTransitionCamera(umpireAnim.GetCurrentAnimatorStateInfo(0).length - 0.5f);

        yield return Waitings.WAIT_ONE_POINT_FIVE;
        outcomeText.text = string.Empty;
        cameraManager.StopRotateAroundPlayer();
    }

    private IEnumerator NoBallRoutine()
    {
        // The banner joins a fixed prefix with the BallOutCome text for the runs scored off the
        // no-ball.
        outcomeText.text = "No Ball + " + new BallOutCome(input.ballScore).ToString();
        outcomeAnim.SetTrigger("show");
        audioController.PlayMinigameSounds(MinigameSounds.RUNS);
        yield return Waitings.WAIT_ONE;
        outcomeText.text = string.Empty;
        cameraManager.SwitchToDynamicCamera();
        cameraManager.ReturnToDefaultFOV();
        cameraManager.RotateAroundPlayer(BuildUmpireConfig());
        umpireAnim.SetTrigger("noBall");
        yield return Waitings.WAIT_POINT_FIVE;

        // Skipped when a celebration follows, because PresentationRoutineCelebration schedules its
        // own transition.
        if(!CelebrationAvailable)
        {
            StartTransitionCamera(umpireAnim.GetCurrentAnimatorStateInfo(0).length - 0.5f);
        }
        yield return Waitings.WAIT_THREE_POINT_FIVE;
       
        cameraManager.StopRotateAroundPlayer();
    }


    /// <summary>
    /// Increments the batsman's four count, then plays the umpire signal and the fielder reaction.
    /// A no-ball four adds the no-ball signal 2 seconds later, then uses a fixed 2-second
    /// transition delay instead of one based on animation length.
    /// </summary>
    private IEnumerator PresentationFour()
    {
        audioController.PlayFourCommentary();
        input.batsman.four++;
        yield return Waitings.WAIT_POINT_SEVEN;
        uiController.disableMinigameUI();
        cameraManager.ReturnToDefaultFOV();
        cameraManager.RotateAroundPlayer(BuildUmpireConfig());
        umpireAnim.SetTrigger("four");
        FielderActivity();
        yield return Waitings.WAIT_POINT_FIVE;
        presentationUI.ShowFour();
        PlayFourAudio();

        if (input.isNoBall)
        {
            yield return Waitings.WAIT_TWO;
            umpireAnim.SetTrigger("noBall");
            yield return Waitings.WAIT_POINT_FIVE;

            if (!CelebrationAvailable)
            {
                StartTransitionCamera(2);
            }

        }
        else
        {
            if (!CelebrationAvailable)
            {
                StartTransitionCamera(umpireAnim.GetCurrentAnimatorStateInfo(0).length + 0.1f);
            }

        }
        yield return Waitings.WAIT_THREE;

        presentationUI.Reset();
        cameraManager.StopRotateAroundPlayer();
        yield return Waitings.END_OF_FRAME;
    }

    /// <summary>
    /// Same flow as PresentationFour, for sixes. Both branches set the transition 0.8 seconds
    /// before the end of the umpire's current state; in the no-ball branch that is read one frame
    /// after the noBall trigger.
    /// </summary>
    private IEnumerator PresentationSix()
    {
        audioController.PlaySixCommentary();
        input.batsman.six++;
        yield return Waitings.WAIT_POINT_SEVEN;
        uiController.disableMinigameUI();
        cameraManager.ReturnToDefaultFOV();
        cameraManager.RotateAroundPlayer(BuildUmpireConfig());
        umpireAnim.SetTrigger("six");
        FielderActivity();
        yield return Waitings.WAIT_POINT_FIVE;
        presentationUI.ShowSix();
        PlaySixAudio();

        if (input.isNoBall)
        {
            yield return Waitings.WAIT_TWO;
            umpireAnim.SetTrigger("noBall");
            yield return Waitings.END_OF_FRAME;

            if (!CelebrationAvailable)
            {
                StartTransitionCamera(umpireAnim.GetCurrentAnimatorStateInfo(0).length - 0.8f);
            }

        }
        else
        {           
            if (!CelebrationAvailable)
            {
                StartTransitionCamera(umpireAnim.GetCurrentAnimatorStateInfo(0).length - 0.8f);
            }

        }
        
        yield return Waitings.WAIT_THREE;
        presentationUI.Reset();
        cameraManager.StopRotateAroundPlayer();
        yield return Waitings.END_OF_FRAME;
    }

    /// <summary>
    /// Close orbit around the umpire for boundary, wide and no-ball signals: radius 2, starting at
    /// 45 degrees, moving at 18.
    /// </summary>
    private RotateAroundConfig BuildUmpireConfig()
    {
        RotateAroundConfig config = new RotateAroundConfig();
        config.playerTransform = umpireAnim.transform;
        config.radius = 2;
        config.initialAngle = 45;
        config.angularSpeed = 18;
        config.offset = Vector3.up;
        
        config.positionOffset = Vector3.up;
        config.moveSpeed = 10;
        

        return config;
    }

    /// <summary>
    /// Faster, wider orbit around the striker for milestone celebrations.
    /// </summary>
    private RotateAroundConfig BuildBatsmanCelebrationConfig()
    {
        RotateAroundConfig config = new RotateAroundConfig();
        config.playerTransform = batsman.transform;
        config.radius = 4;
        config.angularSpeed = 90;
        config.offset = Vector3.up;

        config.positionOffset = new Vector3(0, 0.5f, 0);
        config.moveSpeed = 10;



        return config;
    }

    /// <summary>
    /// Runs at 0.7 speed for the celebration. The transition is scheduled 2.5 seconds out through
    /// WaitForSeconds, which counts scaled time, and the wait ends before the scale returns to 1.
    /// The particle is stopped and hidden again so the next celebration can re-enable it.
    /// </summary>
    private IEnumerator PresentationRoutineCelebration()
    {
        this.uiController.disableMinigameUI();
        audioController.PlayMinigameSounds(MinigameSounds.CELEBRATION);
        celebrationParticle.gameObject.SetActive(true);
        batsman.Celebrate();
        bowler.walkToStartPosition();
        fielderManager.SendGuardingFielderToStartPos();
        cameraManager.RotateAroundPlayer(BuildBatsmanCelebrationConfig());
        Time.timeScale = 0.7f;
        yield return Waitings.WAIT_ONE;
        StartTransitionCamera(2.5f);
        presentationUI.ShowCelebration(input.batsman);
        yield return Waitings.WAIT_THREE_POINT_FIVE;
        Time.timeScale = 1f;
        cameraManager.StopRotateAroundPlayer();
        celebrationParticle.Stop();
        celebrationParticle.gameObject.SetActive(false);
        presentationUI.Reset();
    }

    /// <summary>
    /// Runs count only when there is no wicket. Wides and no-balls are marked not legal. Example: a
    /// no-ball hit for 4 reports run 4, isWicket false and isLegalDelivery false.
    /// </summary>
    private void NotifyInvoker()
    {
        BallResult ball = new BallResult();

        ball.run = input.wicketType == WicketType.NONE ? input.ballScore : 0;
        ball.isWicket = (input.wicketType != WicketType.NONE);
        ball.isWide = input.isWideBall;
        ball.isNonstrikerOut = input.isNonstriker;
        if (ball.isWide || input.isNoBall)
        {
            ball.isLegalDelivery = false;
        }
        else
        {
            ball.isLegalDelivery = true;
        }

        Debug.LogError("phase four done");
        controller.PhaseFourComplete(ball);

    }

    /// <summary>
    /// Single exit for every path, including skip and run-out: it resets the ball, UI, camera,
    /// combo and fielders, then reports to the controller. Clearing cinematicOngoing stops click
    /// counting and makes later skip presses do nothing.
    /// </summary>
    private void PresentationComplete()
    {       
        ball.ResetBall();
        cinematicOngoing = false;        
        presentationUI.Reset();
        cameraManager.StopRotateAroundPlayer();        
        skipCinematicBtn.gameObject.SetActive(false);
        comboManager.disableCombo();
        fielderManager.EndOfFielding(input.matchBallPlayed);
        NotifyInvoker();        
    }

    /// <summary>
    /// Starts the transition camera after the delay, without blocking the caller's coroutine.
    /// </summary>
    private void StartTransitionCamera(float secondsLater)
    {
        StartCoroutine(TransitionCamera(secondsLater));
    }

    private IEnumerator TransitionCamera(float secondsLater)
    {
        yield return new WaitForSeconds(secondsLater);
        cameraManager.StartTransitionCamera();
    }

    private void PlayOutAudio()
    {
        audioController.PlayMinigameSounds(MinigameSounds.AWW);
        audioController.PlayMinigameSounds(MinigameSounds.OUT_CROWD);
       
    }

    private void PlayFourAudio()
    {
        audioController.PlayMinigameSounds(MinigameSounds.FOUR_EFFECT);
        audioController.PlayMinigameSounds(MinigameSounds.BOUNDARY);
    }

    private void PlaySixAudio()
    {
        audioController.PlayMinigameSounds(MinigameSounds.SIX_EFFECT);
        audioController.PlayMinigameSounds(MinigameSounds.BOUNDARY);

    }

    /// <summary>
    /// Fixed shot of the catcher: angularSpeed 0 and an initial angle taken from the fielder's
    /// facing relative to the stumps.
    /// </summary>
    private RotateAroundConfig BuildCatchConfig(Transform playerTransform)
    {
        RotateAroundConfig config = new RotateAroundConfig();
        config.playerTransform = playerTransform;
        config.radius = 2;
        config.angularSpeed = 0;
        config.initialAngle = fielderAngleCalculation(playerTransform);
        config.offset = new Vector3(0, 2, 0);

        config.positionOffset = new Vector3(0, 1.5f, 0);
        config.moveSpeed = 50;

        return config;

    }



    /// <summary>
    /// Wider, higher slow orbit, starting 90 degrees round from BuildCatchConfig's angle for the
    /// same fielder.
    /// </summary>
    private RotateAroundConfig BuildCatchConfigRotation(Transform playerTransform)
    {
        RotateAroundConfig config = new RotateAroundConfig();
        config.playerTransform = playerTransform;
        config.radius = 3;
        config.angularSpeed = 20;
        config.initialAngle = fielderAngleCalculation(playerTransform) + 90;
        config.offset = new Vector3(0, 1.5f, 0);

        config.positionOffset = new Vector3(0, 4.5f, 0);
        config.moveSpeed = 50;
        
        return config;

    }

    /// <summary>
    /// Uses the unsigned angle between the fielder's forward and the middle stump's forward,
    /// mirrored by which side of z = 0 the fielder stands. Example: a 30-degree difference gives 60
    /// for z &gt; 0 and 120 otherwise.
    /// </summary>
    private float fielderAngleCalculation(Transform transform)
    {
        float angle = 0;
        float angleDiff = Vector3.Angle(transform.forward, stamps.middleStamp.forward);

        if(transform.position.z > 0)
        {
            angle = 90 - angleDiff;
        }
        else
        {
            angle = 90 + angleDiff;
        }

        return angle;
    }

    /// <summary>
    /// Fixed shot of the middle stump from 75 degrees, used while the bowled batsman reacts.
    /// </summary>
    private RotateAroundConfig BuildBowledConfig()
    {
        RotateAroundConfig config = new RotateAroundConfig();
        config.playerTransform = stamps.middleStamp;
        config.radius = 2;
        config.angularSpeed = 0;
        config.initialAngle = 75;
        config.offset = new Vector3(0, 1.5f, 0);

        config.positionOffset = new Vector3(0, 3, 0);
        config.moveSpeed = 100;

        return config;

    }

    /// <summary>
    /// Follows the dismissed batsman with a negative angular speed while yVelocity raises the
    /// camera as it turns.
    /// </summary>
    private RotateAroundConfig BuildWalkPavilionConfig(Transform batsmanTransform)
    {
        RotateAroundConfig config = new RotateAroundConfig();
        config.playerTransform = batsmanTransform;
        config.radius = 4;
        config.angularSpeed = -78;
        config.offset = new Vector3(0, 1.5f, 0);

        config.positionOffset = new Vector3(0, 3f, 0);
        config.yVelocity = 0.5f;
        config.moveSpeed = 10;


        return config;

    }

    /// <summary>
    /// Fixed rear shot (initial angle 180, angularSpeed 0) of whichever batsman is out. The
    /// negative yVelocity lowers it, the opposite of BuildWalkPavilionConfig.
    /// </summary>
    private RotateAroundConfig BuildWalkPavilionRotStopConfig()
    {
        RotateAroundConfig config = new RotateAroundConfig();
        config.playerTransform = input.isNonstriker ? nonStrikerBatsman.transform : batsman.transform;
        config.radius = 5;
        config.angularSpeed = 0;
        config.initialAngle = 180;
        config.offset = new Vector3(0, 1.5f, 0);

        config.positionOffset = new Vector3(0, 3.2f, 0);
        config.yVelocity = -0.5f;
        config.moveSpeed = 10;


        return config;

    }

    /// <summary>
    /// Fires the notOutB trigger on every fielder's Animator; each fielder object needs an Animator
    /// component.
    /// </summary>
    private void FielderActivity()
    {
        Fielder[] fields = fielderManager.getAllFielders();
        foreach(Fielder fielder in fields)
        {
            Animator ani = fielder.GetComponent<Animator>();
            ani.SetTrigger("notOutB");
        }
    }

    /// <summary>
    /// Only the bowling minigame tracks hat-tricks. Each call shifts the window left and writes 1
    /// for a wicket or 0 otherwise. Example: three wickets in a row give [1,1,1] and report
    /// Hattrick; a fourth wicket reports it again.
    /// </summary>
    private void CheckHatrick(WicketType wicket)
    {
        if (!input.isBattingMiniGame)
        {

            if (wicket == WicketType.NONE)
            {
                hatrick[0] = hatrick[1];
                hatrick[1] = hatrick[2];
                hatrick[2] = 0;
            }
            else
            {
                hatrick[0] = hatrick[1];
                hatrick[1] = hatrick[2];
                hatrick[2] = 1;
            }

            if(hatrick[0] == 1 && hatrick[1] == 1 && hatrick[2] == 1)
            {
                this.achievementController.Hattrick();
            }

        }
        
    }

    private void WicketTaken()
    {
        if (!input.isBattingMiniGame )
        {
             achievementController.WicketTaken();
        }
    }

    /// <summary>
    /// The back key shows a toast and does not navigate away from this screen.
    /// </summary>
    public void BackPressed()
    {
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }
}
