/*
 * Snapshot of the innings, both batsmen, the bowler and a free-hit flag, handed to the HUD.
 */
using Minigame;
using UnityEngine;

public class MinigameUiInput
{
	public InningsInfo inningsInfo;
	public Batsman striker;
	public Batsman nonStriker;
	public Minigame.Bowler bowler;
	public bool isFreeHit;
}
