using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The batsman on strike: he plays the shot the player chose, and runs like the non-striker.
/// The shot is picked from the shots of its direction that meet the ball at its height, and his
/// IK solver slides him across to the ball.
/// </summary>
public class Striker : NewBatsman
{
    public bool isLeftHanded;
    public Transform ballHitPosition;
    public GameObject sureSixParticle;
    public BattingPad pad;

    private BatsmanIkSolver ikSolver;
    private ShotTypeConverter shotTypeConverter = new ShotTypeConverter();
    private ShotTypes lastShotType;
    private float lastShotHitX;

    /// <summary>
    /// Super shot clips: the trigger, the normalized time the shot freezes at, the normalized time
    /// the ball leaves the bat, and the direction the clip sends the ball.
    /// </summary>
    private struct SuperShot
    {
        public int animHash;
        public float freezeTime;
        public float releaseTime;
        public float angle;
    }

    void Awake()
    {
        animator = GetComponent<Animator>();
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        ikSolver = GetComponent<BatsmanIkSolver>();
        isStriker = true;
        startPosition = minigameTransform.strikerStart;
        startRotation = transform.rotation;
        runStartPosition = minigameTransform.strikerStart;
        runDestination = minigameTransform.strikerEnd;
        transform.position = startPosition;
    }

    public void PlayShot(PlayShotData playShotData)
    {
        animator.speed = 1;
        if (playShotData.leave)
        {
            lastShotType = ShotTypes.LEAVE;
            lastShotHitX = transform.position.x;
            animator.Play(ShotTypes.LEAVE.ToString());
            return;
        }

        List<ShotTypes> shotTypes = playShotData.isSlog && playShotData.timingAtShot == BallTimingState.PERFECT
            ? shotTypeConverter.GetPerfectShotTypesListInZone(playShotData.angle)
            : shotTypeConverter.GetShotTypesListInZone(playShotData.angle);
        ZoneController zoneController = RunTimeData.instance.ZoneController;
        List<PossibleShotData> possibleShots = ikSolver.GetPossibleShots(shotTypes, zoneController);
        lastShotType = possibleShots[Random.Range(0, possibleShots.Count)].type;
        lastShotHitX = ikSolver.GetShotBatX(lastShotType);

        ikSolver.SlideToBall(zoneController.IsOutsideWideRegion(isLeftHanded), lastShotType, zoneController.FinalBallPosition, playShotData.slideActive);
        animator.Play(lastShotType.ToString());
    }

    /// <summary>
    /// Plays a super shot towards the angle; shotIndex picks one of the two clips of that side.
    /// Returns the freeze and release times of the clip (normalized) and the angle it plays.
    /// </summary>
    public Vector3 PlaySuperShot(float angle, int shotIndex)
    {
        SuperShot shot = SelectSuperShot(angle, shotIndex);
        animator.speed = 1;
        animator.SetTrigger(shot.animHash);
        sureSixParticle.SetActive(true);
        lastShotHitX = transform.position.x;
        return new Vector3(shot.freezeTime, shot.releaseTime, shot.angle);
    }

    private SuperShot SelectSuperShot(float angle, int shotIndex)
    {
        // Angles between 90 and 270 go to the leg side.
        if (angle > 90f && angle < 270f)
        {
            if (shotIndex == 0)
            {
                return new SuperShot { animHash = animSuperShotLeg, freezeTime = 0.45f, releaseTime = 0.55f, angle = 135f };
            }
            return new SuperShot { animHash = animSuperShotMatrix, freezeTime = 0.4f, releaseTime = 0.5f, angle = 120f };
        }
        if (shotIndex == 0)
        {
            return new SuperShot { animHash = animSuperShotStraight, freezeTime = 0.45f, releaseTime = 0.55f, angle = 90f };
        }
        return new SuperShot { animHash = animSuperShotOff, freezeTime = 0.45f, releaseTime = 0.55f, angle = 45f };
    }

    /// <summary>
    /// The ball is at the bat: the slide stops, and the pads are out of the way of a ball the bat
    /// met.
    /// </summary>
    public void BallHitMoment()
    {
        ikSolver.ResetSolver();
        if (!ShotOutOfRange())
        {
            pad.GetComponent<Collider>().enabled = false;
        }
    }

    public void ResetAfterMiss()
    {
        ikSolver.ResetSolver();
        animator.speed = 1;
        animator.SetTrigger(animIdleAfterMiss);
    }

    public bool ShotOutOfRange()
    {
        return ikSolver.ShotOutOfRange;
    }

    /// <summary>
    /// The x at which the bat of the last shot meets the ball.
    /// </summary>
    public float GetLastShotHitX()
    {
        return lastShotHitX;
    }

    public void setAnimSpeed(float speed)
    {
        animator.speed = speed;
    }

    /// <summary>
    /// Sets the clip's speed so the bat reaches its hit time just as the ball reaches the bat.
    /// </summary>
    public void UpdateAnimSpeedWithBall(Vector3 ballPosition, float ballVelocityX)
    {
        if (ballVelocityX <= 0f)
        {
            return;
        }
        float ballTimeToBat = (lastShotHitX - ballPosition.x) / ballVelocityX;
        float animTimeToHit = (ikSolver.GetTypeNormalizedTime(lastShotType) - getAnimNormalizedTime()) * getCurrentAnimationLength();
        if (ballTimeToBat > 0f && animTimeToHit > 0f)
        {
            animator.speed = animTimeToHit / ballTimeToBat;
        }
    }

    public float getAnimNormalizedTime()
    {
        return animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
    }

    public float getCurrentAnimationLength()
    {
        return animator.GetCurrentAnimatorStateInfo(0).length;
    }

    public void DeactivateSureSixParticle()
    {
        sureSixParticle.SetActive(false);
    }

    public void Celebrate()
    {
        animator.speed = 1;
        animator.SetTrigger(animCelebrate);
    }

    public void PlayAfterOutShock()
    {
        animator.speed = 1;
        animator.SetTrigger(Random.Range(0, 2) == 0 ? animAfterOutOne : animAfterOutTwo);
    }

    public Animator GetAnimator()
    {
        return animator;
    }

    /// <summary>
    /// Back in his stance at the crease for the next ball.
    /// </summary>
    public void resetAnim()
    {
        StopAllCoroutines();
        ikSolver.ResetSolver();
        animator.speed = 1;
        animator.SetTrigger(animReset);
        agent.enabled = false;
        runningBetweenWicket = false;
        willJumpAtEnd = false;
        transform.position = startPosition;
        transform.rotation = startRotation;
    }

    /// <summary>
    /// A left-hander stands mirrored across the line of the stumps.
    /// </summary>
    public void SetToLeftHand()
    {
        isLeftHanded = true;
        ikSolver.SetToLeftHand();
        SetStance(-1f);
    }

    public void SetToRightHand()
    {
        isLeftHanded = false;
        ikSolver.SetToRightHand();
        SetStance(1f);
    }

    private void SetStance(float side)
    {
        startPosition = minigameTransform.strikerStart;
        startPosition.z *= side;
        runStartPosition = startPosition;
        runDestination = minigameTransform.strikerEnd;
        runDestination.z *= side;
        transform.position = startPosition;
    }

    public void ActivatePadCollider()
    {
        pad.GetComponent<Collider>().enabled = true;
    }
}
