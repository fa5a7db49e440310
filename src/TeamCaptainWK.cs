/*
 * Tracks a preferred captain and wicket keeper per team id in a dictionary of CaptainWkConfig
 * entries. PopulateTeamsPersonnel rebuilds every entry from each team's batting line-up. The
 * Decide methods recompute one role for a team already in the dictionary, and the Set methods
 * assign a role directly, creating the entry when the team is new. Each change reads the entry,
 * edits it and stores it back under the same key, so the dictionary holds the change whether
 * CaptainWkConfig is a struct or a class.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreData;
[Serializable]
public class TeamCaptainWK
{
    [UnityEngine.SerializeField]private Dictionary<int, CaptainWkConfig> teamPersonnel;
    
    public TeamCaptainWK()
    {
        teamPersonnel = new Dictionary<int, CaptainWkConfig>();
    }
    public bool IsEmpty()
    {
        return teamPersonnel.Count == 0;
    }
    /// <summary>
    /// Clears first, then for each team picks the keeper as the last entry of the bowling-rating
    /// ordering of its BattingLineUp, and the captain as the first entry of the overall-rating
    /// ordering. Each BattingLineUp must be non-empty, and a team id repeated in TeamList makes Add
    /// throw.
    /// </summary>
    public void PopulateTeamsPersonnel(ITeamManager teamManager, IPlayerManager playerManager)
    {
        teamPersonnel.Clear();
        for (int i = 0; i < teamManager.TeamList.Count; i++)
        {
            CaptainWkConfig captainWkConfig = new CaptainWkConfig();
            captainWkConfig.teamId = teamManager.TeamList[i].TeamId;
            List<IPlayer> playerList = playerManager.sortedTeamPlayersByBowlingRating
                (teamManager.getTeam(captainWkConfig.teamId).BattingLineUp);
            captainWkConfig.prefferedWk = playerList[playerList.Count - 1].PlayerId;
            playerList = playerManager.sortedTeamPlayersByOverallRating
                (teamManager.getTeam(captainWkConfig.teamId).BattingLineUp);
            captainWkConfig.prefferedCaptain = playerList[0].PlayerId;
            teamPersonnel.Add(captainWkConfig.teamId, captainWkConfig);
        }
        Debug.LogError("captain and wicket keeper assigned successfully");
    }
    /// <summary>
    /// Needs an existing entry for the team, since the indexer throws KeyNotFoundException
    /// otherwise. It takes the player manager from GameController rather than from a parameter.
    /// </summary>
    public void DecideNewCaptain(CoreData.ITeam team)
    {
        CaptainWkConfig captainWkConfig = teamPersonnel[team.TeamId];
        IPlayerManager playerManager = GameController.Controller().DataManager.PlayerManager;
        List<IPlayer> playerList = playerManager.sortedTeamPlayersByOverallRating
                (team.BattingLineUp);
        captainWkConfig.prefferedCaptain = playerList[0].PlayerId;
        teamPersonnel[team.TeamId] = captainWkConfig;
    }
    public void DecideNewKeeper(CoreData.ITeam team)
    {
        CaptainWkConfig captainWkConfig = teamPersonnel[team.TeamId];
        IPlayerManager playerManager = GameController.Controller().DataManager.PlayerManager;
        List<IPlayer> playerList = playerManager.sortedTeamPlayersByBowlingRating
                (team.BattingLineUp);
        captainWkConfig.prefferedWk = playerList[playerList.Count - 1].PlayerId;
        teamPersonnel[team.TeamId] = captainWkConfig;
    }

    /// <summary>
    /// Unknown teams report false rather than throwing.
    /// </summary>
    public bool IsCaptain(int teamId,int playerId)
    {
        if (teamPersonnel.ContainsKey(teamId))
        {
            return teamPersonnel[teamId].prefferedCaptain == playerId;
        }
        return false;
    }
    /// <summary>
    /// A new entry gets only this role set; its keeper field keeps the CaptainWkConfig default
    /// until SetWicketKeeper or PopulateTeamsPersonnel sets it.
    /// </summary>
    public void SetCaptain(int teamId,int playerId)
    {
        if (!teamPersonnel.ContainsKey(teamId))
        {
            CaptainWkConfig captainWkConfig = new CaptainWkConfig();
            captainWkConfig.teamId = teamId;
            teamPersonnel.Add(teamId, captainWkConfig);
        }
        CaptainWkConfig captainWkConfigNew = teamPersonnel[teamId];
        captainWkConfigNew.prefferedCaptain = playerId;
        teamPersonnel[teamId] = captainWkConfigNew;
    }

    public bool IsWicketKeeper(int teamId, int playerId)
    {
        if (teamPersonnel.ContainsKey(teamId))
        {
            return teamPersonnel[teamId].prefferedWk == playerId;
        }
        return false;
    }
    public void SetWicketKeeper(int teamId, int playerId)
    {
        if (!teamPersonnel.ContainsKey(teamId))
        {
            CaptainWkConfig captainWkConfig = new CaptainWkConfig();
            captainWkConfig.teamId = teamId;
            teamPersonnel.Add(teamId, captainWkConfig);
        }
        CaptainWkConfig captainWkConfigNew = teamPersonnel[teamId];
        captainWkConfigNew.prefferedWk = playerId;
        teamPersonnel[teamId] = captainWkConfigNew;
      
    }
}
