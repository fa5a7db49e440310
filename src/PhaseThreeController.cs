/*
 * Runs the third phase of a delivery, from the shot input to the reported result. StartPhaseThree
 * caches the actors from RunTimeData, resets the output and starts ShotRoutine. ShotRoutine waits
 * for the ball, then takes one of three paths: the super six sequence (PlaySuperSix), a miss
 * (HandleTooBadTiming), or a regular hit followed by fielding and running. Each path writes the
 * shared ballScore and phaseThreeOutput fields, and every path ends in NotifyInvoker.
 * NotifyInvoker hands either the output or a run-out appeal to the parent BattingMinigame.
 */
using System;
using System.Collections;
using UnityEngine;

public class PhaseThreeController : MonoBehaviour, PhaseThree
{

	CameraAnimationManager cameraManager;

	IAudioController audioController;

	RunningBetweenWicket rbw;

	Striker batsman;
	Ball ball;

	BattingMinigame invoker;

	FielderManager fielderManager;

	Bowler bowler;

	WicketKeeper wicketKeeper;

	StampController stamps;

	ShotPhaseInput shotData;


	PhaseThreeOutput phaseThreeOutput;
	Phase3Config phaseConfig;

	/// <summary>
	/// Built once in Awake and reassigned to phaseConfig by SetDefaultPhaseConfig: no forced
	/// misfield, and the running UI enabled.
	/// </summary>
	private Phase3Config defaultPhase3Config; 

	/// <summary>
	/// The components are read from the parent, so this object must sit under the object that holds
	/// BattingMinigame and RunningBetweenWicket. It deactivates itself at the end and stays idle
	/// until SetActive(true) is called.
	/// </summary>
	void Awake ()
	{
		audioController = AudioController.GetAudioController ();
		invoker = transform.parent.GetComponent<BattingMinigame> ();
		rbw = transform.parent.GetComponent<RunningBetweenWicket> ();

		defaultPhase3Config = new Phase3Config ();
		defaultPhase3Config.forceMissField = false;
		defaultPhase3Config.rbwUIEnabled = true;

		SetDefaultPhaseConfig ();

		gameObject.SetActive(false);
	}

	/// <summary>
	/// InitiateData must run first so the actors exist before the coroutine uses them. The object
	/// must already be active, because Unity does not start coroutines on an inactive GameObject.
	/// </summary>
	public void StartPhaseThree (ShotPhaseInput shotData)
	{
		InitiateData ();
		this.shotData = shotData;
		InitializeOutput ();
		MinigameUIController.uiController.EnablePauseButton();
		StartCoroutine (ShotRoutine ());
		
	}

	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}

	public ShotPhaseInput GetShotData()
	{
		return shotData;
	}

	public bool IsActiveSelef()
	{
		return gameObject.activeSelf;
	}

	public ParticleSystem shotParticle;
    public ParticleSystem specialBatsmanParticle;
	public TrailRenderer specialBatTrail;
	public GameObject perfectNotifier;

	/// <summary>
	/// Resets the per-delivery result: no wicket, no runs, not a wide. The branches of ShotRoutine
	/// only overwrite the fields that apply to them.
	/// </summary>
	private void InitializeOutput ()
	{
		phaseThreeOutput = new PhaseThreeOutput ();
		phaseThreeOutput.wicketType = WicketType.NONE;
		phaseThreeOutput.runTaken = 0;
		phaseThreeOutput.isWideBall = false;
		phaseThreeOutput.noCommentary = false;
	}

	/// <summary>
	/// Shared result code for the delivery. A value of 0 or more is runs (4 and 6 are boundaries).
	/// -1 means caught, -2 means take the running score, -3 means bowled and -4 means caught and
	/// bowled. DecideOutcomeAfterShot decodes it.
	/// </summary>
	int ballScore = 0;
	/// <summary>
	/// Stops the hit effects and user running first. A wicketkeeper appeal then takes priority over
	/// the normal output and is sent as a run-out appeal.
	/// </summary>
	private void NotifyInvoker(int ballScore)
	{
		MinigameUIController.uiController.DisableBatHitParticle();
		shotParticle.gameObject.SetActive (false);
		
		rbw.DisableRunnigInteraction ();
		
		if (wicketKeeper.AppealingOut) 
		{
			NotifyForAppeal (WicketType.RUN_OUT);
		} 
		else 
		{
			invoker.PhaseThreeCompleted (phaseThreeOutput);
			
		}
	}

	/// <summary>
	/// Caches the actors only while batsman is still null, so later deliveries reuse the first
	/// references.
	/// </summary>
	void InitiateData ()
	{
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

	private void AlertActors ()
	{
		bowler.actAsFielder ();
	}

	
	/// <summary>
	/// Opening orbit for the super six. An angular speed of zero holds the camera still at -90
	/// degrees, 3 units from the batsman.
	/// </summary>
	RotateAroundConfig BuildSuperShotInitCommonConfig()
	{
		RotateAroundConfig config = new RotateAroundConfig ();
		config.playerTransform = batsman.transform;
		config.radius = 3f;
		config.angularSpeed = 0f;
		config.initialAngle = -90f;
		config.offset = new Vector3 (0f, 1.5f, 0f);
		config.positionOffset = new Vector3 (0f, 0.5f, 0f);
		config.moveSpeed = 5f;

		return config;
	}

	RotateAroundConfig BuildSuperShotFreezeShaktiManConfig(float destinationAngle)
	{
		RotateAroundConfig ret = new RotateAroundConfig ();
		ret.playerTransform = batsman.transform;

		ret.radius = 6f;
		ret.initialAngle = -90f;
		// Angular speed grows with the target angle. For example, destinationAngle 30 gives
		// (30+50)/1.5 ≈ 53.3.
		ret.angularSpeed = (destinationAngle + 50) / 1.5f;
		ret.offset = new Vector3 (0f, 1.5f, 0f);
		ret.positionOffset = new Vector3 (0f, 0.5f, 0f);
		ret.moveSpeed = 3f;

		return ret;
	}

	RotateAroundConfig BuildSuperShotFreezeMatrixConfig(float destinationAngle)
	{
		RotateAroundConfig ret = new RotateAroundConfig ();
		ret.playerTransform = batsman.transform;

		ret.radius = 5f;
		ret.initialAngle = -90f;
		// Same shape as the freeze config, but with +90. For example, destinationAngle 30 gives
		// 120/1.5 = 80.
		ret.angularSpeed = (destinationAngle + 90) / 1.5f;
		ret.offset = new Vector3 (0f, 1.5f, 0f);
		ret.positionOffset = new Vector3 (0f, 0.5f, 0f);
		ret.moveSpeed = 3f;

		return ret;
	}

	RotateAroundConfig BuildSuperShotFreezeConfig(float destinationAngle)
	{
		RotateAroundConfig ret = new RotateAroundConfig ();
		ret.playerTransform = batsman.transform;

		ret.radius = 5f;
		ret.initialAngle = -90f;
		ret.angularSpeed = (destinationAngle + 90) / 1.5f;
		ret.offset = new Vector3 (0f, 1.5f, 0f);
		ret.positionOffset = new Vector3 (0f, 0.5f, 0f);
		ret.moveSpeed = 3f;

		return ret;
	}

	RotateAroundConfig BuildSuperShotOffStraightDriveConfig(float destinationAngle)
	{
		RotateAroundConfig ret = new RotateAroundConfig ();
		ret.playerTransform = batsman.transform;

		ret.radius = 5f;
		ret.initialAngle = -90f;
		// Divides by 2 rather than 1.5, so the camera sweeps more slowly. For example,
		// destinationAngle 30 gives 120/2 = 60.
		ret.angularSpeed = (destinationAngle + 90) / 2f;
		ret.offset = new Vector3 (0f, 1.5f, 0f);
		ret.positionOffset = new Vector3 (0f, 0.5f, 0f);
		ret.moveSpeed = 3f;

		return ret;
	}




	/// <summary>
	/// Picks the freeze orbit by shot direction and by the random choice. Angles strictly between
	/// 90 and 270 take the freeze or matrix config, and all other angles take the straight-drive or
	/// the other config. rand 0 takes the first option and any other value takes the second. For
	/// example, shotAngle 180 with rand 1 gives the matrix config.
	/// </summary>
	RotateAroundConfig SelectConfig(float shotAngle, int rand, float destinationAngle)
	{
		RotateAroundConfig config = new RotateAroundConfig();

		if (shotAngle > 90f && shotAngle < 270f) {
			if (rand == 0) {
				config = BuildSuperShotFreezeConfig (destinationAngle);
			} else {
				config = BuildSuperShotFreezeMatrixConfig (destinationAngle);
			}
		} else {
			if (rand == 0) {
				config = BuildSuperShotOffStraightDriveConfig (destinationAngle);
			} else {
				config = BuildSuperShotFreezeShaktiManConfig (destinationAngle);
			}
		}

		return config;
	}

	IEnumerator ShotRoutine ()
	{	
		yield return Waitings.END_OF_FRAME;
		AlertActors ();
		BallTimingState timingAtShot = shotData.timingState;
		ballScore = 0;


		// A super six needs the batting minigame, an active sure-six meter and a timing that is
		// not a miss.
		if (IsSuperSixShot (timingAtShot)) {
			yield return StartCoroutine (PlaySuperSix());
		} else {
			// The meter is on but the super six conditions failed, so the charge is used up and
			// the delivery is treated as a miss.
			if (MinigameUIController.uiController.isSureSixMeterActivated()) {
				MinigameUIController.uiController.SureSixPlayed();
				batsman.DeactivateSureSixParticle();
				yield return StartCoroutine (HandleTooBadTiming());
			} else {
				// A slog waits until the ball has passed the timing end line on x before the shot
				// starts.
				if (shotData.slog)
				{
					while (ball.transform.position.x < RunTimeData.instance.ZoneController.GetTimingEndLine())
					{
						yield return null;
					}
				}


				PlayShotData playShotData = GeneratePlayShotData (timingAtShot);
				
				batsman.PlayShot (playShotData);
				yield return Waitings.END_OF_FRAME;

				batsman.UpdateAnimSpeedWithBall (ball.transform.position, ball.GetCurrentVelocity().x);
			


				// Waits for the ball to reach the bat's hit x. A pad hit ends the wait early.
				// After 5 seconds of summed frame time the ball is marked dead, 0 is reported and
				// the routine stops.
				float timeElapsed = 0f;

				while (ball.transform.position.x < batsman.GetLastShotHitX()) {
					
					if (ball.hitOnPad) {
						break;
					}

					timeElapsed += Time.deltaTime;
					if (timeElapsed > 5f) {
						ball.IsDead = true;
						NotifyInvoker(0);
						yield break;
					}

					yield return Waitings.END_OF_FRAME;
				}

				batsman.BallHitMoment ();
				batsman.setAnimSpeed (1);



				// Uses the timing captured at the start of the routine. Later changes that
				// UpdateShotDataForCriticalBall makes to shotData.timingState therefore do not
				// change the branch or the sounds chosen here.
				BallTimingState timing = timingAtShot;
				
				
				if (invoker.IsBattingMinigame ()) {
					BattingMeterFill.battingMeter.StopBattingMeter ();
					BattingMeterFill.battingMeter.AfterShotFeedBack(timingAtShot);
				}
				
				if (!IsTooBadTiming (timing)) {

					// Out of range counts as a miss. The routine waits until the ball passes the
					// middle stump, breaks the stumps or hits the pad, then resets.
					if (batsman.ShotOutOfRange ()) {
						while (ball.transform.position.x < stamps.MiddleStampPosition.x &&
							!stamps.StampBroken && !ball.hitOnPad) {
							yield return Waitings.END_OF_FRAME;
						}
						RoutineAfterBallMiss ();
						yield return Waitings.WAIT_TWO;
					} else {

						// Must run before the force is applied, because ApplyForce receives the
						// changed shotData.
						if (ball.IsCritical) {
							UpdateShotDataForCriticalBall ();
						}

						ApplyForceOnBallForRegularShot ();

						MinigameUIController.uiController.disableSpeedSlider ();

						
						MinigameUIController.uiController.playBatHitParticle (ball.transform.position);
						
						
						PlayRegularShotSoundEffects (timing);

						
						// In the batting minigame the player runs only if the phase config allows
						// it. Otherwise the running coroutine runs by itself.
						if (invoker.IsBattingMinigame ()) {
							if (phaseConfig.rbwUIEnabled)
							{
								rbw.EnableUserRunning ();
							}
						} else {
							StartCoroutine (rbw.BatsmanRunBetweenWicket ());
						}
				
						yield return Waitings.WAIT_POINT_ONE;
				
						ball.DecidePositionsDifferentHeight (shotData.altitude == 0f);

						// Slows time and caps the frame rate while fielding plays out.
						Time.timeScale = 0.9f;
						Application.targetFrameRate = 35;	
						yield return StartCoroutine (fielderManager.ActivateFielding (shotData.angle));
						cameraManager.StopLookingAtTarget();
						// The fielding outcome is read only after the fielding coroutine has
						// finished.
						ballScore = fielderManager.outcome.outCome;
						DecideOutcomeAfterShot ();
					}
				} else {
					yield return StartCoroutine (HandleTooBadTiming ());
				}
			}
		}

		specialBatTrail.enabled = false;
		perfectNotifier.SetActive(false);
		
		
		NotifyInvoker(ballScore);
	}

	private PlayShotData GeneratePlayShotData(BallTimingState timingAtShot)
	{
		PlayShotData playShotData = new PlayShotData ();
		playShotData.leave = shotData.leave;
		playShotData.angle = shotData.angle;
		playShotData.timingAtShot = timingAtShot;
		playShotData.slideActive = true;
		playShotData.isSlog = shotData.slog;
		return playShotData;
	}

	public void SetPhaseConfig(Phase3Config phaseConfig)
	{
		this.phaseConfig = phaseConfig;
	}

	public void SetDefaultPhaseConfig()
	{
		phaseConfig = defaultPhase3Config;
	}

	/// <summary>
	/// Turns a critical ball into a worse shot. If the timing is not already a miss, a roll below
	/// 0.1 gives MISS, a roll below 0.5 gives TOO_EARLY and anything higher gives EARLY (10%, 40%
	/// and 50%). Then there is a 50% chance of forcing a slog and a 70% chance of replacing the
	/// angle with an integer from 0 to 359.
	/// </summary>
	private void UpdateShotDataForCriticalBall()
	{
		if (shotData.timingState != BallTimingState.EARLY_MISS && shotData.timingState != BallTimingState.MISS)
		{
			float pollToMiss = UnityEngine.Random.Range (0f, 1f);
			if (pollToMiss < 0.1f) 
			{
				shotData.timingState = BallTimingState.MISS;
			}
			else if (pollToMiss < 0.5f)
			{
				shotData.timingState = BallTimingState.TOO_EARLY;
			}
			else
			{
				shotData.timingState = BallTimingState.EARLY;
			}
		}

		
		if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
		{
			shotData.slog = true;
		}

		if (UnityEngine.Random.Range(0f, 1f) < 0.7f)
		{
			shotData.angle = UnityEngine.Random.Range(0, 360);
		}
	}

	/// <summary>
	/// Packs the running score and the fielding state at the time of the appeal. It switches the
	/// camera before handing control to the invoker.
	/// </summary>
	private void NotifyForAppeal(WicketType appealFor)
	{
		PhaseThreeAppealing phaseThreeAppealing = new PhaseThreeAppealing ();
		phaseThreeAppealing.appealFor = appealFor;
		phaseThreeAppealing.runTaken = rbw.RunningScore;
		Debug.LogError("Run taken in phase three " + rbw.RunningScore);
		phaseThreeAppealing.distanceFromLine = fielderManager.DistanceAtAppeal;
		phaseThreeAppealing.isNonstriker = fielderManager.IsNonstrikerRunout;
		cameraManager.SwitchToDynamicCamera ();
		invoker.PhaseThreeCompletedAppealing (phaseThreeAppealing);
	}

	/// <summary>
	/// With wickets off, dismissal codes are ignored. 4 or 6 come from ballScore, and any other
	/// value (for example -1) takes the running score. With wickets on, each negative code maps to
	/// a wicket type or to the running score. A value of 0 or more is runs, and any other negative
	/// value leaves the output unchanged.
	/// </summary>
	private void DecideOutcomeAfterShot ()
	{
		if (!shotData.isWicketActive) 
		{
			phaseThreeOutput.wicketType = WicketType.NONE;
			if (ballScore != 4 && ballScore != 6)
			{
				phaseThreeOutput.runTaken = rbw.RunningScore;
			}
			else
			{
				phaseThreeOutput.runTaken = ballScore;
			}
		}
		else
		{
			if (ballScore == -2)
			{
				ballScore = rbw.RunningScore;
				phaseThreeOutput.runTaken = rbw.RunningScore;
			}
			else if (ballScore == -1)
			{
				phaseThreeOutput.wicketType = WicketType.CAUGHT;
			} 
			else if (ballScore == -4)
			{            
				phaseThreeOutput.wicketType = WicketType.CAUGHT_BOWLED;
			}
			else if (ballScore == -3)
			{
				phaseThreeOutput.wicketType = WicketType.BOWLED;
			}
			else if (ballScore >= 0)
			{
				phaseThreeOutput.runTaken = ballScore;
			}			

		}
	}

	private bool IsSuperSixShot (BallTimingState timingAtShot)
	{
		return invoker.IsBattingMinigame () && 
			MinigameUIController.uiController.isSureSixMeterActivated() &&
			timingAtShot != BallTimingState.EARLY_MISS && timingAtShot != BallTimingState.MISS;
	}

	/// <summary>
	/// Hides the ball and orbits the camera. It plays the animation up to the freeze point, holds
	/// for two seconds while the camera rotates, resumes, and then launches the ball with fixed
	/// power 10 and altitude 1 at the hit point.
	/// </summary>
	IEnumerator PlaySuperSix()
	{
		MinigameUIController.uiController.disableMinigameUI ();
		BattingMeterFill.battingMeter.StopBattingMeter ();

		InitActorsForSuperShot ();
		shotData.power = 10f;
		shotData.altitude = 1f;
		cameraManager.SwitchToDynamicCamera();
		ballScore = 6;
		phaseThreeOutput.runTaken = 6;
		
		DisappearBallFromViewForSuperShot ();
		// The integer overload excludes the upper bound, so rene is 0 or 1.
		int rene = UnityEngine.Random.Range (0, 2);
		
		cameraManager.RotateAroundPlayer (BuildSuperShotInitCommonConfig());

		
		audioController.PlayMinigameSounds (MinigameSounds.SUPERSHOT);
		yield return Waitings.WAIT_POINT_FIVE;
		
		// The returned vector is used as: x is the normalized freeze time, y is the normalized hit
		// time, and z is the resulting shot angle.
		Vector3 normTime = batsman.PlaySuperShot (shotData.angle, rene);
		shotData.angle = normTime.z;

		yield return Waitings.WAIT_POINT_TWO;

		// Subtracts the 0.2 seconds already waited. For example, x 0.5 with a 2-second clip waits
		// 0.8 seconds.
		float timeToFreeze = (normTime.x * batsman.getCurrentAnimationLength () - 0.2f);
		yield return new WaitForSeconds (timeToFreeze);

		audioController.PlayMinigameSounds (MinigameSounds.HEARTBIT);
		batsman.setAnimSpeed (0.0f);

		specialBatsmanParticle.playbackSpeed = 0.1f;

		// For example, shot angle 120 gives a destination of 60.
		float destinationAngle = 180 - shotData.angle;

		cameraManager.StopRotateAroundPlayer ();
		yield return Waitings.END_OF_FRAME;

		AppearBallMatrixEffect (normTime.z, rene);
		

		
		cameraManager.RotateAroundPlayer (SelectConfig(shotData.angle, rene, destinationAngle));

		yield return Waitings.WAIT_TWO;
		
		batsman.setAnimSpeed (1);


		specialBatsmanParticle.playbackSpeed = 1f;

		yield return Waitings.END_OF_FRAME;
		specialBatsmanParticle.Stop ();

		// Waits out the rest of the clip from the current normalized time up to the hit point y.
		yield return new WaitForSeconds (
			(normTime.y - batsman.getAnimNormalizedTime()) * batsman.getCurrentAnimationLength ()
		);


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

	private void InitActorsForSuperShot ()
	{
		bowler.DisableDropZone ();
		batsman.transform.Translate (new Vector3 (-0.5f, 0f, 0f));
		specialBatTrail.enabled = true;		
	}

	private void DisappearBallFromViewForSuperShot ()
	{
		ball.DisableTrailRenderer ();
		ball.RigidBody.isKinematic = true;
		ball.gameObject.SetActive (false);
	}

	/// <summary>
	/// The ball is shown frozen at a fixed point only when the shot angle is over 100 and rene is
	/// 1.
	/// </summary>
	private void AppearBallMatrixEffect (float shotAngle, int rene)
	{
		if (shotAngle > 100f && rene > 0) {
			
			
			ball.transform.position = new Vector3(4.2f, 1f, 0f);
			ball.EnableTrailRenderer();
			ball.RigidBody.isKinematic = true;	
			ball.gameObject.SetActive(true);
		}
	}

	private void ApplyShotAffectForSuperShot ()
	{
		MinigameUIController.uiController.playBatHitParticle(ball.transform.position);
		shotParticle.gameObject.SetActive(true);
		audioController.PlayMinigameSounds (MinigameSounds.EXPLOSION);
	}

	/// <summary>
	/// The ball is placed at the bat's hit point and made non-kinematic before the force, so that
	/// physics moves it.
	/// </summary>
	private void ApplyForceOnBallForSuperShot()
	{
		ball.transform.position = batsman.ballHitPosition.position;
		ball.gameObject.SetActive (true);
		ball.RigidBody.isKinematic = false;
		
		ball.ApplyForce (shotData);
		ball.EnableSpecialParticle ();
		ball.EnableTrailRenderer ();
	}

	private bool IsTooBadTiming (BallTimingState timingState)
	{
		return timingState == BallTimingState.EARLY_MISS || timingState == BallTimingState.MISS;
	}

	/// <summary>
	/// PERFECT plays the perfect hit plus the good-shot sound and shows the notifier. GOOD plays
	/// HIT2 plus the good-shot sound. Any other timing plays HIT1 only.
	/// </summary>
	private void PlayRegularShotSoundEffects(BallTimingState timing)
	{
		if (timing == BallTimingState.GOOD) {
			audioController.PlayMinigameSounds (MinigameSounds.HIT2);
		} else if (timing == BallTimingState.PERFECT) {
			audioController.PlayMinigameSounds (MinigameSounds.HIT_PERFECT);
			perfectNotifier.SetActive(true);
		} else {
			audioController.PlayMinigameSounds (MinigameSounds.HIT1);	
		}

		if (timing == BallTimingState.GOOD || timing == BallTimingState.PERFECT) {
			audioController.PlayMinigameSounds (MinigameSounds.GOOD_SHOT);
		}
	}

	/// <summary>
	/// The zone collider is disabled once the ball has been struck, and the camera follows from the
	/// shot angle and power.
	/// </summary>
	private void ApplyForceOnBallForRegularShot ()
	{
		ball.ApplyForce (shotData);
		ball.TrailRendererTime (0.5f);
		RunTimeData.instance.ZoneController.DisableCollider ();
		StartCoroutine(cameraManager.ActivatePhaseThree (shotData.angle, shotData.powerMeter, ball.transform));
	}

	/// <summary>
	/// Doubles the animation speed, then waits until the ball passes the middle stump or breaks the
	/// stumps. A pad hit raises an LBW appeal when wickets are active and ends this coroutine
	/// before the miss reset.
	/// </summary>
	private IEnumerator HandleTooBadTiming()
	{
		batsman.setAnimSpeed (2);
		
		while (ball.transform.position.x < stamps.MiddleStampPosition.x && !stamps.StampBroken) 
		{
			if (ball.hitOnPad) {
				if (shotData.isWicketActive) {
					NotifyForAppeal(WicketType.LBW);
				}
				yield break;
			}
		
			yield return Waitings.END_OF_FRAME;
		}
		
		RoutineAfterBallMiss ();
		
		


		// The bowled code is set after RoutineAfterBallMiss, so it survives that method's reset of
		// ballScore to 0.
		if (stamps.StampBroken) {
			if (shotData.isWicketActive) {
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
			
			ball.SetVelecity (new Vector3 (0f, 0f, 5f));
		}
		ball.DisableSpecialParticle ();
	}

	/// <summary>
	/// Broken stumps mean bowled and never a wide. Otherwise, when a GameController exists, the
	/// wide check mirrors only if left-hand mode and a left-handed batsman both hold. Runs and
	/// ballScore are always cleared, and the fielders are eased.
	/// </summary>
	private void RoutineAfterBallMiss ()
	{
		batsman.ResetAfterMiss ();
		

		if (stamps.StampBroken) {
			phaseThreeOutput.wicketType = WicketType.BOWLED;
			phaseThreeOutput.isWideBall = false;
		} else if (GameController.Controller () != null) {
			if (RunTimeData.instance.ZoneController.IsOutsideWideRegion(GameController.Controller().isLeftHandModeEnabled && batsman.isLeftHanded)) {
				phaseThreeOutput.isWideBall = true;
			}
		}

		phaseThreeOutput.runTaken = 0;
		ballScore = 0;
		fielderManager.EaseFielders ();
	}
}
