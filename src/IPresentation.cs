/*
 * Display calls for each ball outcome, from no run up to six, plus out and celebration shots
 * taking the players, and Reset.
 */
using Minigame;
using UnityEngine;
using UnityEngine.UI;

public interface IPresentation
{
    void ShowFour();
    void ShowSix();
    void ShowOut(Batsman batsman, Minigame.Bowler bowler);
    void ShowCelebration(Batsman batsman);
    void Reset();
    void ShowNoRun();
    void ShowOne();
    void ShowTwo();
    void ShowThree();
}
