/*
 * Declares the contract for a batting minigame run in phases. StartMinigame receives a MatchSim
 * and a MinigameInput, and each later phase reports back through its own completion method.
 * NotifyInvoker takes the same BallResult type that MatchSim.BattingMinigameCompleted accepts.
 */
using Minigame;
using UnityEngine;
using UnityEngine.UI;

public interface BattingMinigame
{ 
    void StartMinigame(MatchSim simulator, MinigameInput p1Input);
    // Ball Decision phase
    void BallDecisionDone(BallDecisionPhaseOutput ballDecision);
    // interaction phase
    void ShotDecisionDone(ShotDecisionPhaseOutput shotDecision);
    void PhaseThreeCompleted(PhaseThreeOutput phaseThreeOutput);
    void PhaseThreeCompletedAppealing(PhaseThreeAppealing appealOutput);
    void SendBatsmanToPavilion(PhaseThreeOutput output);
    void NotifyInvoker(BallResult ballResult);
    int GetCombos();
    int GetNumberOfDots();
    int GetNumberOfWicketTaken();
    bool IsBattingMinigame();
    void SetFieldingTeamRating(float teamRating);
    void SuperBallPhase(bool isOTW);
    void SuperBallDone(PhaseThreeOutput output);
    bool IsStayingInMinigame();
}
