/*
 * Defines the full team model, which stores squads as lists of player ids rather than player
 * objects. Alongside it come a team rating generator, a team registry with point sorting, and a
 * selector that picks lineups and bowling spells.
 */
using System.Collections.Generic;

namespace CoreData
{
    public interface ITeam
    {
        int TeamId { get; }
        string Name { get; set; }
        string ShortName { get; set; }
        List<int> AllPlayers { get; }
        List<int> Bowlers { get; set; }
        List<int> BestEleven { get; set; }
        List<int> Substitute { get; set; }
        List<int> BattingLineUp { get; set; }
        int NumberOfMatches { get; set; }
        int NumberOfWins { get; set; }
        int NumberOfLoss { get; set; }
        int Points { get; set; }
        int PointFromLeague { get; set; }
        int PointFromTournament { get; set; }
        int TeamStrength { get; set; }
        bool RemovePlayer(int playerId);
        void AddPlayerId(int playerId);
        string CountryName { get; set; }
        void Reset();
    }
    public interface ITeamGenerator
    {
        List<int> GenerateTeamRating(LeagueLevel leagueLevel);
    }
    public interface ITeamManager
    {
        ITeam getTeam(int teamId);
        List<ITeam> TeamList { get; }
        void SortByPoint();
        int GetTeamIdToAssign();
        void AddTeam(ITeam team);
        int GetGamePlayerTeamPostion(int teamId);
    }
    /// <summary>
    /// Init is the only member that supplies an IPlayerManager. The selection methods get just an
    /// ITeam, whose squads hold only player ids.
    /// </summary>
    public interface ITeamSelector
    {
        void Init(IPlayerManager playerManager);
        List<int> SelectBestEleven(ITeam team);
        List<int> SelectBowlers(ITeam team);
        int[,] FindBowlingSpell(ITeam team);
        List<int> SelectBattingLineup(ITeam team);
        List<int> SelectBowlingLineup(ITeam team);
    }
}
