/*
 * Runs one delivery of a cricket mini-game as a chain of phase controllers, for both the batting
 * and the bowling variants. StartMinigame caches the MatchSim invoker and the per-ball input, then
 * opens phase one. Each phase calls back into a public method here, which hides that phase and
 * starts the next: ball decision, then shot decision, then shot play or an appeal, then
 * presentation. The scoring step updates the striker, bowler and innings counters that later balls
 * read. NotifyInvoker decides whether the player stays in the mini-game and hands the BallResult
 * back to the invoker.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattingMinigameController : MonoBehaviour, BattingMinigame
{
    private RunningBetweenWicket rbw;
    private FielderManager fielderManager;
    
    /// <summary>
    /// These three adjusters change stats before the phases see them. Form is applied to the
    /// striker in StartMinigame, running speed is averaged over both batsmen, and power is applied
    /// per shot in GeneratePhase3Input.
    /// </summary>
    public MinigameBattingPower minigamePowerAdjust;
    public AdjustBattingForm battingFormAdjust;
    public RBWSpeedBalancing rbwSpeedBalance;

    //cached data
    private MatchSim invoker;

    /// <summary>
    /// Awake resolves these phase controllers by child index, so the child order under this object
    /// is part of the contract.
    /// </summary>
    private PhaseOne phase1Controller;
    private PhaseTwoController phase2Controller;
    private PhaseThree phase3Controller;
    private PhaseFour phase4Controller;
    private AppealController appealController;
    private SuperBallPhase superBallController;
    private IAudioController audioController;

    // meta Scripts
    public MinigameUIController minigameUIController;
    
    public GameObject minigameParticles;
    public Camera minigameCamera;
    public CameraAnimationManager cameraManager;
    public ComboManager comboManager;
    public CoinConsumableController coinConsumeAbleController;
    public CardSelectionUIController cardSelectionController;
    
    private MinigameInput minigameInput;

    private Minigame.Batsman striker;
    private Minigame.Batsman nonStriker;
    private Minigame.Bowler bowler;
    private Minigame.InningsInfo inningsInfo;
    /// <summary>
    /// Cleared by NotifyInvoker when the player will not take part in the next ball;
    /// IsStayingInMinigame exposes it to callers.
    /// </summary>
    private bool stayingInMinigame;
    
    /// <summary>
    /// currentBallIsNoBall belongs to the ball in play. At the start of the next ball StartPhaseOne
    /// moves it into currentBallFreeHit, so a no-ball is followed by a free hit.
    /// </summary>
    private bool currentBallIsNoBall;
    private bool currentBallFreeHit;
    /// <summary>
    /// Set by SetFieldingTeamRating and consumed once by StartMinigame through UpdateFieldSetupUI,
    /// which clears it again.
    /// </summary>
    private bool isInningsStarted;

    /// <summary>
    /// Counted only in the bowling variant, in PhaseFourComplete, and read back through
    /// GetNumberOfDots and GetNumberOfWicketTaken.
    /// </summary>
    private int numOfDots;
    private int numOfWicketTaken;
    private bool isInningsComplete;

    /// <summary>
    /// Children 0 to 5 must be phase one, two, three, four, the appeal controller and the super
    /// ball phase, in that order. A reordered hierarchy yields null controllers.
    /// </summary>
    private void Awake(){
        rbw = GetComponent<RunningBetweenWicket>();
        fielderManager = GetComponent<FielderManager>();

        //initiate all the phase controllers
        phase1Controller = transform.GetChild(0).gameObject.GetComponent<PhaseOne>();
        phase2Controller = transform.GetChild(1).gameObject.GetComponent<PhaseTwoController>();
        phase3Controller = transform.GetChild(2).gameObject.GetComponent<PhaseThree>();
        phase4Controller = transform.GetChild(3).gameObject.GetComponent<PhaseFour>();
        appealController = transform.GetChild(4).gameObject.GetComponent<AppealController>();
        superBallController = transform.GetChild(5).gameObject.GetComponent<SuperBallPhase>();
        ((CorePhaseOne)phase1Controller).SetMinigameUI(minigameUIController);
        
        numOfDots = 0;
        numOfWicketTaken = 0;
        currentBallIsNoBall = false;
        currentBallFreeHit = false;
        audioController = AudioController.GetAudioController();
    }

    /// <summary>
    /// Coins start disabled every time this component starts; the minigame sound set is chosen
    /// once, here.
    /// </summary>
    private void Start() 
    {
        coinConsumeAbleController.DisableCoins();
        audioController.SetMinigameSounds();
    }

    //start batting mini game
    public void StartMinigame(MatchSim simulator, MinigameInput minigameInput)
    {
        //saving the stats
        invoker = simulator;
        stayingInMinigame = true;
        isInningsComplete = false;
        
        // The form-adjusted striker replaces the incoming one before the input is cached, so every
        // later phase and the UI read the adjusted stats.
        minigameInput.striker = battingFormAdjust.GetAdjustedBatsman(minigameInput.striker);
        this.minigameInput = minigameInput;

        // Only the first StartMinigame after SetFieldingTeamRating refreshes the field-setup
        // panel, because UpdateFieldSetupUI resets this flag.
        if(isInningsStarted)
            UpdateFieldSetupUI();

        //adjusting the values of the RBW with striker and non striker stats
        rbw.SetRunningSpeed(rbwSpeedBalance.GetAverageRunningSpeed(minigameInput.striker, minigameInput.nonStriker));
        
        // The UI must be initialised before phase one starts, because StartPhaseOne immediately
        // pushes innings data into the UI.
        SetMinigameUI();
        StartPhaseOne();
    }

    private void SetMinigameUI()
    {
        minigameCamera.enabled = true;
        // The header shows the player the user controls: the striker when batting, the bowler when
        // bowling.
        string name = minigameInput.isBattingMinigame ? minigameInput.striker.name : minigameInput.bowler.name;
        minigameUIController.Initiate(name, minigameInput.isBattingMinigame);
        minigameUIController.SetCountrySprite(minigameInput.countrySprite);
        minigameUIController.SetTeamName(minigameInput.teamName);
        minigameUIController.ChangeStartButtonImage(minigameInput.isBattingMinigame);
        minigameUIController.SetScorecardData(invoker.GetScoreCardInfo());
    }

    private void StartPhaseOne()
    {
        // This must run before the reset below. A no-ball on the previous ball becomes a free hit
        // on this one, and the no-ball flag then waits for BallDecisionDone to report the new
        // delivery.
        currentBallFreeHit = currentBallIsNoBall;
        currentBallIsNoBall = false;

        phase1Controller.SetActive(true);
        bowler = minigameInput.bowler;
        striker = minigameInput.striker;
        nonStriker = minigameInput.nonStriker;
        inningsInfo = minigameInput.inningsInfo;
        
        RunTimeData.instance.currentBowler = bowler.name;

        BallDecisionPhaseInput inputToPhase1 = new BallDecisionPhaseInput();
        // Bowling is AI-driven when the user is batting. Phase two uses the inverse flag, so
        // exactly one side is controlled by the AI.
        inputToPhase1.isAI = minigameInput.isBattingMinigame;
        inputToPhase1.bowler = bowler;
        inputToPhase1.strikerBatsman = striker;
        minigameUIController.UpdateUIData (GetMinigameUIInput());

        //applying the contact skevh effect, if available for the batsman
        int contactBoost = CardConsumption.GetInstance().GetBatsmanBooster(inputToPhase1.strikerBatsman.name).contact;
        // Zone contact uses the striker's contact stat plus any card booster for that batsman's
        // name.
        RunTimeData.instance.ZoneController.ApplyContactEffect(inputToPhase1.strikerBatsman.contact + contactBoost);
        
        phase1Controller.StartPhaseOne(inputToPhase1);
        // An ad is requested at the start of a ball that opens a new over after at least one
        // completed over: for example at 6 or 12 legal balls, but not at 0.
        if (inningsInfo.ballPlayed != 0 && inningsInfo.ballPlayed %6 == 0) {
             IronSourceAdsController.AdsController.RequestOrShowAdOverEnd();
        }
    }

    /// <summary>
    /// Replaces the normal ball-decision step. Phase one is hidden and the super ball phase bowls
    /// from the cached bowler, with isOTW passed through.
    /// </summary>
    public void SuperBallPhase(bool isOTW)
    {
        phase1Controller.SetActive(false);
        superBallController.gameObject.SetActive(true);
        
        SuperBallInput input;
        input.bowler = bowler;
        input.isOTW = isOTW;

        superBallController.SuperBall(input);
    }

    public void SuperBallDone(PhaseThreeOutput output)
    {
        // PhaseThreeCompleted hides phase three again. The super ball result then goes through the
        // same scoring and presentation path as a normal shot.
        phase3Controller.SetActive(true);
        PhaseThreeCompleted(output);
        superBallController.gameObject.SetActive(false);
    }

    public void BallDecisionDone(BallDecisionPhaseOutput ballDecision)
    {
        phase1Controller.SetActive(false);
        phase2Controller.gameObject.SetActive(true);

        ShotDecisionPhaseInput inputToPhase2;
        inputToPhase2.isAI = !minigameInput.isBattingMinigame;
        inputToPhase2.ballData = ballDecision.ballData;
        inputToPhase2.isNoBall = ballDecision.isNoBall;
        // Kept after phase two ends, because scoring, the wicket flag in GeneratePhase3Input and
        // the next ball's free hit all read it.
        currentBallIsNoBall = ballDecision.isNoBall;
        inputToPhase2.striker = striker;
        inputToPhase2.bowler = bowler;
        
        phase2Controller.StartInteraction(inputToPhase2);
    }

    public void ShotDecisionDone(ShotDecisionPhaseOutput shotDecision)
    {
        phase2Controller.gameObject.SetActive(false);
        phase3Controller.SetActive(true);

        // Converts the shot decision into physical shot values, including the striker's power
        // boost, before phase three plays the shot.
        ShotPhaseInput inputToPhase3 = GeneratePhase3Input(shotDecision.shotData);
        phase3Controller.StartPhaseThree(inputToPhase3);
    }

    public void PhaseThreeCompleted(PhaseThreeOutput output)
    {
        phase3Controller.SetActive(false);
        appealController.gameObject.SetActive(false);
        phase4Controller.SetActive(true);

        // A wicket ball adds no runs from output.runTaken. Only run outs skip the bowler's wicket
        // tally.
        if(output.wicketType != WicketType.NONE)
            {
                inningsInfo.wicketGone++;
                
                if(output.wicketType != WicketType.RUN_OUT)
                    bowler.wicketTakens++;
            }
            else
            {
                // On a wide the runs go to the bowler and the innings but not to the striker. For
                // example, a wide with runTaken 1 leaves the striker unchanged and adds 1 to the
                // bowler and 1 to the innings.
                striker.runTaken += output.isWideBall ? 0 : output.runTaken;
                bowler.runGiven += output.runTaken;
                inningsInfo.runCompleted += output.runTaken;
            }

            //no ball and wide ball are not counted as the legal ball
            if(!output.isWideBall && !currentBallIsNoBall)
            {
                bowler.ballDone++;
                inningsInfo.ballPlayed++;
            }
            // ballFaced is incremented on every delivery, legal or not.
            striker.ballFaced++;

            // The input is declared without new, so every field of this struct must be assigned
            // here before it is passed on. A field added to PresentationPhaseInput must also be
            // set in this method.
            PresentationPhaseInput input; input.batsmanPavilionOnly = false;
            input.ballScore = output.runTaken;
            input.isWideBall = output.isWideBall;
            input.wicketType = output.wicketType;
            input.isNoBall = currentBallIsNoBall;
            input.isNonstriker = false;
            input.batsman = striker;
            input.nonstriker = nonStriker;
            input.bowler = bowler;
            // The innings as it was handed in, before this delivery.
            input.matchBallPlayed = minigameInput.inningsInfo.ballPlayed;
            input.noCommentary = output.noCommentary;
            input.isBattingMiniGame = minigameInput.isBattingMinigame;
            // Presentation reads this flag; it is true when the innings rate is above 3 runs per
            // over.
            input.isRunRateHigh = GetRunRate();

            phase4Controller.StartPhaseFour(input);
            minigameUIController.UpdateUIData(GetMinigameUIInput());
            
    }

    private bool GetRunRate()
    {
        // The rate is runs per six legal balls, and 0 before any legal ball. For example, 20 runs
        // from 30 balls gives 6 × 20 / 30 = 4, which is above 3, so the result is true.
        float currentRunRate = minigameInput.inningsInfo.ballPlayed > 0 ? 
                            (6f * minigameInput.inningsInfo.runCompleted) / 
                            (minigameInput.inningsInfo.ballPlayed) : 0;
        if(currentRunRate > 3) return true;
        else return false;

    }

    public void PhaseThreeCompletedAppealing(PhaseThreeAppealing appealOutput)
    {
        phase3Controller.SetActive(false);
        appealController.gameObject.SetActive(true);

        // LBW appeals are judged by where the ball ended; every other appeal type is judged by the
        // distance from the line.
        appealOutput.isOut = appealOutput.appealFor != WicketType.LBW ? RunoutDecision(appealOutput.distanceFromLine) : BallHittingWicket();

        // Independent of isOut. For example, 1.5 is out and goes to the third umpire, 2.5 is out
        // without the third umpire, and 0.5 is not out but still goes to the third umpire.
        appealOutput.isThirdUmpire = appealOutput.distanceFromLine < 2f;
        
        appealController.StartAppealing(appealOutput);
    }

    /// <summary>
    /// Scores the same way PhaseThreeCompleted does, but marks the presentation as pavilion-only
    /// and passes which batsman was out. Since the input is created with new, the fields not set
    /// here, such as noCommentary, keep their defaults.
    /// </summary>
    public void SendBatsmanToPavilion(PhaseThreeOutput output)
    {
        appealController.gameObject.SetActive(false);
        phase4Controller.SetActive(true);

        PresentationPhaseInput input = new PresentationPhaseInput();
        
        if(output.wicketType != WicketType.NONE)
            {
                inningsInfo.wicketGone++;

                if(output.wicketType != WicketType.RUN_OUT)
                    bowler.wicketTakens++;
            }
            else
            {
                striker.runTaken += output.isWideBall ? 0 : output.runTaken;
                bowler.runGiven += output.runTaken;
                inningsInfo.runCompleted += output.runTaken;
            }

            //no ball and wide ball are not counted as the legal ball
            if(!output.isWideBall && !currentBallIsNoBall)
            {
                bowler.ballDone++;
                inningsInfo.ballPlayed++;
            }
            striker.ballFaced++;

            input.batsmanPavilionOnly = true;
            input.ballScore = output.runTaken;
            input.isWideBall = output.isWideBall;
            input.wicketType = output.wicketType;
            input.isNoBall = currentBallIsNoBall;
            input.batsman = striker;
            input.nonstriker = nonStriker;
            input.bowler = bowler;
            // Lets presentation send off the non-striker instead of the striker, for example after
            // a run out at that end.
            input.isNonstriker = output.isNonstriker;
            input.matchBallPlayed = minigameInput.inningsInfo.ballPlayed;
            input.isBattingMiniGame = minigameInput.isBattingMinigame;
            input.isRunRateHigh = GetRunRate();

            phase4Controller.StartPhaseFour(input);
    }

    /// <summary>
    /// LBW counts as out only when the final ball position has z strictly between -0.17 and 0.11
    /// and a height y below 0.58.
    /// </summary>
    private bool BallHittingWicket()
    {
        Vector3 endPosition = RunTimeData.instance.ZoneController.FinalBallPosition;
        return (endPosition.z > -0.17f && endPosition.z < 0.11f && endPosition.y < 0.58f);
    }

    /// <summary>
    /// Returns true for any distance above 1 and false for 1 or less.
    /// </summary>
    private bool RunoutDecision(float distanceFromLine)
    {
        if(distanceFromLine > 2) return true;
        else if(distanceFromLine > 1) return true;
        else return false;
    }

    public void PhaseFourComplete(BallResult ballResult)
    {
        // Dots and wickets are tallied only in the bowling mini-game; the innings is marked
        // complete once ten wickets have fallen, counting this one.
        if(!minigameInput.isBattingMinigame){
            if(ballResult.isWicket){
                numOfWicketTaken++;
                if(inningsInfo.wicketGone>=10){
                    isInningsComplete = true;
                }
            }
            else if(ballResult.isLegalDelivery && ballResult.run == 0){
                numOfDots++;
            }
        }
        // Every ball, in either variant, ends by handing its result back through NotifyInvoker.
        NotifyInvoker(ballResult);
    }

    private bool WontFaceNextBall(BallResult ballResult){
        // For a legal ball, the invoker is asked whether the user stays in the mini-game, with -1
        // passed for a wicket and otherwise the runs scored.
        if(ballResult.isLegalDelivery && !invoker.willRemainAtMinigame(ballResult.isWicket ? -1 : ballResult.run)){
            return true;
        }
        // A legal ball that leaves ballPlayed % 6 equal to 5 also ends the user's stay. For
        // example, 11 gives 5.
        return ballResult.isLegalDelivery && minigameInput.inningsInfo.ballPlayed % 6 == 5;
    }

    private bool WontBowlNextBall(BallResult ballResult){
        // The && binds tighter than ||, so a completed innings ends bowling on any ball, and
        // otherwise the same over check as batting applies.
        return isInningsComplete || ballResult.isLegalDelivery && minigameInput.inningsInfo.ballPlayed % 6 == 5;
        
    }
    //notifies the completion of the current ball
    public void NotifyInvoker(BallResult ballResult)
    {
        phase4Controller.SetActive(false);
        appealController.gameObject.SetActive(false);
       
        // When the user will not take part in the next ball, the mini-game camera, the speed
        // slider and the camera state are switched off before control returns.
        if((IsBattingMinigame() && WontFaceNextBall(ballResult)) || (!IsBattingMinigame() && WontBowlNextBall(ballResult)))
            {
                stayingInMinigame = false;
                cameraManager.DeactivateMinigame();
                minigameUIController.disableSpeedSlider();
                minigameCamera.enabled = false;
            }
        // Time scale is restored on every ball, whether or not the mini-game continues.
        Time.timeScale = 1;

        invoker.BattingMinigameCompleted(ballResult);
    }

    public bool IsStayingInMinigame()
    {
        return stayingInMinigame;
    }

    public ShotPhaseInput GeneratePhase3Input(Minigame.ShotData output)
    {
        int powerBoost = CardConsumption.GetInstance().GetBatsmanBooster(striker.name).power;
        MinigameShotData inputToPhase3 = minigamePowerAdjust.GetShotPower(striker.power + powerBoost, output);

        // The wicket can fall only when the ball is neither a free hit nor a no-ball.
        return new ShotPhaseInput{
            slog = output.isSlog,
            leave = output.isLeave,
            angle = inputToPhase3.achievedShotAngle,
            power = inputToPhase3.achievedPower,
            powerMeter = output.powerMeter,
            altitude = inputToPhase3.achievedAltitude,
            isWicketActive = !currentBallFreeHit && !currentBallIsNoBall,
            timingState = output.timingState
        };

    }

    /// <summary>
    /// Builds a fresh snapshot of the cached players and innings for the UI, including the current
    /// free-hit state.
    /// </summary>
    private MinigameUiInput GetMinigameUIInput()
    {
        MinigameUiInput dataMinigameDataController = new MinigameUiInput();
        dataMinigameDataController.striker = striker;
        dataMinigameDataController.nonStriker = nonStriker;
        dataMinigameDataController.bowler =  bowler;
        dataMinigameDataController.inningsInfo = inningsInfo;
        dataMinigameDataController.isFreeHit = currentBallFreeHit;

        return dataMinigameDataController;
    }

    public int GetCombos()
    {
        return comboManager.comboCompleted;
    }

    public bool IsBattingMinigame()
    {
        return minigameInput.isBattingMinigame;
    }

    public int GetNumberOfDots()
    {
        return numOfDots;
    }

    public int GetNumberOfWicketTaken()
    {
        return numOfWicketTaken;
    }

    public void SetFieldingTeamRating(float teamRating)
    {
        fielderManager.SetFieldingTeamRating(teamRating);
        // Arms the one-time field-setup refresh in the next StartMinigame and activates the card
        // panel.
        isInningsStarted = true;
        cardSelectionController.IsCardPanelActive = true;
    }

    public string GetStrikerName()
    {
        return striker.name;
    }

    public string GetBowlerName()
    {
        return bowler.name;
    }
    
    /// <summary>
    /// The custom field setup panel is shown only in the bowling variant, then the refresh flag is
    /// consumed.
    /// </summary>
    private void UpdateFieldSetupUI()
    {
        if(minigameInput.isBattingMinigame)
            minigameUIController.customFieldSetupController.gameObject.SetActive(false);
        else
            minigameUIController.customFieldSetupController.gameObject.SetActive(true);
        
        isInningsStarted = false;
    }
    
}
