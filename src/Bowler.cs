/*
 * Drives a cricket bowler that switches between bowling and fielding roles. Initiate picks the
 * pace or spin setup: position, hand, launch point and animation timing thresholds.
 * SetSpeedAndSpin stores the delivery data. DecideBallForce then places the drop marker, computes
 * the velocity and previews it, and DeliverBall launches the ball. The look-for coroutines poll
 * the normalized time of the layer 0 animator state against those thresholds. Start caches the
 * zone controller and ball, so Initiate and the delivery calls must come after it.
 */
using Minigame;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class Bowler : MonoBehaviour
{
	static readonly int animIdle = Animator.StringToHash("idle");
	static readonly int animBowl = Animator.StringToHash("bowl");
	static readonly int animPaceball = Animator.StringToHash("paceball");
	static readonly int animBowlerCelebration = Animator.StringToHash("bowlerCelebration");
	static readonly int animWalk = Animator.StringToHash("walk");
	static readonly int animStandStill = Animator.StringToHash("standStill");
	static readonly int interactionDone = Animator.StringToHash("interactionDone");
	static readonly int special = Animator.StringToHash("special");
	public Animator animator;
	private Vector3 originalPosition;
	private Quaternion originalRotation;
	public RuntimeAnimatorController fielderController, bowlerController;
	public Transform leftHand, rightHand;
	private Transform bowlingHand;
	public Vector3 ballForce;
	public Image dropZone;
	private SpecialBallData specialBallData;
	/// <summary>
	/// The two delays are normalized state times, not seconds, and stay zero until Initiate sets
	/// them.
	/// </summary>
	private float interactionStartDelay, swipeStartDelay, ballSpeed = 4, ballSwing = 5, bowlingEndNormTime = .85f;
	private Ball ball;
	private Vector3 lauchPosition;
	private ZoneController zoneController;
	public ImaginaryBall imaginaryBall;
	private NavMeshAgent agent;
	private CapsuleCollider capsuleCollider;
	private Fielder fielder;
	private Vector2 randomPosition;
	private void Awake()
	{
		originalPosition = transform.position;
		originalRotation = transform.rotation;
		animator = GetComponent<Animator>();
		agent = GetComponent<NavMeshAgent>();
		capsuleCollider = GetComponent<CapsuleCollider>();
		fielder = GetComponent<Fielder>();
	}
	private void Start()
	{
		zoneController = RunTimeData.instance.ZoneController;
		ball = RunTimeData.instance.Ball;
	}
	public Animator GetAnimator() { return animator; }
	public void BowlingAnimation()
	{
		transform.position = originalPosition;
		transform.rotation = originalRotation;
		animator.ResetTrigger(animIdle);
		animator.SetTrigger(animBowl);
	}

	/// <summary>
	/// The fixed wait gives the triggered bowl transition time to begin, because the loop reads
	/// whatever state layer 0 is in when it starts polling.
	/// </summary>
	public IEnumerator lookForInteractionStart()
	{
		yield return new WaitForSeconds(.15f);
		// With the pacer threshold of 0.22, this yields each frame until the current state is 22%
		// through its cycle.
		while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < interactionStartDelay)
		{
			yield return Waitings.END_OF_FRAME;
		}
	}
	public IEnumerator lookForEnd()
	{
		while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < bowlingEndNormTime)
		{
			yield return Waitings.END_OF_FRAME;
		}
	}
	public IEnumerator lookForBowlingSwipeStart()
	{
		yield return new WaitForSeconds(.1f);
		while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < swipeStartDelay)
		{
			yield return Waitings.END_OF_FRAME;
		}
	}
	/// <summary>
	/// This has no initial wait, so the caller must already be in the bowling state or the check
	/// reads the previous state.
	/// </summary>
	public IEnumerator lookForBowlingInteractionStart()
	{
		while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < interactionStartDelay)
		{
			yield return Waitings.END_OF_FRAME;
		}
	}
	public void ResetBowler()
	{
		// This also stops UpdateDropZone and any walk routine, so the marker stops tracking and
		// the walk's stand-still trigger never fires.
		StopAllCoroutines();
		transform.position = originalPosition;
		transform.rotation = originalRotation;
	}
	public void actAsFielder()
	{
		agent.enabled = true;
		capsuleCollider.enabled = true;
		fielder.enabled = true;
		animator.runtimeAnimatorController = fielderController;
		// In fielder mode the NavMeshAgent moves the transform, so root motion is off; actAsBowler
		// reverses this so the bowling animation moves the body.
		animator.applyRootMotion = false;
	}
	public void actAsBowler()
	{
		agent.enabled = false;
		capsuleCollider.enabled = false;
		fielder.enabled = false;
		animator.runtimeAnimatorController = bowlerController;
		animator.applyRootMotion = true;
	}
	internal void grabThisBall(Ball ball)
	{
		// The ball is made kinematic so physics does not pull it out of the hand while parented;
		// bowlingHand is null until Initiate runs.
		ball.RigidBody.isKinematic = true;
		ball.RigidBody.interpolation = RigidbodyInterpolation.None;
		ball.transform.SetParent(bowlingHand);
		ball.transform.localPosition = new Vector3(0, 0, 0);
	}
	public void DecideBallForce(Vector3 launchPos = new Vector3())
	{
		// The zero default means "keep the launch point from Initiate", so Vector3.zero itself
		// cannot be passed as a launch point.
		if (launchPos != Vector3.zero)
			lauchPosition = launchPos;

		dropZone.gameObject.SetActive(true);
		dropZone.transform.localScale = new Vector3(1, 1, 1);

		// randomPosition is the dropPoint from SetSpeedAndSpin, set in UI anchored space and then
		// read back as a world position.
		dropZone.rectTransform.anchoredPosition = randomPosition;
		Vector3 dropPos = dropZone.transform.position;
		Vector3 releasePos = new Vector3(lauchPosition.x, dropZone.transform.position.y, lauchPosition.z);

		if (specialBallData != null)
		{
			// For a special ball, ballPosition.y is used as world z and the marker's height is
			// kept.
			dropPos = new Vector3(specialBallData.ballPosition.x, dropZone.transform.position.y, specialBallData.ballPosition.y);
			ballForce = Utility.GetBallVelocityToThrow(lauchPosition, dropPos, releasePos, specialBallData.ballSpeed);
		}
		else
			ballForce = Utility.GetBallVelocityToThrow(lauchPosition, dropPos, releasePos, ballSpeed);

		// Example: middle stump x 10 and drop x 7.5 give 2.5, below 3.7, so the pitch barely
		// bounces; a drop at x 5 gives 5 and full bounciness.
		float ballDistFromStumps = RunTimeData.instance.StampController.MiddleStampPosition.x - dropPos.x;

		if (ballDistFromStumps < 3.7f)
			zoneController.SetPitchBounciness(Random.Range(0.0f, 0.1f));
		else
			zoneController.SetPitchBounciness(1.0f);

		doImaginaryBall();
		dropZone.GetComponent<Animator>().SetTrigger(interactionDone);
	}
	private void doImaginaryBall()
	{
		imaginaryBall.gameObject.SetActive(true);
		// The preview gets the bowler's ballSwing, not the special ball's swing, which only the
		// real ball receives.
		imaginaryBall.DoBall(ballForce, lauchPosition, zoneController, ballSwing);
	}

	/// <summary>
	/// Must follow DecideBallForce, which sets ballForce and places the marker.
	/// </summary>
	internal void DeliverBall()
	{
		doBall();
		StartCoroutine(UpdateDropZone(Vector3.Distance(new Vector3(lauchPosition.x, dropZone.transform.position.y, lauchPosition.z), dropZone.transform.position)));
	}
	IEnumerator UpdateDropZone(float totalDistance)
	{
		dropZone.transform.localScale = new Vector3(1, 1, 1);
		// The ball position is sampled before the frame wait, so each check uses last frame's
		// position. The loop also ends if something else hides the marker.
		while (dropZone.gameObject.activeInHierarchy)
		{
			Vector3 ballProjection = ball.transform.position;
			ballProjection.y = dropZone.transform.position.y;
			yield return Waitings.END_OF_FRAME;
			if (ballProjection.x >= dropZone.transform.position.x || ball.IsHit || RunTimeData.instance.StampController.StampBroken)
			{
				dropZone.gameObject.SetActive(false);
				break;
			}
		}
	}
	private void doBall()
	{
		if (specialBallData != null)
		{
			ball.EnableSpecialParticle();
			// Unlike DecideBallForce, this sets the marker's world position directly.
			dropZone.transform.position = new Vector3(specialBallData.ballPosition.x, dropZone.transform.position.y, specialBallData.ballPosition.y);
			dropZone.GetComponent<Animator>().SetTrigger(special);
		}
		ball.releasedFromPlayerHand();
		ball.RigidBody.interpolation = RigidbodyInterpolation.Interpolate;
		ball.transform.position = lauchPosition;
		ball.EnableTrailRenderer();
		ball.SetVelecity(ballForce);
		ball.Delivered = true;
	}

	public void SetSpeedAndSpin(BallData ballData, SpecialBallData specialBall = null)
	{
		ballSpeed = ballData.ballSpeed;
		ballSwing = ballData.ballSwing;
		randomPosition = ballData.dropPoint;
		specialBallData = specialBall;
		ball.ballSwing = ballSwing;
		// A special ball overrides only the real ball's swing.
		if (specialBallData != null)
		{
			ball.ballSwing = specialBallData.ballSwing;
		}
	}
	/// <summary>
	/// Needs zoneController from Start. Pacers use the right hand and shorter animation thresholds;
	/// spinners use the left hand.
	/// </summary>
	public void Initiate(BowlerType bowlerType)
	{
		if (bowlerType == BowlerType.PACER)
		{
			originalPosition = zoneController.PaceBowlerPosition;
			originalRotation = zoneController.PaceBowlerRotation;
			bowlingEndNormTime = .46f;
			interactionStartDelay = 0.22f;
			swipeStartDelay = .1f;
			animator.SetBool(animPaceball, true);
			bowlingHand = rightHand;
			lauchPosition = zoneController.PaceBallPosition;
		}
		else
		{
			originalPosition = zoneController.SpinBowlerPosition;
			originalRotation = zoneController.SpinBowlerRotation;
			bowlingEndNormTime = .774f;
			interactionStartDelay = .4f;
			swipeStartDelay = .25f;
			animator.SetBool(animPaceball, false);
			bowlingHand = leftHand;
			lauchPosition = zoneController.SpinBallPosition;
		}
		transform.position = originalPosition;
		transform.rotation = originalRotation;
	}
	public void celebrate() { animator.SetTrigger(animBowlerCelebration); }
	private void OnDestroy()
	{
		// Both controllers are unloaded whichever one is active.
		Resources.UnloadAsset(bowlerController);
		Resources.UnloadAsset(fielderController);
	}
	public void walkToStartPosition()
	{
		StopAllCoroutines();
		StartCoroutine(WalkToStartRoutine());
	}
	public void walkToPosition(Vector3 pos)
	{
		StopAllCoroutines();
		StartCoroutine(WalkToPositionRoutine(pos));
	}
	/// <summary>
	/// The agent must be enabled through actAsFielder before SetDestination. The initial wait lets
	/// it gain speed; otherwise its near-zero starting velocity would end the loop at once.
	/// </summary>
	IEnumerator WalkToPositionRoutine(Vector3 pos)
	{
		animator.SetTrigger(animWalk);
		agent.SetDestination(pos);
		agent.speed = 3;
		yield return Waitings.WAIT_POINT_TWO;
		while (agent.velocity.magnitude > .1f)
			yield return Waitings.END_OF_FRAME;
		animator.SetTrigger(animStandStill);
	}
	IEnumerator WalkToStartRoutine()
	{
		animator.SetTrigger(animWalk);
		// originalPosition is the spot Initiate chose, not necessarily the spawn position.
		agent.SetDestination(originalPosition);
		agent.speed = 3;
		yield return Waitings.WAIT_POINT_TWO;
		while (agent.velocity.magnitude > .1f)
			yield return Waitings.END_OF_FRAME;
		animator.SetTrigger(animStandStill);
	}

	public void DisableDropZone()
	{
		dropZone.gameObject.SetActive(false);
	}
}
