/*
 * Gathers the core game contracts: a serializable catalogue of game events, fixture stages, a
 * keyed timer registry, country and name lookups, division management, fixture generation and
 * scheduling, and the match and player models. Teams and players pass between these contracts as
 * integer ids. The fixture generator returns a YearFixture, which is the same type the fixture
 * manager accepts through SetYearFixture.
 */
using System.Collections.Generic;


namespace CoreData
{
   
    /// <summary>
    /// Serializable, so event values can be kept in saved data such as QuestDef.eventType. Values
    /// follow declaration order, so inserting or reordering members changes the number of every
    /// later member.
    /// </summary>
    [System.Serializable]
    public enum Event
    {
        UpgradeFacility,
        UpgradeStadium,
        UpgradePr,
        UpgradeMerchandise,
        UpgradeClubHouse,
        UpgradeTraining,
        ConsumeEnergy,
        ConsumePechanium,
        ConsumeCoin,
        ConsumeResources,
        GainEnergy,
        GainPechanium,
        GainCoin,
        GainResource,
        MatchPlayed,
        PlayAsPlayer,
        Four,
        Six,
        SuperSix,
        Out,
        HalfCentury,
        Century,
        WonByBattingFirst,
        WonByBowlingFirst,
        Defeated,
        TrainPlayer,
        BuyPlayer,
        SellPlayer,
        NegotiateSelling,
        Win,
        Runs,
        CollectFromMerchandise,
        InterviewCount,
        PurchaseCards
    }
    public enum FixtureStage
    {
        REGULAR, GROUP_STAGE, QUARTER_FINAL, SEMI_FINAL, PLAY_OFF, FINAL
    }
    /// <summary>
    /// Timer registry in which subscribers are added as objects but fetched, removed and queried by
    /// string key. GetTime formats a float duration as text.
    /// </summary>
    public interface ICentralTimer
    {
        void AddSubscriber(ITimerSubscriber subscriber);
        ITimerSubscriber GetSubscriber(string key);
        void RemoveSubscriber(string key);
        string GetRemainingTime(string key);
        bool HasExistingSubscriber(string key);
        int GetRemainingSecondsOfDay();
        void LoadData();
        void SaveData();

        string GetHourMinuteFormat(string key);

        string GetTime(float totalTime);
    }
    /// <summary>
    /// Country lookups. GetPlayerConfigs takes a team name, while the other lookups take a country
    /// name.
    /// </summary>
    public interface ICountryManager
	{
        List<string> GetCountries();
        List<string> GetTeamNames(string countryName);
        List<string> GetShotTeamNames(string countryName);
        List<PlayerConfig> GetPlayerConfigs(string teamName);
        string GetRandomName(string countryName);

        string GetRandomTeamName(string countryName);

        string GetRandomCountry();

        UnityEngine.Color GetJerseyColor(string countryName);
        List<PlayerConfig> GetDefaultPlayersName(string countryName);

	}
    /// <summary>
    /// Holds the IPreTeam pool, hands out team ids, groups teams by LeagueLevel, ranks them, and
    /// closes out leagues, tournaments and seasons.
    /// </summary>
    public interface IDivisionManager
    {
        int GetTeamIdToAssign();
        void AddTeam(IPreTeam team);
        List<IPreTeam> AllTeams { get; }
        List<IPreTeam> GetTeamByDivision(LeagueLevel leagueLevel);
        void ShuffleTeams();
        void SetFirstTeam(string teamName);
        void DistributeTeams();
        IPreTeam GetTeam(int teamId);
        List<IPreTeam> GetTeamsByCountry(string countryName);
        List<IPreTeam> GetWorldRankList();
        List<IPreTeam> GetTeamByYearPerformance(LeagueLevel playerLevel);
        void CompleteLeagues(LeagueLevel playerLevel);
        void CompleteTournaments(LeagueLevel playerLevel);
        void EndYear();
        int GetCurrentWorldRank();
		void ProceedToNextSeason();
    }

    public interface IFixtureGenerator
	{
		YearFixture GenerateRoundRobinFixtures(int numberOfTeams, MatchType matchType, List<int> teamIds);
	}
	/// <summary>
	/// Keeps league, tournament and player fixtures as separate lists and exposes the knockout
	/// fixtures one by one: two semifinals, a play-off and a final.
	/// </summary>
	public interface IFixtureManager
	{
        List<Fixture> LeagueFixture { get; }
        List<Fixture> TournamentFixture { get; }
        List<Fixture> GamerFixture { get; }
        void SetYearFixture(YearFixture yearFixture);
		bool IsLeagueCompleted();
		bool IsGamerMatchNext();
        Fixture NextPlayerMatch();
        List<Fixture> NextAIMatches();
        Fixture FirstSemifinal();
        Fixture SecondSemifinal();
        Fixture PlayOff();
        Fixture Final();
		int GetCurrentWeek();

	}
    /// <summary>
    /// Match between two team ids. The winner is held as a single home-side flag, so an away win
    /// reads as IsHomeTeamWon false, and each side has its own innings summary.
    /// </summary>
    public interface IMatch
    {
        int HomeTeamId { get; set; }
        int AwayTeamId { get; set; }
        MatchType MatchType { get; }
        int TotalBallToPlay { get; }
        bool IsCompleted { get; }
        bool IsHomeTeamWon { get; set; }
        bool IsGamerMatch { get; set; }
        bool IsHomeBattingFirst { get; set; }
        void SetIsCompleted();
        void SetIsHomeTeamWon();
        InningsSummary HomeInningsSummary { get; set; }
        InningsSummary AwayInningsSummary { get; set; }
        string GetSummary();
        string MatchResult();
    }
    /// <summary>
    /// Player model keyed by PlayerId. Grade and the batting and bowling histories are read-only
    /// here, while skills change through UpdatePlayer with a PlayerSkillType.
    /// </summary>
    public interface IPlayer
    {
        int PlayerId { get; set; }
        string Name { get;set; }
        BattingHistory BattingHistory { get; }
        BowlingHistory BowlingHistory { get; }
        bool IsGamePlayer { get; }
        int ManOfTheMatches { get; set; }
        SkillSet PlayerSkill { get; set; }
        
        CoreData.PlayerType PlayerType { get; set; }
        CoreData.PlayerHand PlayerHand { get; set; }
        CoreData.PlayerHand BowlingHand { get; set; }
        CoreData.CoreBowlerType BowlerType { get;set ; }
        CoreData.CoreBatsmanType BatsmanType { get; set; }

        int NoOfTimesTrained { get; set; }
        PlayerGrade Grade { get; }
        bool isTrainable();
        void UpdatePlayer(PlayerSkillType playerSkillType);
        bool isBowler();
        bool isAllRounder();
    }
}
