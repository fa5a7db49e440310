/*
 * Season goals that ask for a number of players on the game player's team to gain a set amount of
 * batting or bowling rating. Each constructor snapshots the current rating of every player on that
 * team into initialRatings, so GameController's data must be loaded when the goal is built. Each
 * CheckCompletion call compares live ratings to that snapshot and counts the players who gained at
 * least increasePoint. It then writes an "n/m" progress string and sets complete once the count
 * reaches numberOfPlayers. A player who joins the team later gets a snapshot at the first check
 * after joining, so their gain starts from zero.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CoreData;

/// <summary>
/// Batting variant: both the snapshot and the live value come from getBattingRating.
/// </summary>
[Serializable]
public class BattingTrainingByX : SeasonGoals
{
    /// <summary>
    /// Minimum rating gain one player must reach to count; a gain of exactly this much counts.
    /// </summary>
    [SerializeField]
    int increasePoint;
    [SerializeField]
    int numberOfPlayers;
    /// <summary>
    /// Per-player starting ratings, serialized with the goal so the baseline survives saving. It
    /// must hold each player id once, because GetCompletedPlayerCount loads it with Dictionary.Add,
    /// which throws on a repeated key.
    /// </summary>
    [SerializeField]
    List<PlayerRatings> initialRatings;
    /// <summary>
    /// Result of the latest check; it is recomputed from scratch on each check rather than
    /// accumulated.
    /// </summary>
    [SerializeField]
    int completedPlayerCount=0;

    public BattingTrainingByX(int increasePoint, int numberOfPlayers)
    {
        this.increasePoint = increasePoint;
        this.numberOfPlayers = numberOfPlayers;
        description = "Increase batting ability of " + numberOfPlayers+" players by "+increasePoint+" points";
        this.PopulateBattingRating();
    }

    /// <summary>
    /// Recounts from live ratings on every call. complete is only ever set to true here, so a goal
    /// that was met stays met even if ratings later drop. progress is overwritten each time: one
    /// qualifying player out of a target of two gives "1/2".
    /// </summary>
    public override void CheckCompletion()
    {
        IPlayerManager playerManager = GameController.Controller().DataManager.PlayerManager;
        ITeamManager teamManager = GameController.Controller().DataManager.TeamManager;
        ITeam playerTeam = teamManager.getTeam(GameController.Controller().DataManager.GamePlayer.TeamId);
        completedPlayerCount = GetCompletedPlayerCount();
        if (completedPlayerCount >= numberOfPlayers)
        {
            this.complete = true;
        }

        progress=completedPlayerCount + "/" + numberOfPlayers;
        Debug.Log(GetProgressDetails());
    }

    /// <summary>
    /// The reward grows with both targets: 2 players by 6 points gives (2 + 6) * 100 = 800.
    /// </summary>
    public override int GetRewardAmount()
    {
        return (this.numberOfPlayers + increasePoint)*100;
    }

    /// <summary>
    /// Builds the baseline from scratch, replacing any earlier list, with one entry per id in the
    /// team's AllPlayers.
    /// </summary>
    void PopulateBattingRating()
    {
        initialRatings = new List<PlayerRatings>();
        IPlayerManager playerManager = GameController.Controller().DataManager.PlayerManager;
        ITeamManager teamManager = GameController.Controller().DataManager.TeamManager;
        ITeam playerTeam = teamManager.getTeam(GameController.Controller().DataManager.GamePlayer.TeamId);
        for (int i = 0; i < playerTeam.AllPlayers.Count; i++)
        {
            IPlayer player = playerManager.getPlayer(playerTeam.AllPlayers[i]);
            PlayerRatings ratings = new PlayerRatings();
            ratings.playerId = player.PlayerId;
            ratings.initialRating = player.PlayerSkill.getBattingRating();
            initialRatings.Add(ratings);
        }
    }

    /// <summary>
    /// Rebuilds an id-to-baseline lookup on each call, then walks the team's current players.
    /// Players who have left the team are not counted, even if their entry remains in
    /// initialRatings.
    /// </summary>
    int GetCompletedPlayerCount()
    {
        int count = 0;
        Dictionary<int, int> dictionary = new Dictionary<int, int>();
        for (int i = 0; i < initialRatings.Count; i++)
        {
            dictionary.Add(initialRatings[i].playerId, initialRatings[i].initialRating);
        }

        for (int i = 0; i < GameController.Controller().DataManager.TeamManager.getTeam(GameController.Controller().DataManager.GamePlayer.TeamId).AllPlayers.Count; i++)
        {
            IPlayer player = GameController.Controller().DataManager.PlayerManager.getPlayer(GameController.Controller().DataManager.TeamManager.getTeam(GameController.Controller().DataManager.GamePlayer.TeamId).AllPlayers[i]);
            // A player missing from the baseline is recorded at their current rating, in both the
            // serialized list and the lookup, so from now on they count only after gaining
            // increasePoint.
            if(!dictionary.ContainsKey(player.PlayerId))
            {
                PlayerRatings ratings = new PlayerRatings();
                ratings.playerId = player.PlayerId;
                ratings.initialRating = player.PlayerSkill.getBattingRating();
                initialRatings.Add(ratings);
                dictionary.Add(player.PlayerId, player.PlayerSkill.getBattingRating());
            }

            // Example: a baseline of 40, a current rating of 46 and an increasePoint of 6 give a
            // difference of 6, which counts. A drop gives a negative difference, which never
            // counts.
            int difference = player.PlayerSkill.getBattingRating() - dictionary[player.PlayerId];
            if(difference>=increasePoint)
            {
                count++;
            }
        }
        return count;
    }
}

/// <summary>
/// Bowling counterpart of BattingTrainingByX, with the same flow but reading getBowlingRating.
/// </summary>
[Serializable]
public class BowlingTrainingByX : SeasonGoals
{
    [SerializeField]
    int increasePoint;
    [SerializeField]
    int numberOfPlayers;
    [SerializeField]
    List<PlayerRatings> initialRatings;
    /// <summary>
    /// This field is not marked SerializeField, so Unity does not save it; it is refilled on each
    /// CheckCompletion.
    /// </summary>
    int completedPlayerCount = 0;

    public BowlingTrainingByX(int increasePoint, int numberOfPlayers)
    {
        this.increasePoint = increasePoint;
        this.numberOfPlayers = numberOfPlayers;
        description = "Increase bowling ability of " + numberOfPlayers + " players by " + increasePoint + " points";
        this.PopulateBowlingRating();
    }

    public override void CheckCompletion()
    {
        IPlayerManager playerManager = GameController.Controller().DataManager.PlayerManager;
        ITeamManager teamManager = GameController.Controller().DataManager.TeamManager;
        ITeam playerTeam = teamManager.getTeam(GameController.Controller().DataManager.GamePlayer.TeamId);
        // The player manager and team are fetched once here and passed in, so the counting loop
        // reuses them for every player.
        completedPlayerCount = GetCompletedPlayerCount(playerManager, playerTeam);
        if (completedPlayerCount >= numberOfPlayers)
        {
            this.complete = true;
        }

        progress = completedPlayerCount+"/"+ numberOfPlayers;
        Debug.Log(GetProgressDetails());
    }

    public override int GetRewardAmount()
    {
        return (this.numberOfPlayers + increasePoint) * 100;
    }

    void PopulateBowlingRating()
    {
        initialRatings = new List<PlayerRatings>();
        IPlayerManager playerManager = GameController.Controller().DataManager.PlayerManager;
        ITeamManager teamManager = GameController.Controller().DataManager.TeamManager;
        ITeam playerTeam = teamManager.getTeam(GameController.Controller().DataManager.GamePlayer.TeamId);
        for (int i = 0; i < playerTeam.AllPlayers.Count; i++)
        {
            IPlayer player = playerManager.getPlayer(playerTeam.AllPlayers[i]);
            PlayerRatings ratings = new PlayerRatings();
            ratings.playerId = player.PlayerId;
            ratings.initialRating = player.PlayerSkill.getBowlingRating();
            initialRatings.Add(ratings);
        }
    }

    int GetCompletedPlayerCount(IPlayerManager playerManager, ITeam playerTeam)
    {
        int count = 0;
        Dictionary<int, int> dictionary = new Dictionary<int, int>();
        for(int i=0;i<initialRatings.Count;i++)
        {
            dictionary.Add(initialRatings[i].playerId, initialRatings[i].initialRating);
        }

        for(int i=0;i<playerTeam.AllPlayers.Count;i++)
        {
            IPlayer player = playerManager.getPlayer(playerTeam.AllPlayers[i]);
            if(!dictionary.ContainsKey(player.PlayerId))
            {
                PlayerRatings ratings = new PlayerRatings();
                ratings.playerId = player.PlayerId;
                ratings.initialRating = player.PlayerSkill.getBowlingRating();
                initialRatings.Add(ratings);
                dictionary.Add(player.PlayerId, player.PlayerSkill.getBowlingRating());
            }

            int difference = player.PlayerSkill.getBowlingRating() - dictionary[player.PlayerId];
            // Logs each player's current rating, baseline and gain on every check.
            Debug.Log("Id : " + player.PlayerId+", rating : "+player.PlayerSkill.getBowlingRating()+
                ", initial rating : "+ dictionary[player.PlayerId]+", diff : "+ difference);
            if (difference >= increasePoint)
            {
                count++;
            }
        }
        return count;
    }
}
