/*
 * Runs the third phase of one delivery, after the shot input has been chosen. ShotRoutine plays
 * the batsman's shot and waits for the ball to reach the bat. From there it either drives the ball
 * with force and hands over to fielding and running, or treats the ball as missed and checks for
 * broken stumps or a wide. When the sure-six meter is active in the batting minigame and the
 * timing is not a miss, PlaySuperSix replaces the normal shot with a scripted slow-motion
 * sequence. Results build up in phaseThreeOutput and ballScore, and each route through ShotRoutine
 * ends by handing phaseThreeOutput to the parent BattingMinigame.
 */
using System.Collections;
using UnityEngine;


/// <summary>
/// The parent transform must carry both BattingMinigame and RunningBetweenWicket, because Awake
/// reads them from there.
/// </summary>
public class TuorialPhaseThree : MonoBehaviour, PhaseThree {

    /// <summary>
    /// Actor references stay null until InitiateData copies them from RunTimeData on the first
    /// StartPhaseThree.
    /// </summary>
    private CameraAnimationManager cameraManager;
    private IAudioController audioController;
    private RunningBetweenWicket rbw;
    private Striker batsman;
    private Ball ball;
    private BattingMinigame invoker;
    private FielderManager fielderManager;
    private Bowler bowler;
    private WicketKeeper wicketKeeper;
    private StampController stamps;
    public ParticleSystem shotParticle;
    public ParticleSystem specialBatsmanParticle;
    public TrailRenderer specialBatTrail;
    public GameObject perfectNotifier;


    /// <summary>
    /// Several steps change this during a delivery: a critical ball can change its timing, slog and
    /// angle, and the super six changes its power, altitude and angle. GetShotData returns whatever
    /// the field holds at that moment.
    /// </summary>
    private ShotPhaseInput shotData;
    private PhaseThreeOutput phaseThreeOutput;
    /// <summary>
    /// Stays as the last value given to SetPhaseConfig until SetDefaultPhaseConfig puts the default
    /// back, so a custom config carries over from one delivery to the next.
    /// </summary>
    private Phase3Config phaseConfig;
    private Phase3Config defaultPhase3Config;
    /// <summary>
    /// Holds run counts or the fielding outcome code. DecideOutcomeAfterShot reads the negative
    /// codes this way: -1 caught, -2 runs from running, -3 bowled, -4 caught and bowled.
    /// </summary>
    private int ballScore;

    void Awake () {

        audioController = AudioController.GetAudioController();
        invoker = transform.parent.GetComponent<BattingMinigame>();
        rbw = transform.parent.GetComponent<RunningBetweenWicket> ();
        defaultPhase3Config = new Phase3Config {forceMissField = false, rbwUIEnabled = true };
        SetDefaultPhaseConfig();

        // The object starts hidden. Call SetActive(true) before StartPhaseThree, because Unity
        // will not start a coroutine on an inactive object.
        gameObject.SetActive (false);
    }

    /// <summary>
    /// The order matters here: InitiateData must run before the coroutine uses the actors, and
    /// InitializeOutput clears the previous delivery's result.
    /// </summary>
    public void StartPhaseThree (ShotPhaseInput shotData) {

        InitiateData();
        this.shotData = shotData;
        InitializeOutput();
        MinigameUIController.uiController.EnablePauseButton ();
        StartCoroutine (ShotRoutine());

    }

    public void SetActive (bool active) {

        this.gameObject.SetActive (active);
    }

    public ShotPhaseInput GetShotData () {
        return shotData;
    }

    /// <summary>
    /// Checks activeSelf only, so this returns true even while a parent object is inactive.
    /// </summary>
    public bool IsActiveSelef () {
        return this.gameObject.activeSelf;
    }

    private void InitializeOutput () {
        phaseThreeOutput = new PhaseThreeOutput();
        phaseThreeOutput.wicketType = WicketType.NONE;
        phaseThreeOutput.runTaken = 0;
        phaseThreeOutput.isWideBall = false;
        phaseThreeOutput.noCommentary = false;
    }

    /// <summary>
    /// Turns off the hit effects and the player's running input before passing phaseThreeOutput to
    /// the invoker.
    /// </summary>
    private void NotifyInvoker (int ballScore) {

        MinigameUIController.uiController.DisableBatHitParticle ();
        shotParticle.gameObject.SetActive (false);
        this.rbw.DisableRunnigInteraction ();
        invoker.PhaseThreeCompleted (phaseThreeOutput);
    }

    private void InitiateData () {

        // The batsman reference serves as the "already loaded" flag, so all seven references are
        // fetched together once.
        if (batsman == null) {
            batsman = RunTimeData.instance.Batsman;
            bowler = RunTimeData.instance.Bowler;
            wicketKeeper = RunTimeData.instance.WicketKeeper;
            ball = RunTimeData.instance.Ball;
            fielderManager = RunTimeData.instance.FielderManager;
            stamps = RunTimeData.instance.StampController;
            cameraManager = RunTimeData.instance.cameraAnimManager;
        }

    }

    private void AlertActors () {
        bowler.actAsFielder ();
    }


    /// <summary>
    /// Sets angularSpeed to 0, so the camera holds at -90 degrees, 3 units from the batsman,
    /// without orbiting.
    /// </summary>
    private RotateAroundConfig BuildSuperShotInitCommonConfig () {

        return new RotateAroundConfig () {
            playerTransform = batsman.transform,
            radius = 3,
            angularSpeed = 0,
            initialAngle = -90.0f,
            offset = new Vector3 (0, 1.5f, 0),
            positionOffset = new Vector3 (0, 0.5f, 0),
            moveSpeed = 5.0f
        };
    }


    /// <summary>
    /// Orbits at radius 6. Angular speed is (destinationAngle + 50) / 1.5; for example,
    /// destinationAngle 100 gives 100.
    /// </summary>
    private RotateAroundConfig BuildSuperShotFreezeShaktiManConfig (float destinationAngle) {
        return new RotateAroundConfig () {
            playerTransform = batsman.transform,
            radius = 6,
            initialAngle = -90.0f,
            angularSpeed = ((destinationAngle + 50) / 1.5f),
            offset = new Vector3 (0, 1.5f, 0),
            positionOffset = new Vector3 (0, 0.5f, 0),
            moveSpeed = 3.0f
        };
    }


    /// <summary>
    /// Its values match BuildSuperShotFreezeConfig. For example, destinationAngle 60 gives (60 +
    /// 90) / 1.5 = 100.
    /// </summary>
    private RotateAroundConfig BuildSuperShotFreezeMatrixConfig (float destinationAngle) {
        return new RotateAroundConfig () {
            playerTransform = batsman.transform,
            radius = 5,
            initialAngle = -90.0f,
            angularSpeed = ((destinationAngle + 90) / 1.5f),
            offset = new Vector3 (0, 1.5f, 0),
            positionOffset = new Vector3 (0, 0.5f, 0),
            moveSpeed = 3.0f
        };
    }


    private RotateAroundConfig BuildSuperShotFreezeConfig (float destinationAngle) {

        return new RotateAroundConfig () {
            playerTransform = batsman.transform,
            radius = 5,
            initialAngle = -90.0f,
            angularSpeed = ((destinationAngle + 90) / 1.5f),
            offset = new Vector3 (0, 1.5f, 0),
            positionOffset = new Vector3 (0, 0.5f, 0),
            moveSpeed = 3.0f
        };
    }


    /// <summary>
    /// rand 0 always picks the plain freeze orbit. Otherwise a shot angle strictly between 90 and
    /// 270 picks the Matrix orbit, and any other angle picks the ShaktiMan orbit. Example: angle 45
    /// with rand 1 gives the radius-6 ShaktiMan config. The config created first is always
    /// replaced.
    /// </summary>
    private RotateAroundConfig SelectConfig (float shotAngle, int rand, float destinationAngle) {

        RotateAroundConfig config = new RotateAroundConfig ();

        if ( shotAngle > 90 && shotAngle < 270 ) {

            if ( rand == 0 ) {

                config = BuildSuperShotFreezeConfig (destinationAngle);
            } else {

                config = BuildSuperShotFreezeMatrixConfig (destinationAngle);
            }
        } else {

            if ( rand == 0 ) {

                config = BuildSuperShotFreezeConfig (destinationAngle);
            } else {

                config = BuildSuperShotFreezeShaktiManConfig (destinationAngle);
            }
        }

        return config;
    }

    private IEnumerator ShotRoutine () {

        yield return Waitings.END_OF_FRAME;
        AlertActors ();
        // Timing is captured here, before UpdateShotDataForCriticalBall can change
        // shotData.timingState. The miss check and the hit sounds later use this original value,
        // while the ball force uses the changed shotData.
        BallTimingState timingAtShot = shotData.timingState;
        ballScore = 0;

        if ( IsSuperSixShot (timingAtShot) ) {

            yield return StartCoroutine (PlaySuperSix ());
        } else {

            // Reached when the meter is active but IsSuperSixShot failed, either because the
            // timing was a miss or because this is not the batting minigame. The meter is then
            // used up and the delivery is handled as a miss.
            if ( MinigameUIController.uiController.isSureSixMeterActivated () ) {

                MinigameUIController.uiController.SureSixPlayed ();
                batsman.DeactivateSureSixParticle ();
                yield return StartCoroutine (HandleTooBadTiming ());
            } else {

                // A slog is only played once the ball has passed the timing end line.
                if ( shotData.slog ) {
                    while ( ball.transform.position.x < RunTimeData.instance.ZoneController.GetTimingEndLine() ) {
                        yield return null;
                    }
                }

                PlayShotData playShotData = GeneratePlayShotData (timingAtShot);

                batsman.PlayShot (playShotData);
                yield return Waitings.END_OF_FRAME;
                // Matches the shot animation's speed to where the ball is and how fast it moves
                // along x. setAnimSpeed(1) after contact returns it to normal speed.
                batsman.UpdateAnimSpeedWithBall (ball.transform.position, ball.GetCurrentVelocity().x);

                float timeElapsed = 0;
                // The loop waits until the ball reaches the bat's hit x, or exits early on a pad
                // hit. If 5 seconds of scaled time pass first, the ball is marked dead and the
                // phase ends with the default output, skipping the cleanup at the end.
                while ( ball.transform.position.x < batsman.GetLastShotHitX() ) {

                    if ( ball.hitOnPad ) {

                        break;
                    }
    		        timeElapsed += Time.deltaTime;

    		        if ( timeElapsed > 5f ) {

                        ball.IsDead = true;
                        NotifyInvoker(0);
                        yield break;
                    }
                    yield return Waitings.END_OF_FRAME;
                }


                batsman.BallHitMoment ();
                batsman.setAnimSpeed (1f);
                BallTimingState timing = timingAtShot;

                if ( invoker.IsBattingMinigame() ) {
                    BattingMeterFill.battingMeter.StopBattingMeter ();
                    BattingMeterFill.battingMeter.AfterShotFeedBack (timingAtShot);
                }

                if ( !IsTooBadTiming (timing) ) {

                    // For a shot out of range, the code waits until the ball passes the middle
                    // stump, breaks the stumps, or hits the pad, and then records a miss.
                    if ( batsman.ShotOutOfRange () ) {

                        while ( ball.transform.position.x < stamps.MiddleStampPosition.x && !stamps.StampBroken && !ball.hitOnPad ) {

                            yield return Waitings.END_OF_FRAME;
                        }

                        RoutineAfterBallMiss ();
                        yield return Waitings.WAIT_TWO;
                    } else {

                        // A critical ball can worsen the timing and randomise slog and angle just
                        // before ApplyForceOnBallForRegularShot reads shotData.
                        if ( ball.IsCritical ) {

                            UpdateShotDataForCriticalBall ();
                        }

                        ApplyForceOnBallForRegularShot ();
                        MinigameUIController.uiController.disableSpeedSlider ();

                        MinigameUIController.uiController.playBatHitParticle (ball.transform.position);
                        PlayRegularShotSoundEffects (timing);

                        // In the batting minigame the player may run, if the config allows it.
                        // Otherwise the automatic running coroutine starts and is not waited on.
                        if ( invoker.IsBattingMinigame() ) {

                            if ( phaseConfig.rbwUIEnabled ) {
                                rbw.EnableUserRunning ();
                            }
                        } else {
                            StartCoroutine( rbw.BatsmanRunBetweenWicket () );
                        }
                        yield return Waitings.WAIT_POINT_ONE;
                        ball.DecidePositionsDifferentHeight(shotData.altitude == 0);
                        // Time.timeScale and targetFrameRate are process-wide Unity settings, so
                        // they affect every other script until something changes them.
                        Time.timeScale = 0.825f;
                        Application.targetFrameRate = 35 ;
                        // The coroutine waits for fielding to finish before reading the outcome
                        // code into ballScore.
                        yield return StartCoroutine (fielderManager.ActivateFielding (shotData.angle));
                        cameraManager.StopLookingAtTarget ();
                        ballScore = fielderManager.outcome.outCome;
                        DecideOutcomeAfterShot ();
                    }
                } else {
                    yield return StartCoroutine (HandleTooBadTiming ());
                }
            }
        }

        // This cleanup runs on every route except the 5-second timeout, which returned earlier.
        specialBatTrail.enabled = false;
        perfectNotifier.SetActive(false);
        NotifyInvoker (ballScore);
    }

    private PlayShotData GeneratePlayShotData (BallTimingState timingAtShot) {
        return new PlayShotData () {
            leave = shotData.leave,
            angle = shotData.angle,
            timingAtShot = timingAtShot,
            slideActive = true,
            isSlog = shotData.slog
        };
    }


    /// <summary>
    /// The reference is kept as given and replaces the default until SetDefaultPhaseConfig is
    /// called.
    /// </summary>
    public void SetPhaseConfig (Phase3Config phaseConfig) {
        this.phaseConfig = phaseConfig;
    }

    public void SetDefaultPhaseConfig() {
        phaseConfig = defaultPhase3Config;
    }

    /// <summary>
    /// Unless the timing is already a miss, one roll decides the new timing: below 0.1 gives MISS,
    /// below 0.5 gives TOO_EARLY, and anything else gives EARLY. For example, 0.3 gives TOO_EARLY.
    /// Separate rolls then give a 50% chance of a slog and a 70% chance of a new integer angle from
    /// 0 to 359.
    /// </summary>
    private void UpdateShotDataForCriticalBall () {

        if ( shotData.timingState != BallTimingState.EARLY_MISS && shotData.timingState != BallTimingState.MISS ) {

            float rand = Random.Range(0.0f, 1.0f);

            if ( rand < 0.1f ) {
                shotData.timingState = BallTimingState.MISS;
            } else if ( rand < 0.5f ) {
                shotData.timingState = BallTimingState.TOO_EARLY;
            } else {
                shotData.timingState = BallTimingState.EARLY;
            }
        }

        if ( Random.Range (0.0f, 1.0f) < 0.5f ) {
            shotData.slog = true;
        }

        if ( Random.Range (0.0f, 1.0f) < 0.7f ) {
            shotData.angle = Random.Range (0, 360);
        }
    }

    private void NotifyForAppeal (WicketType appealFor) {

        // The appeal result takes its runs from running between wickets and its distance and
        // non-striker flag from the fielder manager. The camera switches to the dynamic camera
        // before the invoker is told.
        PhaseThreeAppealing result = new PhaseThreeAppealing ();
        result.appealFor = appealFor;
        result.runTaken = rbw.RunningScore;
        result.distanceFromLine = fielderManager.DistanceAtAppeal;
        result.isNonstriker = fielderManager.IsNonstrikerRunout;

        cameraManager.SwitchToDynamicCamera ();
        invoker.PhaseThreeCompletedAppealing (result);
    }

    /// <summary>
    /// When wickets are not active, only runs are recorded: a 4 or 6 is used as it is, and any
    /// other code uses the running score. For example, a code of 2 records rbw.RunningScore, not 2.
    /// When wickets are active, a wicket code sets only wicketType, so runTaken stays 0. Negative
    /// codes other than the four listed leave the output unchanged.
    /// </summary>
    private void DecideOutcomeAfterShot() {

        if( !shotData.isWicketActive ) {
            phaseThreeOutput.wicketType = WicketType.NONE;
            if ( ballScore != 4 && ballScore != 6 ) {
               phaseThreeOutput.runTaken = rbw.RunningScore;
            } else {
                phaseThreeOutput.runTaken = ballScore;
            }
        } else  if ( ballScore == -2 ) {

            ballScore = rbw.RunningScore;
            phaseThreeOutput.runTaken = rbw.RunningScore;
        } else if ( ballScore == -1 ) {

            phaseThreeOutput.wicketType = WicketType.CAUGHT;
        } else if ( ballScore == -4 ) {

            phaseThreeOutput.wicketType = WicketType.CAUGHT_BOWLED;
        } else if ( ballScore == -3 ) {

            phaseThreeOutput.wicketType = WicketType.BOWLED;
        }

         else if ( ballScore >= 0 ) {

            phaseThreeOutput.runTaken = ballScore;
        }
    }

    private bool IsSuperSixShot (BallTimingState timingAtShot) {
        return invoker.IsBattingMinigame () &&
                MinigameUIController.uiController.isSureSixMeterActivated () &&
                timingAtShot != BallTimingState.EARLY_MISS && timingAtShot != BallTimingState.MISS;
    }

    /// <summary>
    /// Six runs are fixed before any animation plays. Power 10 and altitude 1 are written into
    /// shotData so that the later ApplyForce uses them.
    /// </summary>
    private IEnumerator PlaySuperSix () {

        MinigameUIController.uiController.disableMinigameUI ();
        BattingMeterFill.battingMeter.StopBattingMeter ();
        InitActorsForSuperShot ();

        shotData.power = 10;
        shotData.altitude = 1;
        cameraManager.SwitchToDynamicCamera ();
        ballScore = 6;
        phaseThreeOutput.runTaken = 6;
        DisappearBallFromViewForSuperShot ();
        // Integer Random.Range excludes its upper bound, so rene is 0 or 1. It chooses both the
        // animation variant and the camera orbit.
        int rene = Random.Range (0, 2);
        cameraManager.RotateAroundPlayer (BuildSuperShotInitCommonConfig ());
        audioController.PlayMinigameSounds (MinigameSounds.SUPERSHOT);

        yield return Waitings.WAIT_POINT_FIVE;
        // The returned vector is used as normalized freeze time in x, normalized hit time in y,
        // and the final shot angle in z.
        Vector3 normTime = batsman.PlaySuperShot (shotData.angle, rene);
        shotData.angle = normTime.z;
        yield return Waitings.WAIT_POINT_TWO;
        // Example: x 0.5 with a 2-second clip gives 0.5 × 2 − 0.2 = 0.8 seconds.
        float timeToFreeze = normTime.x * batsman.getCurrentAnimationLength() - 0.2f;
        yield return new WaitForSeconds (timeToFreeze);

        audioController.PlayMinigameSounds (MinigameSounds.HEARTBIT);
        batsman.setAnimSpeed (0);
        specialBatsmanParticle.playbackSpeed = 0.1f;

        // Example: shot angle 120 gives destinationAngle 60, which the camera config turns into an
        // angular speed.
        float destinationAngle = 180 - shotData.angle;
        cameraManager.StopRotateAroundPlayer ();
        yield return Waitings.END_OF_FRAME;
        // The ball only appears during the freeze when the angle is above 100 and rene is 1. It
        // stays kinematic, so physics does not move it.
        AppearBallMatrixEffect (normTime.z, rene);
        cameraManager.RotateAroundPlayer (SelectConfig (shotData.angle, rene, destinationAngle));
        yield return Waitings.WAIT_TWO;
        batsman.setAnimSpeed (1);
        specialBatsmanParticle.playbackSpeed = 1f;

        yield return Waitings.END_OF_FRAME;

        specialBatsmanParticle.Stop ();
        // This waits for the rest of the clip up to the hit. Example: y 0.7, current 0.55 and a
        // 2-second clip give 0.3 seconds.
        yield return new WaitForSeconds ((normTime.y - batsman.getAnimNormalizedTime()) * batsman.getCurrentAnimationLength());
        ApplyShotAffectForSuperShot ();
        ApplyForceOnBallForSuperShot ();
        cameraManager.ShakeShotCamera ();
        MinigameUIController.uiController.SureSixPlayed ();
        cameraManager.StopRotateAroundPlayer ();

        yield return Waitings.WAIT_POINT_SEVEN;
        cameraManager.FollowTarget (ball.transform);

        yield return Waitings.WAIT_ONE_POINT_FIVE;
        cameraManager.StopFollowingTarget ();
        batsman.DeactivateSureSixParticle ();
    }

    private void InitActorsForSuperShot () {
        bowler.DisableDropZone ();
        // The batsman moves 0.5 units along negative local x before the super shot animation
        // plays.
        batsman.transform.Translate (new Vector3 (-0.5f, 0, 0));
        specialBatTrail.enabled = true;
    }

    private void DisappearBallFromViewForSuperShot () {

        ball.DisableTrailRenderer ();
        // The ball is made kinematic and hidden, so physics cannot move it while it is out of
        // view.
        ball.RigidBody.isKinematic = true;
        ball.gameObject.SetActive (false);
    }

    private void AppearBallMatrixEffect (float shotAngle, int rene) {

        if(shotAngle > 100 && rene > 0) {
            ball.transform.position = new Vector3(4.2f, 1.0f, 0);
            ball.EnableTrailRenderer();
            ball.RigidBody.isKinematic = true;
            ball.gameObject.SetActive(true);
        }
    }

    private void ApplyShotAffectForSuperShot () {

        MinigameUIController.uiController.playBatHitParticle (ball.transform.position);
        shotParticle.transform.position = ball.transform.position;
        shotParticle.gameObject.SetActive (true);
        audioController.PlayMinigameSounds (MinigameSounds.EXPLOSION);
    }

    /// <summary>
    /// The ball is placed at the bat's hit point and turned back into a physics body before force
    /// is applied. Applying force to a kinematic body would do nothing.
    /// </summary>
    private void ApplyForceOnBallForSuperShot () {

        ball.transform.position = batsman.ballHitPosition.position;
        ball.gameObject.SetActive (true);
        ball.RigidBody.isKinematic = false;
        ball.ApplyForce (shotData);
        ball.EnableSpecialParticle ();
        ball.EnableTrailRenderer ();
    }

    private bool IsTooBadTiming (BallTimingState timingState) {
        return timingState == BallTimingState.EARLY_MISS || timingState == BallTimingState.MISS;
    }

    private void PlayRegularShotSoundEffects (BallTimingState timing) {

        if ( timing == BallTimingState.GOOD ) {

            audioController.PlayMinigameSounds (MinigameSounds.HIT2);
        } else if ( timing == BallTimingState.PERFECT ) {

            audioController.PlayMinigameSounds (MinigameSounds.HIT_PERFECT);
            perfectNotifier.SetActive(true);
        } else {

            audioController.PlayMinigameSounds (MinigameSounds.HIT1);
        }

        if ( timing == BallTimingState.GOOD || timing == BallTimingState.PERFECT ) {

            audioController.PlayMinigameSounds (MinigameSounds.GOOD_SHOT);
        }
    }

    /// <summary>
    /// The camera's phase-three coroutine is started but not waited on, so fielding continues at
    /// the same time.
    /// </summary>
    private void ApplyForceOnBallForRegularShot () {

        ball.ApplyForce (shotData);
        ball.TrailRendererTime (0.5f);
        RunTimeData.instance.ZoneController.DisableCollider ();
        StartCoroutine (cameraManager.ActivatePhaseThree (shotData.angle, shotData.powerMeter, ball.transform));
    }

    /// <summary>
    /// The animation is sped up while the ball travels on. A pad hit leaves here without calling
    /// RoutineAfterBallMiss, so the output keeps its initial values.
    /// </summary>
    private IEnumerator HandleTooBadTiming () {

        batsman.setAnimSpeed (2);

        while ( ball.transform.position.x < stamps.MiddleStampPosition.x && !stamps.StampBroken ) {

            if ( ball.hitOnPad ) {

                yield break;
            }
            yield return Waitings.END_OF_FRAME;
        }

        RoutineAfterBallMiss ();

        // RoutineAfterBallMiss has already set BOWLED and a score of 0. This block changes that
        // according to whether wickets are active.
        if ( stamps.StampBroken ) {
            if ( shotData.isWicketActive ) {
                ballScore = -3;
                phaseThreeOutput.wicketType = WicketType.BOWLED;
            } else {
                ballScore = 0;
                phaseThreeOutput.wicketType = WicketType.NONE;
            }

            MinigameUIController.uiController.disableSpeedSlider ();
            cameraManager.SwitchToDynamicCamera ();
            yield return Waitings.WAIT_POINT_FIVE;
            cameraManager.StopLookingAtTarget ();
            ball.SetVelecity (new Vector3 (0, 0, 5));
        }
    }

    /// <summary>
    /// Broken stumps mean bowled and never a wide. Otherwise, the wide check runs only when a
    /// GameController exists. The flag passed is true only when left-hand mode is on and the
    /// batsman is left-handed. In both cases runs and ballScore are reset to 0 and the fielders are
    /// eased.
    /// </summary>
    private void RoutineAfterBallMiss () {

        batsman.ResetAfterMiss ();

        if ( stamps.StampBroken ) {

            //bowled.
            phaseThreeOutput.wicketType = WicketType.BOWLED;
            phaseThreeOutput.isWideBall = false;
        } else if (GameController.Controller()!=null) {

            if ( RunTimeData.instance.ZoneController.IsOutsideWideRegion(GameController.Controller().isLeftHandModeEnabled && batsman.isLeftHanded )) {
                phaseThreeOutput.isWideBall = true;
            }
        }

        phaseThreeOutput.runTaken = 0;
        ballScore = 0;
        fielderManager.EaseFielders ();
    }
}
