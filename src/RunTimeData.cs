using System.Collections.Generic;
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
    /// <summary>
    /// Name of the bowler of the current ball; a field plan is kept per bowler.
    /// </summary>
    public string currentBowler;

    private Dictionary<string, BowlerFielding> bowlerFieldings = new Dictionary<string, BowlerFielding>();

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The field the current bowler set, or null when he set none.
    /// </summary>
    public BowlerFielding GetBowlerFielding()
    {
        BowlerFielding fielding;
        if (currentBowler != null && bowlerFieldings.TryGetValue(currentBowler, out fielding))
        {
            return fielding;
        }
        return null;
    }

    public void AddBowlerFielding(BowlerFielding fielding)
    {
        bowlerFieldings[currentBowler ?? string.Empty] = fielding;
    }
}
