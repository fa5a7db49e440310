using System.Collections;
using UnityEngine;

/// <summary>
/// The super ball: when the bowler's meter is full the gamer bowls a special delivery, a toe
/// crusher from a pacer or a sudden death from a spinner, pitched on the middle stump. The
/// batsman does not get a shot at it; it ends bowled when it breaks the stumps, else as a dot ball.
/// </summary>
public class SuperBallPhase : MonoBehaviour
{
    private BattingMinigame invoker;
    private SpecialBallController specialBallController = new SpecialBallController();

    void Awake()
    {
        invoker = transform.parent.GetComponent<BattingMinigame>();
        gameObject.SetActive(false);
    }

    public void SuperBall(SuperBallInput input)
    {
        StartCoroutine(SuperBallRoutine(input));
    }

    IEnumerator SuperBallRoutine(SuperBallInput input)
    {
        Bowler bowler = RunTimeData.instance.Bowler;
        Ball ball = RunTimeData.instance.Ball;
        StampController stamps = RunTimeData.instance.StampController;
        ZoneController zoneController = RunTimeData.instance.ZoneController;

        SpecialBallData specialBall = input.bowler.bowlerType == Minigame.BowlerType.PACER
            ? specialBallController.getRandomSpecialBallDataPacer()
            : specialBallController.getRandomSpecialBallDataSpinner();
        MinigameUIController.uiController.SureSixPlayed();
        MinigameUIController.uiController.DeactivateSureSixButton();
        RunTimeData.instance.cameraAnimManager.PlayBall();
        RunTimeData.instance.FielderManager.ReadyFielders();

        // The marker's drop point (0, 0) is the yorker length in line with the middle stump; the
        // special ball itself pitches at its own position, on the middle stump.
        bowler.SetSpeedAndSpin(new Minigame.BallData
        {
            ballSpeed = specialBall.ballSpeed,
            ballSwing = specialBall.ballSwing,
            dropPoint = Vector2.zero
        }, specialBall);
        ball.EnableSuperBallParticle();
        bowler.BowlingAnimation();
        bowler.DecideBallForce();
        RunTimeData.instance.WicketKeeper.readyForCatching();
        yield return StartCoroutine(bowler.lookForInteractionStart());

        while (!stamps.StampBroken && !(ball.Delivered && ball.transform.position.x >= zoneController.GetPitchEndX()))
        {
            yield return Waitings.END_OF_FRAME;
        }
        ball.DisableSuperBallParticle();

        PhaseThreeOutput output = new PhaseThreeOutput();
        output.wicketType = stamps.StampBroken ? WicketType.BOWLED : WicketType.NONE;
        output.runTaken = 0;
        invoker.SuperBallDone(output);
    }
}
