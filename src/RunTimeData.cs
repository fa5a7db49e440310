using UnityEngine;

/// <summary>
/// The minigame scene's actors, held in one place for the phases, the fielders and the cameras to
/// find: striker, non-striker, ball, bowler, keeper, fielders, both sets of stumps, the umpire, the
/// timing zones and the camera animations, and the field plans bowlers chose.
/// </summary>
public class RunTimeData : MonoBehaviour
{
    public static RunTimeData instance;

    public Striker Batsman;
    public NewBatsman NonStriker;
    public Ball Ball;
    public Bowler Bowler;
    public WicketKeeper WicketKeeper;
    public FielderManager FielderManager;
    public StampController StampController;
    public StampController BowlerStampController;
    public Animator Umpire;
    public ZoneController ZoneController;
    public CameraAnimationManager cameraAnimManager;
    public string currentBowler;

    public BowlerFielding GetBowlerFielding() { throw new System.NotImplementedException(); }
    public void AddBowlerFielding(BowlerFielding fielding) { throw new System.NotImplementedException(); }
}
