/*
 * Everything needed to present one delivery's outcome: wide and no-ball flags, wicket type, runs
 * scored, match balls played, striker, non-striker and bowler, plus commentary, mini-game and
 * run-rate flags.
 */
using UnityEngine;

public struct PresentationPhaseInput
{
    public bool isWideBall;
    public bool isNoBall;
    
    public bool batsmanPavilionOnly;
    public bool isNonstriker;

    public WicketType wicketType;

    public int ballScore;
    public int matchBallPlayed;

    public Minigame.Batsman batsman;
    public Minigame.Batsman nonstriker;
    public Minigame.Bowler bowler;

    public bool noCommentary;

    public bool isBattingMiniGame;
    public bool isRunRateHigh;

}
