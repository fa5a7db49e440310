/*
 * Lets the user bowl a ball with one gesture. A press on the pitch places the drop zone and
 * records the touch point. While the press is held, horizontal drag sets the swing and turns an
 * arrow. Release ends the interaction, starts the quality meter and notifies the controller. As in
 * the other interaction, a later tap decides the meter outcome, and GetInteractionResult adds a
 * deviation to the drop point unless the ball is perfect.
 */
using UnityEngine;
using UnityEngine.UI;

public class BowlingInteraction2 : MonoBehaviour , IBowlingInteraction
{

    public RectTransform dropZone;
    public RectTransform pitchAngleArrow;
    public BowlingQualityMeter bowlingQualityMeter;
    private Minigame.BallData interactionResult;
    private BowlingInteractionListener controller;
    private Minigame.Bowler bowler;
    private bool interactionActive;
    private CameraAnimationManager cameraController;
    private Vector2 dropZonePosition;
    private Animator dropZoneAnim;
    /// <summary>
    /// Swing for this ball. The arrow's z rotation is this value times the multiplier.
    /// </summary>
    private float currentSwing;
    private const float multiplier = 10.0f;
    private UserBowlingDeviation userBowlingDeviation;
    private UserBowlingConfig userBowlingConfig;
    private UserBallRating ballRating;
    public GameObject ballCollisionPlane;

    //variables for the swipe detection
    private Vector3 tapStartPoint;

    // Start is called before the first frame update
    void Start()
    {
        cameraController = RunTimeData.instance.cameraAnimManager;
        dropZoneAnim = dropZone.GetComponent<Animator>();
        userBowlingConfig = new UserBowlingConfig();
        userBowlingDeviation = new UserBowlingDeviation();
    }


    void Update()
    {
        BowlingMinigameUpdate2();
    }
    
    private void BowlingMinigameUpdate2(){
        
        if (interactionActive)
        {
                // A press on the pitchGlow collider, within 100 units, places the zone at the
                // touched point with no offset and shows the arrow. Other hits return from the
                // frame.
                if(Input.GetMouseButtonDown(0))
                {
                    Ray ray = cameraController.GetPitchCamera().ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;

                    if (Physics.Raycast(ray, out hit, 100))
                    {
                        if(hit.collider.name != "pitchGlow") return;

                        dropZone.gameObject.SetActive(true);
                        dropZone.transform.localScale = new Vector3(1, 1, 1);
                        Vector3 pos = hit.point;
                        pos.y = dropZone.transform.position.y;
                        dropZone.transform.position = pos;
                    
                        dropZonePosition = dropZone.anchoredPosition;
                        tapStartPoint = Input.mousePosition;
                        pitchAngleArrow.gameObject.SetActive(true);
                        ballCollisionPlane.gameObject.SetActive(false);
                    }
                }
                if(Input.GetMouseButton(0))
                {
                    // The drag is measured in x and clamped to the range -100 to 100 pixels before
                    // it is used.
                    float yDistanceMoved = (Input.mousePosition.x - tapStartPoint.x);
                    yDistanceMoved = Mathf.Min(100, yDistanceMoved);
                    yDistanceMoved = Mathf.Max(-100, yDistanceMoved);

                    // Dragging left scales maxSwing and dragging right scales minSwing, each by
                    // the drag divided by 100. For example, -50 px with maxSwing 2 gives a swing
                    // of 1.0, shown as 10 degrees.
                    if(yDistanceMoved < 0)
                    {
                        currentSwing = ballRating.maxSwing * Mathf.Abs(yDistanceMoved) * 0.01f;
                    }
                    else
                    {
                        currentSwing = ballRating.minSwing * yDistanceMoved * 0.01f;
                    }

                    pitchAngleArrow.localRotation = Quaternion.Euler(0, 0, currentSwing * multiplier);
                }

                //Set ball Drop Position
                if(dropZone.gameObject.activeInHierarchy && Input.GetMouseButtonUp(0))
                {
                    // Release ends the interaction only if the press placed a drop zone. The arrow
                    // is hidden and the meter is started, then the controller is told to bowl.
                    interactionActive = false;
                    dropZoneAnim.SetTrigger("interactionDone");
                    bowlingQualityMeter.gameObject.SetActive(true);
                    pitchAngleArrow.gameObject.SetActive(false);
                    bowlingQualityMeter.Initialize(controller.GetBowlingQualityMeterConfig());
                    bowlingQualityMeter.StartMeter();
                    NotifyInvokerToStartBowling();
                }
        }
        else
        {
            // A press while the meter is showing lets it decide the outcome, with PACER bowlers
            // flagged.
            if(bowlingQualityMeter.gameObject.activeInHierarchy)
            {
                if(Input.GetMouseButtonDown(0))
                {
                    bowlingQualityMeter.DecideInteractionOutcome(bowler.bowlerType == Minigame.BowlerType.PACER);
                }
            }
        }
    }

    public void StartInteraction(BowlingInteractionListener controller, Minigame.Bowler bowler)
    {
        this.controller = controller;
        this.bowler = bowler;
        interactionActive = true;
        // The swing limits for this bowler are read here, so a drag before StartInteraction has
        // none to scale.
        ballRating = userBowlingConfig.GetBallRating(bowler);
        
        interactionResult = new Minigame.BallData();
    }

    public void NotifyInvokerToStartBowling()
    {
        controller.NotifiedToStartBowling();
    }
    
    public void FinalizeInteraction()
    {
        bowlingQualityMeter.DecideInteractionOutcome(bowler.bowlerType == Minigame.BowlerType.PACER);
    }

    public Minigame.BallData GetInteractionResult()
    {
        interactionResult.ballSpeed = userBowlingConfig.GetBallSpeed(bowler, bowlingQualityMeter.GetBallQualityData().speedPercentile);
        interactionResult.ballSwing = currentSwing;
        interactionResult.dropPoint = GetUserDropPoint();

        return interactionResult;
    }

    /// <summary>
    /// A perfect ball keeps the chosen point; otherwise the bowler's deviation is added in anchored
    /// UI space.
    /// </summary>
    public Vector2 GetUserDropPoint()
    {
        if(bowlingQualityMeter.GetBallQualityData().isPerfect)
        {
            return dropZonePosition;
        }

        Vector2 deviation = userBowlingDeviation.GetDeviation(bowler);
        return dropZonePosition + deviation;
    }

    public bool isNoBall(){
        return bowlingQualityMeter.GetBallQualityData().isNoBall;
    }


}
