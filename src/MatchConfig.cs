/*
 * Per-match settings carried through the match flow: batting order, ids of players picked to play,
 * scorecards for each innings, the match reference, modifiers and rewards. Private fields are
 * marked SerializeField so Unity serializes them, with properties and methods as accessors.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MatchConfig
{
	[SerializeField]
	private bool willBatFirst;

	[SerializeField]
	private List<int> playerToPlay;

	public ScoreCard.BattingScoreCard innings1Bat;

	public ScoreCard.BattingScoreCard innings2Bat;

	public ScoreCard.BowlingScoreCard innings1Bowl;

	public ScoreCard.BowlingScoreCard innings2Bowl;

	public CoreData.IMatch match;

	[SerializeField]
	private int boughtPlayer;

	[SerializeField]
	private bool freePrRide;

	public bool isLeagueEndShowed;

	public bool isTournamenEndShowed;

	public int strikeRateModifier;

	public int averageModifier;

	public int earningModifier;

	public int opponentSRModifier;

	public MatchReward matchReward;

	public Card[] selectedCards;

	public int BoughtPlayer
	{
		get
		{
			return boughtPlayer;
		}
		set
		{
			boughtPlayer = value;
		}
	}

	/// <summary>
	/// Starts batting first, with no players picked and three empty card slots.
	/// </summary>
	public MatchConfig()
	{
		willBatFirst = true;
		playerToPlay = new List<int>();
		freePrRide = false;
		isLeagueEndShowed = false;
		isTournamenEndShowed = false;
		selectedCards = new Card[3];
		for (int i = 0; i < 3; i++)
		{
			selectedCards[i] = null;
		}
	}

	/// <summary>
	/// Clears the batting choice, picked players, scorecards and match. Bought player, the free
	/// ride flag, modifiers, reward and cards stay as they are.
	/// </summary>
	public void Reset()
	{
		Init();
		innings1Bat = null;
		innings2Bat = null;
		innings1Bowl = null;
		innings2Bowl = null;
		match = null;
	}

	private void Init()
	{
		willBatFirst = true;
		playerToPlay.Clear();
	}

	public void MatchEnded()
	{
		// Zeroes all four modifiers through chained assignment.
		strikeRateModifier = (averageModifier = (opponentSRModifier = (earningModifier = 0)));
	}

	public bool FreePrRide
	{
		get
		{
			return freePrRide;
		}
		set
		{
			freePrRide = value;
		}
	}

	public bool WillBatFirst
	{
		get
		{
			return willBatFirst;
		}
		set
		{
			willBatFirst = value;
		}
	}

	public void SetPlayerToPlay(int playerId)
	{
		playerToPlay.Add(playerId);
	}

	/// <summary>
	/// Returns the live list, so a caller's changes alter this config.
	/// </summary>
	public List<int> getPlayersPlayed()
	{
		return playerToPlay;
	}

	/// <summary>
	/// Linear scan. SetPlayerToPlay accepts duplicates, so an id may appear more than once.
	/// </summary>
	public bool IsPlayerToPlayWith(int playerId)
	{
		for (int i = 0; i < playerToPlay.Count; i++)
		{
			if (playerToPlay[i] == playerId)
			{
				return true;
			}
		}
		return false;
	}
}
