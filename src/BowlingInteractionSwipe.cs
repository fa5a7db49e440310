/*
 * Reads the user's bowling input in two stages. After StartInteraction, a first tap stops an
 * animated marker, stores its x position as the length and tells the listener to start bowling.
 * Once FinalizeInteraction shows the gulti and starts slowing time, the user drags it along the
 * pitch. Crossing the chosen length fixes a drop point. After that, sideways movement is limited
 * to a cone, and two lines show the approach and swing. GetInteractionResult turns the drag into
 * BallData: a drop point, swing from the bend between the two lines, and speed from the drag's
 * frame count. If no drop point was set, it returns a random no-ball.
 */
using System.Collections.Generic;
using UnityEngine;

public class BowlingInteractionSwipe : MonoBehaviour, IBowlingInteraction
{
    public Animator        lengthDeciderAnim;
    public GameObject      lengthPanel;
    public Transform       gulti;
    public Transform       dropzone;
    public GameObject      markers;
    public GameObject      pitchCollider;
    public LayerMask       actorMask;
    public LineRenderer    ballLine;
    public LineRenderer      ballSwingLine;
    private CameraAnimationManager cameraController;

    private Minigame.BallData interactionResult;
    /// <summary>
    /// Stays true until a drag begins on something in actorMask. It is set back to true when a drag
    /// is released before reaching the length, so the user can try again.
    /// </summary>
    private bool firstTime = true;

    private BowlingInteractionListener controller;
    private Minigame.Bowler            bowler;

    public UserBowlingConfig userBowlingConfig;

    private UserBallRating ballRating;
    /// <summary>
    /// Reused buffer for building each line renderer's two points.
    /// </summary>
    private List<Vector3>  linePositions = new List<Vector3>();

    #region internalStates
    
    /// <summary>
    /// Gates all input in Update. It is false between the length tap and FinalizeInteraction, and
    /// again after release or the result is read.
    /// </summary>
    bool    interactionActive;
    bool    lengthSelected;
    bool    gultiTapped;
    private CapsuleCollider gultiCollider;
    TrailRenderer gultiTrail;

    Vector3 gultiStartPosition;
    float   selectedLength;
    bool    hitPointSet;
    private float distanceFromFinger = 1.5f;
    Minigame.BallData ballData;
    bool              currentBallNoBall;
    bool              lerpTimescale;

    /// <summary>
    /// These public defaults only hold until StartInteraction, which overwrites both with the
    /// bowler's rating for each ball.
    /// </summary>
    public float MAX_DEVIATION_LEFT = 2f;
    public float MIN_DEVIATION      = -0.25f;

    Vector3 gultiFinalPos;
    Vector3 dropPos;

    /// <summary>
    /// Divisor turning a deviation value into a slope per unit of line length. Both the clamp and
    /// GetConeAngle use it.
    /// </summary>
    public float DEVIATION_REF = 20;
    /// <summary>
    /// Counts drag frames in which the raycast hit. GetBallSpeed turns this count into a speed
    /// level.
    /// </summary>
    int          updateCountAfterSwipeStart;
    ZoneController zoneController;
	private Vector3 ballStartPosition;
	private Vector3 defaultScale = Vector3.one;
	private Vector3 smallScale = new Vector3(0.8f, 1f, 0.8f);

	#endregion
    
    void Start()
    {
        cameraController = RunTimeData.instance.cameraAnimManager;
        lengthPanel.SetActive(false);
        gultiCollider       = gulti.GetComponent<CapsuleCollider>();
        gultiTrail          = gulti.GetComponent<TrailRenderer>();
        gultiStartPosition  = gulti.position;
        gultiTrail.enabled  = false;
        gulti.gameObject.SetActive(false);
        dropzone.gameObject.SetActive(false);
        ballLine.enabled      = false;
        ballSwingLine.enabled = false;
        zoneController        = RunTimeData.instance.ZoneController;

        // Scales are read from the gulti itself, replacing the field initialisers. The small scale
        // shrinks x and z to 80% and keeps y, so (1, 2, 1) becomes (0.8, 2, 0.8).
        defaultScale = gulti.transform.localScale;
        smallScale = defaultScale * 0.8f;
        smallScale.y = defaultScale.y;
    }


    private float targetSlowTimescale =  0.05f;

    public void SetTargetSlowTimescale(float timescale)
    {
        targetSlowTimescale = timescale;
    }

    public bool IsLengthSelected() { return lengthSelected; }

    public bool IsInteractionActive() { return interactionActive; }

    public bool IsHitPointSet() { return hitPointSet; }

    public bool IsLerpingTime() { return lerpTimescale; }

    /// <summary>
    /// Reports the marker animation's normalised time, not the world x stored in selectedLength.
    /// </summary>
    public float GetSelectedLength() { return lengthDeciderAnim.GetCurrentAnimatorStateInfo(0).normalizedTime; }

    private int animStart = Animator.StringToHash("bounce");

    private void Update()
    {
        // Steps time scale down by 0.05 per frame, not per second, then snaps it to the target.
        // Starting from FinalizeInteraction's 0.6, this takes roughly eleven frames.
        if (lerpTimescale)
        {
            if (Time.timeScale > 0.05f)
            {
                Time.timeScale -= 0.05f;
            }
            else
            {
                Time.timeScale = targetSlowTimescale;
                lerpTimescale = false;
            }
        }

        if (interactionActive)
        {
            if (!lengthSelected)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    lengthDeciderAnim.speed = 0;
                    lengthSelected          = true;
                    // World x of the length marker. Later the gulti's x is compared with it to
                    // decide where the ball lands.
                    selectedLength = lengthDeciderAnim.transform.position.x;
                    markers.SetActive(false);
                    // Input pauses here until FinalizeInteraction turns it back on.
                    interactionActive = false;
                    NotifyInvokerToStartBowling();
                }
            }

            if (lengthSelected)
            {
                if (firstTime)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        Ray       ray = cameraController.GetPitchCamera().ScreenPointToRay(Input.mousePosition);
                        RaycastHit hit;

                        gultiTapped = false;

                        if (Physics.Raycast(ray, out hit, 100, actorMask))
                        {
                            gultiTapped                   = true;
                            // The collider is switched off so that later drag raycasts no longer
                            // hit the gulti itself. The trail is also switched on for the drag.
                            gultiCollider.enabled         = false;
                            gultiTrail.time               = 1f;
                            hitPointSet                   = false;
                            updateCountAfterSwipeStart    = 0;
                            ballLine.enabled              = true;
                            DrawLineBeforeHitpointSet();

                            firstTime = false;
                        }
                    }
                }

                if (gultiTapped)
                {
                    if (Input.GetMouseButton(0))
                    {
                        Ray       ray = cameraController.GetPitchCamera().ScreenPointToRay(Input.mousePosition);
                        RaycastHit hit;

                        if (Physics.Raycast(ray, out hit, 100, actorMask))
                        {
                            var gultiPos = hit.point;
                            gultiPos.x += distanceFromFinger;
                            // The gulti sits distanceFromFinger along x from the touch point,
                            // capped at x 6.2.
                            gultiPos.x =  Mathf.Min(6.2f, gultiPos.x);

                            if (hitPointSet)
                            {
                                // Once a drop point exists, z is clamped into the swing cone
                                // around the straight continuation of the delivery.
                                gultiPos.z = GetRestrictedDeviation(gultiPos.x, gultiPos.z, dropPos.z, (dropPos - ballStartPosition).normalized, GetLineLength(gultiPos, dropPos));
                            }

                            gulti.position = gultiPos;

                            updateCountAfterSwipeStart++;
                        }

                        if (!hitPointSet)
                        {
                            Vector3 currGultiPos = gulti.position;
                            // The first frame the gulti passes the chosen length fixes the drop
                            // point at (selectedLength, the dropzone's own y, the gulti's z). This
                            // happens once per ball, because hitPointSet stays true.
                            if (currGultiPos.x > selectedLength)
                            {
                                Vector3 dropzonePos = new Vector3(selectedLength, dropzone.position.y, gulti.position.z);
                                dropzone.position = dropzonePos;
                                dropzone.gameObject.SetActive(true);
                                hitPointSet       = true;
                                ballSwingLine.enabled = true;
                                dropPos = dropzone.transform.position;
                            }
                        }

                        if (!hitPointSet)
                        {
                            gulti.transform.localScale = defaultScale;
                            DrawLineBeforeHitpointSet();
                        }
                        else
                        {
                            gulti.transform.localScale = smallScale;
                            DrawLineAfterHitPointSet();
                        }
                    }

                    if (Input.GetMouseButtonUp(0))
                    {
                        // A release after the drop point ends input and records the final
                        // position, since the gulti is reset below. A release before it throws the
                        // drag away.
                        if (hitPointSet)
                        {
                            gultiFinalPos = gulti.transform.position;
                            gulti.gameObject.SetActive(false);
                            lengthDeciderAnim.gameObject.SetActive(false);
                            interactionActive = false;
                            Time.timeScale    = 1f;
                            lerpTimescale     = false;
                        }
                        else
                        {
                            updateCountAfterSwipeStart = 0;
                            firstTime                  = true;
                            ballLine.enabled = false;
                        }

                        gultiTapped           = false;
                        gultiCollider.enabled = true;
                        gulti.position        = gultiStartPosition;
                        gultiTrail.time       = 0f;
                        
                    }
                }
            }
        }
    }


    private float GetLineLength(Vector3 gultiPos, Vector3 droppinPos)
    {
        return (gultiPos - droppinPos).magnitude;
    }

    /// <summary>
    /// Projects from dropPos along the start-to-drop direction by lineLength to find the z of a
    /// straight path. It then allows z from that value plus MIN_DEVIATION/DEVIATION_REF×length up
    /// to that value plus MAX_DEVIATION_LEFT/DEVIATION_REF×length. With the defaults (2, -0.25,
    /// 20), a length of 10 and a straight z of 0, the allowed range is -0.125 to 1.
    /// </summary>
    private float GetRestrictedDeviation(float gultiPosX, float gultiPosZ,float dropPosZ,Vector3 dir, float lineLength)
    {
        var endPoint            = dropPos + dir * lineLength;
        float zAtEndofLine = endPoint.z;

        float   maxDevLeft = zAtEndofLine + MAX_DEVIATION_LEFT / DEVIATION_REF * lineLength;
        float maxDevRigjt = zAtEndofLine + MIN_DEVIATION / DEVIATION_REF * lineLength;

        if (gultiPosZ < maxDevRigjt) return maxDevRigjt;

        if (gultiPosZ > maxDevLeft) return maxDevLeft;

        return gultiPosZ;
    }

    /// <summary>
    /// Before the drop point there is one line from start to gulti. After it, one line runs from
    /// start to drop and the swing line from drop to gulti.
    /// </summary>
    void DrawLineAfterHitPointSet()
    {
        linePositions.Clear();
        linePositions.Add(gultiStartPosition);
        linePositions.Add(dropPos);

        ballLine.SetPositions(linePositions.ToArray());

        linePositions.Clear();
        linePositions.Add(dropPos);
        linePositions.Add(gulti.position);

        ballSwingLine.SetPositions(linePositions.ToArray());
    }

    void DrawLineBeforeHitpointSet()
    {
        linePositions.Clear();
        linePositions.Add(gultiStartPosition);
        linePositions.Add(gulti.position);

        ballLine.SetPositions(linePositions.ToArray());
    }

    public void StartInteraction(BowlingInteractionListener controller, Minigame.Bowler bowler)
    {
        this.controller    = controller;
        this.bowler        = bowler;
        // The gulti's home position comes from the listener each ball, replacing the one read in
        // Start.
        gultiStartPosition = controller.GetGultiPos();
        ballRating         = userBowlingConfig.GetBallRating(bowler);
        interactionActive  = true;
        lengthDeciderAnim.speed = 1f;
        lengthPanel.SetActive(true);
        lengthSelected = false;
        hitPointSet = false;
        gultiTapped = false;
        ballData = new Minigame.BallData();
        markers.SetActive(true);
        lengthDeciderAnim.gameObject.SetActive(true);
        gulti.position        = gultiStartPosition;
        gultiCollider.enabled = true;
        gulti.gameObject.SetActive(false);
        currentBallNoBall     = false;
        lerpTimescale         = false;

        updateCountAfterSwipeStart = 0;
        firstTime = true;

        MAX_DEVIATION_LEFT = ballRating.maxSwing;
        MIN_DEVIATION      = ballRating.minSwing;
        // The ball start is the pace or spin position, depending on the bowler type. Its y is
        // raised to the gulti's height, so both swing vectors start from points at that height.
        ballStartPosition = bowler.bowlerType == Minigame.BowlerType.PACER ? zoneController.PaceBallPosition : zoneController.SpinBallPosition;
        ballStartPosition.y = gultiStartPosition.y;
		gulti.transform.localScale = defaultScale;
	}
	
	public void NotifyInvokerToStartBowling()
    {
	    controller.NotifiedToStartBowling();
    }

    public void FinalizeInteraction()
    {
        gulti.gameObject.SetActive(true);
        interactionActive = true;
        // Time drops to 0.6 at once, and Update then eases it down to targetSlowTimescale.
        Time.timeScale    = 0.6f;
        lerpTimescale     = true;
        pitchCollider.SetActive(true);
    }

    public bool isNoBall()
    {
        return currentBallNoBall;
    }

    // This method is not whole, will only provide the given point. 
    // It is the job of invoker to perform all final calculations
    public Minigame.BallData GetInteractionResult()
    {
        if (interactionActive)
        {
            // While the drag is still live, the gulti's current position stands in for a release.
            gultiFinalPos = gulti.position;
        }

        if (!hitPointSet)
        {
            currentBallNoBall = true;
            ballData.ballSpeed = userBowlingConfig.GetBallSpeed(bowler, 0.5f);
            // Random.Range with ints excludes the upper bound, so the no-ball lands at x −2 to 1
            // and y 0 to 2. It uses half speed and no swing.
            ballData.dropPoint = new Vector2(Random.Range(-2, 2), Random.Range(0, 3));
            ballData.ballSwing = 0;
        }
        else
        {
            currentBallNoBall  = false;
            // Uses the dropzone's anchoredPosition rather than its world position.
            ballData.dropPoint = dropzone.GetComponent<RectTransform>().anchoredPosition;
            ballData.ballSwing = GetBallSwing();
            ballData.ballSpeed = GetBallSpeed();
        }

        // Whichever branch ran, this hides all swipe visuals and restores normal time.
        dropzone.gameObject.SetActive(false);
        ballLine.enabled = false;
        ballSwingLine.enabled     = false;
        interactionActive         = false;
        gulti.gameObject.SetActive(false);
        lengthDeciderAnim.gameObject.SetActive(false);
        Time.timeScale    = 1;
        lerpTimescale     = false;
        pitchCollider.SetActive(false);

        return ballData;
    }

    private float GetBallSpeed()
    {
        // Speed comes from how many frames the swipe lasted after it started: fewer than 15 gives
        // full speed, more than 60 the lowest. For example, 37 frames gives 1-(37-15)/45 ≈ 0.51.
        int startTop = 15;
        int endBottom = 60;

        float speedLevel = 1.0f;

        // Interval1 - Interval2 => Max(Speed)
        if (updateCountAfterSwipeStart < startTop)
        {
            speedLevel = 1.0f;
        }
        // Interval4 >= Interval3 => Min(Speed)
        else if (updateCountAfterSwipeStart > endBottom)
        {
            speedLevel = 0.0f;
        }
        // Interval2 <= Interval <= Interval3 => Interpolate(Speed)
        else
        {
            var numer = updateCountAfterSwipeStart - startTop;
            speedLevel = 1.0f - numer * 1.0f / (endBottom - startTop);
        }

        return userBowlingConfig.GetBallSpeed(bowler, speedLevel);
    }

    float GetBallSwing()
    {
        // Signed angle between the approach and swing segments. A positive cross-product y makes
        // it negative. It is scaled so that the cone angle maps to maxSwing, then clamped. With
        // maxSwing 2 and DEVIATION_REF 20, the cone is about 5.71°, so 3° gives about 1.05. A turn
        // of −3° with minSwing −0.25 is clamped to −0.25.
        var v1 = dropPos - ballStartPosition;
        var v2 = gultiFinalPos - dropPos;

        float angle = Vector3.Angle(v1, v2);

        Vector3 direction = Vector3.Cross(v1, v2);

        if (direction.y > 0)
        {
            angle *= -1;
        }

        float swingValue = ballRating.maxSwing / GetConeAngle() * angle;

        if (angle < 0)
        {
            swingValue = Mathf.Max(ballRating.minSwing, swingValue);
        }
        else
        {
            swingValue = Mathf.Min(ballRating.maxSwing, swingValue);
        }

        return swingValue;
    }

    /// <summary>
    /// Angle, in degrees, of the slope maxSwing/DEVIATION_REF. This is the same left limit
    /// GetRestrictedDeviation applies, because StartInteraction copies maxSwing into
    /// MAX_DEVIATION_LEFT.
    /// </summary>
    public float GetConeAngle()
    {
        return Mathf.Atan(ballRating.maxSwing / DEVIATION_REF) * Mathf.Rad2Deg;
    }
}
