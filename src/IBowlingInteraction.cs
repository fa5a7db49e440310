/*
 * Pairs a bowling interaction with its listener. StartInteraction hands over the listener and the
 * bowler, the listener supplies a position and meter config, and results come back as BallData
 * plus a separate isNoBall flag.
 */
using Minigame;
using UnityEngine;
using UnityEngine.UI;

public interface IBowlingInteraction 
{
    void StartInteraction(BowlingInteractionListener controller, Minigame.Bowler bowler);
    void NotifyInvokerToStartBowling();
    void FinalizeInteraction();
    bool isNoBall();
    BallData GetInteractionResult();
}
public interface BowlingInteractionListener
{
    void NotifiedToStartBowling();
    Vector3 GetGultiPos();
    MeterConfig GetBowlingQualityMeterConfig();
}
