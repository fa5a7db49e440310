/*
 * Lets the user bowl a ball in two steps. First they press and drag on the pitch to place a drop
 * zone, which is fixed on release. Then an arrow swings back and forth between the bowler's
 * minimum and maximum swing until a tap locks it and starts the quality meter. A further tap, or
 * FinalizeInteraction, lets the meter decide the outcome. GetInteractionResult then combines meter
 * speed, locked swing and drop point, adding a deviation unless the meter reports a perfect ball.
 */
using UnityEngine;
using UnityEngine.UI;

public class BowlingInteraction1 : MonoBehaviour, IBowlingInteraction
{
    //components
    public RectTransform dropZone;
    public RectTransform pitchAngleArrow;
    public BowlingQualityMeter bowlingQualityMeter;
    
    /// <summary>
    /// Hidden once the drop zone is fixed.
    /// </summary>
    public GameObject ballCollisionPlane;
    private Minigame.BallData interactionResult;

    private BowlingInteractionListener controller;
    private Minigame.Bowler bowler;
    /// <summary>
    /// interactionActive covers both the placement and swing steps. positionSet separates them.
    /// </summary>
    private bool interactionActive;
    private bool positionSet;
    private CameraAnimationManager cameraController;
    /// <summary>
    /// Stored in the drop zone's anchored UI space after its world position is moved, so it stays
    /// consistent with the deviation added in GetUserDropPoint.
    /// </summary>
    private Vector2 dropZonePosition;
    private Animator dropZoneAnim;
    public ParticleSystem ripple;

    /// <summary>
    /// Current arrow swing. The arrow's z rotation is this value times the multiplier, so a swing
    /// of 1.5 shows as 15 degrees.
    /// </summary>
    private float currentSwing;
    private const float multiplier = 10.0f;

    // animator hash
    private static readonly int animBounce = Animator.StringToHash("bounce");
    private static readonly int animReset = Animator.StringToHash("reset");

    private UserBowlingDeviation userBowlingDeviation;
    private UserBowlingConfig userBowlingConfig;
    private UserBallRating ballRating;

    /// <summary>
    /// Direction of the oscillation in AutoRotateAngleArrow, restarted as rising on each
    /// interaction.
    /// </summary>
    private bool increasing = true;
    

    // Start is called before the first frame update
    void Start()
    {
        // The pitch camera and the config objects are fetched or created once here.
        // StartInteraction relies on them.
        cameraController = RunTimeData.instance.cameraAnimManager;
        dropZoneAnim = dropZone.GetComponent<Animator>();
        userBowlingConfig = new UserBowlingConfig();
        userBowlingDeviation = new UserBowlingDeviation();
    }

    public void StartInteraction(BowlingInteractionListener controller, Minigame.Bowler bowler)
    {
        this.controller = controller;
        this.bowler = bowler;
        interactionActive = true;
        positionSet = false;
        // currentSwing is not reset here, so the arrow continues from where the previous ball left
        // it.
        increasing = true;

        // Swing limits come from the bowler's rating and bound the arrow oscillation.
        ballRating = userBowlingConfig.GetBallRating(bowler);
        
        interactionResult = new Minigame.BallData();
    }

    // Update is called once per frame
    void Update()
    {
        LegacyBowlingUpdate();
    }

    private void LegacyBowlingUpdate(){
        if (interactionActive)
        {
            // Step one. Until a release fixes the drop zone, each frame may place or move it.
            if(!positionSet)
            {
                //calculating drop zone position
                if(Input.GetMouseButtonDown(0))
                {
                    Ray ray = cameraController.GetPitchCamera().ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;

                    // Only hits within 100 units on the collider named pitchGlow count. Any other
                    // hit returns from the whole update for this frame, which skips the release
                    // check below.
                    if (Physics.Raycast(ray, out hit, 100))
                    {
                        if(hit.collider.name != "pitchGlow") return;

                        dropZone.gameObject.SetActive(true);
                        dropZone.transform.localScale = new Vector3(1, 1, 1);
                        dropZoneAnim.SetTrigger("rotate");
                        ripple.Play();
                        Vector3 pos = hit.point;
                        pos.y = dropZone.transform.position.y;
                        //was initially kept to factor in for our user inaccuracy
                        pos.x += 2;
                        dropZone.transform.position = pos;
                    
                        dropZonePosition = dropZone.anchoredPosition;

                        pitchAngleArrow.gameObject.SetActive(false);
                    }
                }
                
                if(Input.GetMouseButton(0))
                {
                    Ray ray = cameraController.GetPitchCamera().ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;

                    if (Physics.Raycast(ray, out hit, 100))
                    {
                        if(hit.collider.name != "pitchGlow") return;

                        Vector3 pos = hit.point;
                        pos.y = dropZone.transform.position.y;
                        pos.x += 2;
                        dropZone.transform.position = pos;
                    
                        dropZonePosition = dropZone.anchoredPosition;
                    }
                    
                }

                //Set ball Drop Position
                if(dropZone.gameObject.activeInHierarchy && Input.GetMouseButtonUp(0))
                {
                    // A release counts only after a valid press has shown the drop zone, so a
                    // release off the pitch does not advance the step.
                    positionSet = true;
                    dropZoneAnim.SetTrigger(animReset);
                    pitchAngleArrow.gameObject.SetActive(true);
                    ballCollisionPlane.gameObject.SetActive(false);
                }
            }
            else
            {
                // Step two. The arrow moves every frame until the next press locks currentSwing.
                AutoRotateAngleArrow();

                if(Input.GetMouseButtonDown(0))
                {
                    interactionActive = false;
                    dropZoneAnim.SetTrigger("interactionDone");

                    bowlingQualityMeter.gameObject.SetActive(true);
                    bowlingQualityMeter.Initialize(controller.GetBowlingQualityMeterConfig());
                    bowlingQualityMeter.StartMeter();
                    // The press locks the swing, starts the quality meter and tells the controller
                    // to start bowling, in that order.
                    NotifyInvokerToStartBowling();
                }
            }
        }
        else
        {
            // After the interaction the meter stays up, and a press there lets it decide the
            // outcome. PACER bowlers are flagged to the meter.
            if(bowlingQualityMeter.gameObject.activeInHierarchy)
            {
                if(Input.GetMouseButtonDown(0))
                {
                    bowlingQualityMeter.DecideInteractionOutcome(bowler.bowlerType == Minigame.BowlerType.PACER);
                }
            }
        }
    }

    private void AutoRotateAngleArrow()
    {
        if(increasing)
        {
            // The swing moves 0.05 per Update call and is clamped at each limit before reversing.
            // With maxSwing 1 it climbs to 1.0 and then starts falling.
            currentSwing += 0.05f;
            if(currentSwing >= ballRating.maxSwing)
            {
                currentSwing = ballRating.maxSwing;
                increasing = false;
            }
        }
        else
        {
            currentSwing -= 0.05f;
            if(currentSwing <= ballRating.minSwing)
            {
                currentSwing = ballRating.minSwing;
                increasing = true;
            }
        }

        pitchAngleArrow.localRotation = Quaternion.Euler(0, 0, currentSwing * multiplier);
    }

    public void NotifyInvokerToStartBowling()
    {
        controller.NotifiedToStartBowling();
    }

    public Minigame.BallData GetInteractionResult()
    {
        // Speed comes from the bowler and the meter's speed percentile, so the meter must have
        // produced its data before this call.
        interactionResult.ballSpeed = userBowlingConfig.GetBallSpeed(bowler, bowlingQualityMeter.GetBallQualityData().speedPercentile);
        interactionResult.ballSwing = currentSwing;
        interactionResult.dropPoint = GetUserDropPoint();

        return interactionResult;
    }

    public void FinalizeInteraction()
    {
        bowlingQualityMeter.DecideInteractionOutcome(bowler.bowlerType == Minigame.BowlerType.PACER);
    }

    public Vector2 GetUserDropPoint()
    {
        // A perfect ball lands exactly on the chosen point. Any other ball gets the bowler's
        // deviation added. The ripple is stopped on both paths.
        if(bowlingQualityMeter.GetBallQualityData().isPerfect)
        {
            ripple.Stop();
            return dropZonePosition;
        }

        Vector2 deviation = userBowlingDeviation.GetDeviation(bowler);
        ripple.Stop();
        return dropZonePosition + deviation;
    }

    /// <summary>
    /// Delegates the no-ball call to the quality meter's result for this ball.
    /// </summary>
    public bool isNoBall(){
        return bowlingQualityMeter.GetBallQualityData().isNoBall;
    }

}
