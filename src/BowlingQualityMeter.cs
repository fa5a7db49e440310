/*
 * Runs a timing meter for a delivery: an animated indicator slides across a bar of zones, and
 * where the player stops it decides ball speed, a perfect ball or a no ball. Initialize sizes the
 * zones from a MeterConfig and must run before the first Update, which reads config to set the
 * indicator's speed per zone. StartMeter arms a delivery, and DecideInteractionOutcome freezes the
 * indicator once and fills the QualityMeterOutput that GetBallQualityData returns. Zones are
 * compared by world x, with markers further along meaning faster balls.
 */
using UnityEngine;
using UnityEngine.UI;

public class BowlingQualityMeter : MonoBehaviour
{
	public RectTransform fills;
    public Animator indicatorAnim;
    public Text qualityText;

    private Animator completeEffect;
    private bool interactionDone;

    public Image zoneNoBall;
    public Image zoneGood;
    public Image zoneBad;

    private Image indicatorImage;

    private LayoutElement layoutNoBall;
    private LayoutElement layoutFastBall;

    private LayoutElement layoutMediumBall;
    private LayoutElement layoutSlowBall;

    private LayoutElement perfectSlow;
    private LayoutElement perfectMedium;
    private LayoutElement perfectFast;

    private float startX;
    
    private RectTransform markerNoBall;

    private RectTransform markerPerfectFastBall;
    private RectTransform markerFastBall;

    private RectTransform markerPerfectMediumBall;
    private RectTransform markerMediumBall;
    
    private RectTransform markerPerfectSlowBall;

    private const float NO_BALL_ZONE = 0.2f;

    private const float FAST_BALL_ZONE = 0.2f;
    private const float MEDIUM_BALL_ZONE = 0.3f;
    private const float SLOW_BALL_ZONE = 0.3f;

    private MeterConfig config;

    private QualityMeterOutput meterOutput;

    void Awake ()
	{
        //Get components and cache retrospective Transforms;
        completeEffect = gameObject.GetComponent<Animator> ();
        indicatorImage = indicatorAnim.GetComponent<Image> ();

        // The child order under fills is fixed. Even indices 0 to 12 hold LayoutElements (slow,
        // perfect slow, medium, perfect medium, fast, perfect fast, no ball), and odd indices 1 to
        // 11 hold the markers between them. Reordering the children breaks both sizing and
        // classification.
        layoutSlowBall = fills.GetChild (0).GetComponent<LayoutElement> ();
        perfectSlow = fills.GetChild (2).GetComponent<LayoutElement> ();

        layoutMediumBall = fills.GetChild (4).GetComponent<LayoutElement> ();
        perfectMedium = fills.GetChild (6).GetComponent<LayoutElement> ();

        layoutFastBall = fills.GetChild (8).GetComponent<LayoutElement> ();
        perfectFast = fills.GetChild (10).GetComponent<LayoutElement> ();

        layoutNoBall = fills.GetChild (12).GetComponent<LayoutElement> ();

        markerPerfectSlowBall = fills.GetChild (1).GetComponent<RectTransform> ();
        markerMediumBall = fills.GetChild (3).GetComponent<RectTransform> ();
        markerPerfectMediumBall = fills.GetChild (5).GetComponent<RectTransform> ();
        markerFastBall = fills.GetChild (7).GetComponent<RectTransform> ();
        markerPerfectFastBall = fills.GetChild (9).GetComponent<RectTransform> ();
        markerNoBall = fills.GetChild (11).GetComponent<RectTransform> ();

        // The indicator's resting x becomes the zero point for speedPercentile.
        startX = indicatorImage.rectTransform.position.x;

        meterOutput = new QualityMeterOutput ();
    }

    void Update ()
    {
        if (!interactionDone) {
            // At or past the no-ball marker, the indicator runs at normal animation speed. Before
            // that, its speed follows the zone it is in, taken from config.
            if (indicatorImage.rectTransform.position.x >= markerNoBall.position.x) {
                indicatorAnim.speed = 1f;
            }
            else {
                if (indicatorImage.rectTransform.position.x > markerFastBall.position.x) {
                    indicatorAnim.speed = config.meterSpeeds.fastZoneSpeed;
                }
                else if (indicatorImage.rectTransform.position.x > markerMediumBall.position.x) {
                    indicatorAnim.speed = config.meterSpeeds.mediumZoneSpeed;
                }
                else {
                    indicatorAnim.speed = config.meterSpeeds.slowZoneSpeed;
                }
            }
        }
    }

    public void Initialize (MeterConfig config)
    {
        this.config = config;

        var meterWidth = fills.rect.width;

        //Set the size of the No ball Zone;
        layoutNoBall.preferredWidth = meterWidth * NO_BALL_ZONE;

        //Set size of the Zones for Fast Ball;
        perfectFast.preferredWidth = meterWidth * NO_BALL_ZONE * config.greenZones.fastPercentile;
        layoutFastBall.preferredWidth = meterWidth * NO_BALL_ZONE * (1f - config.greenZones.fastPercentile);

        //Set size of the Zone for Medium Ball;
        perfectMedium.preferredWidth = meterWidth * MEDIUM_BALL_ZONE * config.greenZones.mediumPercentile;
        layoutMediumBall.preferredWidth = meterWidth * MEDIUM_BALL_ZONE * (1f - config.greenZones.mediumPercentile);

        //Set size of the Zones for Slow Ball;
        perfectSlow.preferredWidth = meterWidth * SLOW_BALL_ZONE * config.greenZones.slowPercentile;
        layoutSlowBall.preferredWidth = meterWidth * SLOW_BALL_ZONE * (1f - config.greenZones.slowPercentile);
    }

    public void StartMeter ()
    {
        interactionDone = false;
        qualityText.text = string.Empty;
    }

    public void StopMeter ()
    {
        indicatorAnim.speed = 0f;
    }

    public void HideAnimate ()
    {
        completeEffect.SetTrigger ("hide");
    }

    public void DecideInteractionOutcome (bool pacer = true) {
        // Only the first call after StartMeter counts; later calls change nothing until StartMeter
        // clears interactionDone.
        if (!interactionDone) {

            StopMeter ();

            interactionDone = true;
            completeEffect.SetTrigger ("interactionDone");

            float indicatorPosX = indicatorImage.rectTransform.position.x;

            // This is the distance travelled as a fraction of the run up to the no-ball marker.
            // With startX 100, the marker at 500 and the indicator at 400, the result is 0.75;
            // stopping past the marker gives more than 1.
            meterOutput.speedPercentile = (indicatorImage.rectTransform.position.x - startX) / (markerNoBall.position.x - startX);
            meterOutput.isNoBall = false;
            meterOutput.isPerfect = false;

            // The checks run from the no-ball marker back toward the start, so the first marker
            // the indicator has reached decides the result. Sitting exactly on the no-ball marker
            // still counts as a perfect fast ball.
            if (indicatorPosX > markerNoBall.position.x) {
                if (pacer)
                    qualityText.text = "No Ball";
                else
                    qualityText.text = "No Ball";

                meterOutput.isNoBall = true;
            }
            else if (indicatorPosX >= markerPerfectFastBall.position.x) {
                if (pacer)
                    qualityText.text = "Perfect Fast Ball";
                else
                    qualityText.text = "Perfect Fast spin";

                meterOutput.isPerfect = true;
            }
            else if (indicatorPosX >= markerFastBall.position.x) {
                if (pacer)
                    qualityText.text = "Fast Ball";
                else
                    qualityText.text = "Fast Spin";
            }
            else if (indicatorPosX >= markerPerfectMediumBall.position.x) {
                if (pacer)
                    qualityText.text = "Perfect Medium";
                else
                    qualityText.text = "Perfect Medium spin";

                meterOutput.isPerfect = true;
            }
            else if (indicatorPosX >= markerMediumBall.position.x) {
                if (pacer)
                    qualityText.text = "Medium Ball";
                else
                    qualityText.text = "Medium spin";
            }
            else if (indicatorPosX >= markerPerfectSlowBall.position.x) {
                if (pacer)
                    qualityText.text = "Perfect Slow";
                else
                    qualityText.text = "Perfect Slow spin";

                meterOutput.isPerfect = true;
            }
            else {
                // Anything before the perfect slow marker lands here, with no perfect flag and the
                // same text for both kinds of bowler.
                qualityText.text = "Slow Ball";
            }
        }
    }

    public QualityMeterOutput GetBallQualityData () {
        return meterOutput;
    }

    public bool IsInteractionDone () {
        return interactionDone;
    }
}
