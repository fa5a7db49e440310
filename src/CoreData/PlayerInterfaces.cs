/*
 * Declares the player generator and the player registry. The generator turns a rating and type, or
 * a team rating with optional per-player configs, into PlayerSkillType values. The registry hands
 * out ids, stores IPlayer objects, sorts id lists by rating, and derives energy needs and sell
 * prices.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CoreData
{
    public interface IPlayerGenerator
    {
        PlayerSkillType GeneratePlayerSkillSet(int playerRating, PlayerType playerType, PlayerGrade grade = null);
        List<PlayerSkillType> GeneratePlayerSkillSets(int teamRating, List<PlayerConfig> defaultPlayerConfig = null);
    }

    public interface IPlayerManager
    {
        IPlayer getPlayer(int playerId);
        List<IPlayer> sortedTeamPlayersByOverallRating(List<int> players);
        List<IPlayer> sortedTeamPlayersByBowlingRating(List<int> players);
        List<IPlayer> sortedTeamPlayersByBattingRating(List<int> players);
        int GetRequireEnergy(List<int> bestEleven);
        int GetSellPrice(SkillSet skillSet, PlayerGrade grade);
        int GetPlayerIdToAssign();
        void AddPlayer(IPlayer player);
        void ClearPlayermanager();
        void AddPlayers(List<IPlayer> players);

        int GetPlayerIdToAssignAfterSeasonEnd();
        IPlayer GetBestBatsman();
        IPlayer GetBestBowler();
    }
}
