/*
 * Holds a cricket career's game state on one scene object. It builds default subsystems at start,
 * creates a new career from the player's choices, regenerates rosters and fixtures each season,
 * and stores each subsystem as its own JSON file under Unity's persistent data folder. A new
 * career runs InitData, then InitManagers, then facility and quest setup, then SetTeamsPlayer,
 * which rates players, builds a round-robin fixture and picks line-ups before saving. Resuming a
 * career calls LoadData instead, which replaces the Start defaults with whatever files exist. All
 * writes go through SaveDataToFile and all reads through GetJsonString, which apply the same
 * character reordering.
 */
using System;
using System.Collections.Generic;
using CoreData;
using System.Linq;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DataManager : MonoBehaviour
{

    private ICountryManager countryManager;
    private TeamManager teamManager;
    private PlayerManager playerManager;
    private FixtureManager fixtureManager;
    private GamePlayer gamePlayer;
    private MatchConfig matchConfig;
    private Merchandise merchandise;
    private PublicRelations publicRelations;
    private ClubHouse clubHouse;
    private TrainingFacility training;
    private Stadium stadium;
    private ITeamSelector teamSelector;
    public bool IsTrainingNotify { get; set; }
    private IDivisionManager divisionManager;
    private IEventManager eventManager;
    private QuestCollection questCollection;
    private ShopCollection shopCollection;
    private SeasonEconomy seasonEconomy;
    private SeasonStartCheck seasonStart;
    private IVipController vipController;
    private TutorialController tutorialController;
    private TeamCaptainWK captainWkInfo;

    /// <summary>
    /// Public so it can be set in the Inspector; its achievementsDef feeds both the collection and
    /// the controller in Start, and the controller again in LoadData.
    /// </summary>
    public AchievementData achievementData;
    private IAchievementController achievementController;
    private ILeaderboardController leaderboardController;
    private AchievementCollection achievementCollections;

    private BoardOfDirectors boardOfDirectors;
    public SeasonStartCheck SeasonStart { get { return seasonStart; } }

    /// <summary>
    /// Starts as the result of the file check in Awake and becomes true after every full SaveData.
    /// </summary>
    public bool dataSaved;
    /// <summary>
    /// Applied both in Start and in InitData, because InitData runs after Start and must not bring
    /// back a tutorial that was skipped.
    /// </summary>
    public bool skipTut;

    public TutorialController TutorialController { get { return tutorialController; } }
    public IVipController VipController { get { return vipController; } }
    public TeamManager TeamManager { get { return teamManager; } }
    public SeasonEconomy SeasonEconomy { get { return seasonEconomy; } }
    public ICountryManager CountryManager { get { return countryManager; } }
    public IDivisionManager DivisionManager { get { return divisionManager; } }
    public GamePlayer GamePlayer { get { return gamePlayer; } }
    public PlayerManager PlayerManager { get { return playerManager; } }
    public FixtureManager FixtureManager { get { return fixtureManager; } }
    public MatchConfig MatchConfig { get { return matchConfig; } }
    public ITeamSelector TeamSelector { get { return teamSelector; } }
    public Merchandise Merchandise { get { return merchandise; } }
    public PublicRelations PublicRelations { get { return publicRelations; } }
    public ClubHouse ClubHouse { get { return clubHouse; } }
    public TrainingFacility TrainingFacility { get { return training; } }
    public Stadium Stadium { get { return stadium; } }
    public QuestCollection QuestCollection { get { return questCollection; } }
    public IEventManager EventManager { get { return eventManager; } }
    public ShopCollection ShopCollection { get { return shopCollection; } }
    public IAchievementController AchievementController { get { return achievementController; } }
    public ILeaderboardController LeaderboardController { get { return leaderboardController; } }

    public BoardOfDirectors BoardOfDirectors { get { return boardOfDirectors; } }

    /// <summary>
    /// Each name begins with a slash because it is appended straight to
    /// Application.persistentDataPath; there are nineteen, one per file SaveData writes.
    /// </summary>
    private const string teamManagerdat = "/teamManager.json";
    private const string playerManagerdat = "/playerManager.json";
    private const string fixtureManagerdat = "/fixtureManager.json";
    private const string gamePlayerDat = "/gamePlayer.json";
    private const string matchConfigDat = "/matchConfig.json";
    private const string merchandiseDat = "/merchandise.json";
    private const string publicRelationsDat = "/publicRelations.json";
    private const string clubHouseDat = "/clubHouse.json";
    private const string trainingDat = "/training.json";
    private const string stadiumDat = "/stadium.json";
    private const string divisionManagerDat = "/division.json";
    private const string vipDat = "/vip.json";
    private const string tutDat = "/tutorial.json";
    private const string achievementDat = "/achievement.json";
    private const string boardOfDirectorsDat = "/boardOfDirectors.json";
    private const string dailyRewardDat = "/dailyReward.json";
    private const string dailyQuestDat = "/dailyQuest.json";
    private const string eventManagerDat = "/eventManager.json";
    private const string captainWkDat = "/captainWk.json";

    /// <summary>
    /// Source data for every country manager built here, both in Start and again in InitManagers.
    /// </summary>
    public CountryData countryData;
    /// <summary>
    /// The three difficulty tiers are always passed together, easy then medium then hard, to
    /// PopulateDailyQuests.
    /// </summary>
    public QuestData questDataEasy;
    public QuestData questDataMedium;
    public QuestData questDataHard;

    /// <summary>
    /// Balance values handed to each facility factory in InitData; loaded careers take their
    /// facility state from the saved files instead.
    /// </summary>
    public FacilityBalance balanceData;

    public DailyRewardTemp DailyReward { get { return dailyReward; } }
    private DailyRewardTemp dailyReward;

    public TeamCaptainWK CaptainWkInfo { get { return captainWkInfo; } }

    /// <summary>
    /// The team manager file alone marks a saved career; the other files are not checked, and
    /// LoadData tolerates any of them being absent.
    /// </summary>
    private bool IsDataAvailable()
    {
        if (File.Exists(Application.persistentDataPath + teamManagerdat))
        {
            return true;

        }
        return false;
    }

    /// <summary>
    /// Unity calls Awake before Start, so dataSaved is already set when this object's own Start
    /// runs.
    /// </summary>
    void Awake()
    {
        int isfresh = PlayerPrefs.GetInt("Saved", 0);
        if (IsDataAvailable())
        {
            dataSaved = true;

        }
        else
        {
            dataSaved = false;
        }
    }

    /// <summary>
    /// Builds defaults so the properties have values before a career is created or loaded; InitData
    /// and LoadData later replace many of them, and team, player and fixture managers, gamePlayer
    /// and the facilities stay null until one of those runs.
    /// </summary>
    void Start()
    {
        eventManager = new EventManager();
        matchConfig = new MatchConfig();
        seasonEconomy = new SeasonEconomy();
        countryManager = Factory.GetCountryManager(countryData);
        divisionManager = Factory.GetDivisionManager(countryManager);
        questCollection = new QuestCollection();
        questCollection.PopulateDailyQuests(questDataEasy, questDataMedium, questDataHard);
        shopCollection = new ShopCollection();
        seasonStart = new SeasonStartCheck();
        tutorialController = new TutorialController();
        achievementCollections = new AchievementCollection(achievementData.achievementsDef);
        // The controller gets the same collection instance built just above, and that collection
        // is the one SaveData writes to the achievement file.
        achievementController = new AchievementController(achievementData.achievementsDef, achievementCollections);
        leaderboardController = new LeaderboardController();
        dailyReward = new DailyRewardTemp();
        dailyReward.PopulateRewardList();
        // Static setup that runs once here and is not repeated by InitData or LoadData.
        WaitingTime.Init();
        if (skipTut)
            tutorialController.SkipTutorial();

        boardOfDirectors = new BoardOfDirectors();
        captainWkInfo = new TeamCaptainWK();
    }

	/// <summary>
	/// Order matters here: the managers are emptied before gamePlayer is created, and the gamer's
	/// team name reaches the division manager before teams and players are generated from the
	/// managers and gamePlayer. SetTeamsPlayer then needs both gamePlayer.TeamId and a filled team
	/// manager. Quests, the daily reward and the board are rebuilt after SetTeamsPlayer, so the
	/// SaveData inside it writes the older objects; the final SaveData overwrites those files with
	/// the new ones.
	/// </summary>
	public void InitData(PlayerInfoTemp playerInfo){
		InitManagers ();
        gamePlayer = Factory.setGamePlayer (playerInfo.playerName, playerInfo.countryName);
        gamePlayer.jerseyColor = playerInfo.jerseyColor;
        divisionManager.SetFirstTeam (playerInfo.teamName);
		Factory.InitTeamsAndsPlayers (teamManager, playerManager, gamePlayer);
		matchConfig = new MatchConfig();
		this.merchandise = Factory.GetMerchandise(balanceData);
		this.publicRelations = Factory.GetPublicRelations(balanceData);
		this.clubHouse = Factory.GetClubHouse(balanceData);
		this.stadium = Factory.GetStadium(balanceData);
		this.training = Factory.GetTraining(balanceData);
        vipController = new VipController();
		SetTeamsPlayer ();
        if (skipTut)
            tutorialController.SkipTutorial();
        questCollection = new QuestCollection();
        questCollection.PopulateDailyQuests(questDataEasy, questDataMedium, questDataHard);
        dailyReward = new DailyRewardTemp();
        dailyReward.PopulateRewardList();
        boardOfDirectors = new BoardOfDirectors();

        SaveData();
    }
    void InitManagers(){
        // A new career starts from empty managers, not from those of a career made earlier in the
        // same run.
        Factory.ClearManagers();
        this.teamManager = Factory.getTeamManager();
        this.playerManager = Factory.getPlayerManager();
        // Country and division managers are rebuilt too, replacing the ones Start made from the
        // same countryData.
        this.countryManager = Factory.GetCountryManager(countryData);
        this.divisionManager = Factory.GetDivisionManager(countryManager);
        this.fixtureManager = Factory.getFixtureManager();
	}
    /// <summary>
    /// A new FixtureManager is made on every call, so the previous season's fixtures and state are
    /// dropped. Team ids keep TeamList order; with 8 teams the generator gets a count of 8, the T20
    /// match type and those 8 ids. Gamer matches are flagged before the fixture is stored.
    /// </summary>
    public void InitFixtures()
    {
        IFixtureGenerator fGenerator = new FixtureGenerator();
        this.fixtureManager = new FixtureManager();
        List<int> teamIdList = new List<int>();
        for (int i = 0; i < teamManager.TeamList.Count; i++)
        {
            teamIdList.Add(teamManager.TeamList[i].TeamId);
        }
        YearFixture fixture = fGenerator.GenerateRoundRobinFixtures(teamManager.TeamList.Count, CoreData.MatchType.T20, teamIdList);
        UpdateFixtureForPlayerMatch(fixture.leagueFixture);
        fixtureManager.SetYearFixture(fixture);
    }
    /// <summary>
    /// Flags each match where the gamer's team plays at home or away and leaves the others as they
    /// are; gamePlayer must already be set.
    /// </summary>
    public void UpdateFixtureForPlayerMatch(List<Fixture> fixtureList)
    {
        int gamerTeamId = gamePlayer.TeamId;
        for (int i = 0; i < fixtureList.Count; i++)
        {
            IMatch match = fixtureList[i].Match;
            if (match.HomeTeamId == gamerTeamId || match.AwayTeamId == gamerTeamId)
            {
                match.IsGamerMatch = true;
            }
        }
    }
	/// <summary>
	/// Runs during a new career only, and every team is regenerated, the gamer's included.
	/// SetBestEleven runs last and also replaces teamSelector with one bound to the current
	/// playerManager.
	/// </summary>
	public void SetTeamsPlayer(){
		this.UpdateTeamRatings();
        Factory.PlayerConfigUpdate(gamePlayer);
        InitFixtures ();
        SetBestEleven ();
        SaveData();
    }

    private void UpdateConfig()
    {
        List<ITeam> teamList = teamManager.TeamList;
        for (int i = 0; i < teamList.Count; i++)
        {
            UpdatePlayerConfig(teamList[i]);
        }
    }

    private void UpdatePlayerConfig(ITeam team)
    {
        List<int> playerList = team.AllPlayers;
        for (int i = 0; i < playerList.Count; i++)
        {
            IPlayer player = playerManager.getPlayer(playerList[i]);
        }
    }

    /// <summary>
    /// Before the next season, the end-of-league and end-of-tournament flags and the semifinal flag
    /// are cleared so that these steps happen again. Every team except the gamer's gets new skills,
    /// so the player's own squad carries over.
    /// </summary>
    public void SetTeamsPlayerAfterSeasonEnd()
    {
        this.UpdateTeamRatingsAfterSeasonEnd();
        MatchConfig.isTournamenEndShowed = false;
        MatchConfig.isLeagueEndShowed = false;
        FixtureManager.IsSemifinalSet = false;
        SetBestEleven();
        InitFixtures();
        SaveData();
    }
    /// <summary>
    /// Regenerates skills for all teams, the gamer's team through the branch in UpdateTeamPlayers
    /// that uses the country's default player configs.
    /// </summary>
    private void UpdateTeamRatings(){
        List<ITeam> teamList = teamManager.TeamList;
		for (int i = 0; i < teamList.Count; i++) {
			UpdateTeamPlayers(teamList[i]);
		}
	}
    /// <summary>
    /// The gamer's team is skipped, so in this path the gamer branch of UpdateTeamPlayers is never
    /// reached.
    /// </summary>
    private void UpdateTeamRatingsAfterSeasonEnd()
    {
        List<ITeam> teamList = teamManager.TeamList;
        for (int i = 0; i < teamList.Count; i++)
        {
            if (teamManager.TeamList[i].TeamId != GamePlayer.TeamId)
            {
                UpdateTeamPlayers(teamList[i]);
            }
            else
            {
                Debug.Log("mt team came");
            }
        }
    }
    /// <summary>
    /// One skill-type list is generated per team from its strength, and the i-th squad member gets
    /// the i-th entry, so the list must be at least as long as AllPlayers. Only the gamer's team
    /// passes the playing country's default player configs; every other team passes null.
    /// </summary>
    private void UpdateTeamPlayers(ITeam team){
		IPlayerGenerator playerGenerator = new PlayerGenerator ();
		List<PlayerConfig> configList = countryManager.GetDefaultPlayersName(gamePlayer.PlayingCountry);
        if (team.TeamId != gamePlayer.TeamId)
        {
            List<PlayerSkillType> skillTypeList = playerGenerator.GeneratePlayerSkillSets(team.TeamStrength, null);
            List<int> playerList = team.AllPlayers;
            for (int i = 0; i < playerList.Count; i++)
            {
                IPlayer player = playerManager.getPlayer(playerList[i]);
                PlayerSkillType skillType = skillTypeList[i];
                player.UpdatePlayer(skillType);
            }
        }
        else
        {
            List<PlayerSkillType> skillTypeList = playerGenerator.GeneratePlayerSkillSets(team.TeamStrength, configList);
            List<int> playerList = team.AllPlayers;
            for (int i = 0; i < playerList.Count; i++)
            {
                IPlayer player = playerManager.getPlayer(playerList[i]);
                PlayerSkillType skillType = skillTypeList[i];
                player.UpdatePlayer(skillType);
            }
        }
        

    }
	/// <summary>
	/// A new selector is built on every call. Substitutes are all squad ids not in the best eleven;
	/// for a squad of 15 with 11 chosen, 4 remain. Except also drops any duplicate ids.
	/// </summary>
	private void SetBestEleven(){
		teamSelector = new TeamSelector ();
		teamSelector.Init (playerManager);
        for (int i = 0; i < teamManager.TeamList.Count; i++) {
            ITeam team = teamManager.TeamList [i];
            team.BestEleven = teamSelector.SelectBestEleven (team);
            team.Bowlers = teamSelector.SelectBowlers (team);
            team.BattingLineUp = teamSelector.SelectBattingLineup (team);
            team.Substitute = team.AllPlayers.Except (team.BestEleven).ToList ();
        }
    }

    /// <summary>
    /// Rewrites all nineteen files in full, then sets the PlayerPrefs Saved flag and dataSaved, and
    /// has the central timer save its own data.
    /// </summary>
    public void SaveData(){
        SaveDataToFile(Application.persistentDataPath + teamManagerdat, StringSerializationAPI.Serialize (typeof(TeamManager), teamManager));
        SaveDataToFile(Application.persistentDataPath + playerManagerdat, StringSerializationAPI.Serialize (typeof(PlayerManager), playerManager));
        SaveDataToFile(Application.persistentDataPath + fixtureManagerdat, StringSerializationAPI.Serialize(typeof(FixtureManager), fixtureManager));
        SaveDataToFile(Application.persistentDataPath + gamePlayerDat, StringSerializationAPI.Serialize(typeof(GamePlayer), gamePlayer));
        SaveDataToFile(Application.persistentDataPath + matchConfigDat, StringSerializationAPI.Serialize(typeof(MatchConfig), matchConfig));
        SaveDataToFile(Application.persistentDataPath + trainingDat, StringSerializationAPI.Serialize(typeof(TrainingFacility), training));
        SaveDataToFile(Application.persistentDataPath + stadiumDat, StringSerializationAPI.Serialize(typeof(Stadium), stadium));
        SaveDataToFile(Application.persistentDataPath + merchandiseDat, StringSerializationAPI.Serialize(typeof(Merchandise), merchandise));
        SaveDataToFile(Application.persistentDataPath + publicRelationsDat, StringSerializationAPI.Serialize(typeof(PublicRelations), publicRelations));
        SaveDataToFile(Application.persistentDataPath + clubHouseDat, StringSerializationAPI.Serialize(typeof(ClubHouse), clubHouse));
        SaveDataToFile(Application.persistentDataPath + divisionManagerDat, StringSerializationAPI.Serialize(typeof(DivisionManager), divisionManager));
        SaveDataToFile(Application.persistentDataPath + vipDat, StringSerializationAPI.Serialize(typeof(VipController), vipController));
        SaveDataToFile(Application.persistentDataPath + tutDat, StringSerializationAPI.Serialize(typeof(TutorialController), tutorialController));
        SaveDataToFile(Application.persistentDataPath + achievementDat, StringSerializationAPI.Serialize(typeof(AchievementCollection), achievementCollections));
        SaveDataToFile(Application.persistentDataPath + boardOfDirectorsDat, StringSerializationAPI.Serialize(typeof(BoardOfDirectors), boardOfDirectors));
        SaveDataToFile(Application.persistentDataPath + dailyRewardDat, StringSerializationAPI.Serialize(typeof(DailyRewardTemp), dailyReward));
        SaveDataToFile(Application.persistentDataPath + dailyQuestDat, StringSerializationAPI.Serialize(typeof(QuestCollection), questCollection));
        SaveDataToFile(Application.persistentDataPath + eventManagerDat, StringSerializationAPI.Serialize(typeof(IEventManager), eventManager));
        SaveDataToFile(Application.persistentDataPath + captainWkDat, StringSerializationAPI.Serialize(typeof(TeamCaptainWK), captainWkInfo));

        PlayerPrefs.SetInt ("Saved",1);
        dataSaved = true;
        CentralTimer.GetCentralTimer().SaveData();
    }

    /// <summary>
    /// Writes only the five facility files; unlike SaveTraining and the other single-facility
    /// savers, it does not save the central timer.
    /// </summary>
    public void SaveAllFacilityData() {
        SaveDataToFile(Application.persistentDataPath + trainingDat, StringSerializationAPI.Serialize(typeof(TrainingFacility), training));
        SaveDataToFile(Application.persistentDataPath + stadiumDat, StringSerializationAPI.Serialize(typeof(Stadium), stadium));
        SaveDataToFile(Application.persistentDataPath + merchandiseDat, StringSerializationAPI.Serialize(typeof(Merchandise), merchandise));
        SaveDataToFile(Application.persistentDataPath + publicRelationsDat, StringSerializationAPI.Serialize(typeof(PublicRelations), publicRelations));
        SaveDataToFile(Application.persistentDataPath + clubHouseDat, StringSerializationAPI.Serialize(typeof(ClubHouse), clubHouse));
    }
    /// <summary>
    /// Within each block of four characters the first pair swaps places with the second pair, and
    /// any remainder of length modulo 4 stays put. For "abcdefghij", "abcd" becomes "cdab", "efgh"
    /// becomes "ghef", and "ij" is kept, giving "cdabghefij". Doing the swap twice gives back the
    /// input, so GetJsonString reverses it with the same loop. File.WriteAllText replaces any
    /// existing file.
    /// </summary>
    private void SaveDataToFile(string fileName, string jsonString){
		char[] fileArray = jsonString.ToCharArray ();
		int fileLength = fileArray.Length;
		for (int i = 0; i < fileLength/4; i++) {
			char temp = fileArray [4 * i];
			char temp2 = fileArray [4 * i + 1];
			fileArray [4 * i] = fileArray [4 * i + 2];
			fileArray [4 * i + 1] = fileArray [4 * i + 3];
			fileArray [4 * i + 2] = temp;
			fileArray [4 * i + 3] = temp2;
		}
		File.WriteAllText(fileName, new string(fileArray));
	}

    /// <summary>
    /// Reverses SaveDataToFile with the same swap: "cdabghefij" becomes "abcdefghij" again.
    /// File.ReadAllText throws if the file is absent, so each caller checks File.Exists first.
    /// </summary>
    private string GetJsonString(string fileName){
		char[] fileArray = File.ReadAllText (fileName).ToCharArray ();
		int fileLength = fileArray.Length;
		for (int i = 0; i < fileLength/4; i++) {
			char temp = fileArray [4 * i];
			char temp2 = fileArray [4 * i + 1];
			fileArray [4 * i] = fileArray [4 * i + 2];
			fileArray [4 * i + 1] = fileArray [4 * i + 3];
			fileArray [4 * i + 2] = temp;
			fileArray [4 * i + 3] = temp2;
		}
		return new string(fileArray);
	}

    /// <summary>
    /// These single-file savers rewrite one subsystem without touching the Saved flag, dataSaved or
    /// the central timer.
    /// </summary>
    public void SaveTutorial()
    {

        SaveDataToFile(Application.persistentDataPath + tutDat, StringSerializationAPI.Serialize(typeof(TutorialController), tutorialController));
    }

    public void SaveDailyLogin() {
        SaveDataToFile(Application.persistentDataPath + dailyRewardDat, StringSerializationAPI.Serialize(typeof(DailyRewardTemp), dailyReward));
    }

    public void SaveGamePlayer() {
        SaveDataToFile(Application.persistentDataPath + gamePlayerDat, StringSerializationAPI.Serialize(typeof(GamePlayer), gamePlayer));
    }

    public void SaveDailyQuest()
    {
        SaveDataToFile(Application.persistentDataPath + dailyQuestDat, StringSerializationAPI.Serialize(typeof(QuestCollection), questCollection));
    }

    public void SaveEventManager()
    {
        SaveDataToFile(Application.persistentDataPath + eventManagerDat, StringSerializationAPI.Serialize(typeof(IEventManager), eventManager));
    }

    /// <summary>
    /// The facility savers below also store the central timer right after writing their own file.
    /// </summary>
    public void SaveTraining() {
        SaveDataToFile(Application.persistentDataPath + trainingDat, StringSerializationAPI.Serialize(typeof(TrainingFacility), training));
        SaveCentralTimer();
    }

    public void SaveStadium() {
        SaveDataToFile(Application.persistentDataPath + stadiumDat, StringSerializationAPI.Serialize(typeof(Stadium), stadium));
        SaveCentralTimer();
    }

    public void SaveClubHouse() {
        SaveDataToFile(Application.persistentDataPath + clubHouseDat, StringSerializationAPI.Serialize(typeof(ClubHouse), clubHouse));
        SaveCentralTimer();
    }

    public void SavePR() {
        SaveDataToFile(Application.persistentDataPath + publicRelationsDat, StringSerializationAPI.Serialize(typeof(PublicRelations), publicRelations));
        SaveCentralTimer();
    }

    public void SaveCentralTimer() {
        CentralTimer.GetCentralTimer().SaveData();
    }

    public void LoadCentralTimer() {
        CentralTimer.GetCentralTimer().LoadData();
    }

    /// <summary>
    /// Reloads only the gamer; if the file is missing, the current gamePlayer stays as it is.
    /// </summary>
    public void LoadGamePlayer() {
        if (File.Exists(Application.persistentDataPath + gamePlayerDat)) {
            gamePlayer = (GamePlayer)StringSerializationAPI.Deserialize(typeof(GamePlayer), GetJsonString(Application.persistentDataPath + gamePlayerDat));
        }
    }

    /// <summary>
    /// Each file is optional, and when one is missing its field keeps its current value. Team and
    /// player managers load before the captain data, because its fallback needs them.
    /// </summary>
    public void LoadData(){
		if (File.Exists(Application.persistentDataPath + teamManagerdat))
		{
			teamManager = (TeamManager)StringSerializationAPI.Deserialize(typeof(TeamManager),GetJsonString(Application.persistentDataPath + teamManagerdat));
		}
		if (File.Exists(Application.persistentDataPath + playerManagerdat))
		{
			playerManager = (PlayerManager)StringSerializationAPI.Deserialize (typeof(PlayerManager),GetJsonString(Application.persistentDataPath + playerManagerdat));
		}
		if (File.Exists(Application.persistentDataPath + fixtureManagerdat))
		{
			fixtureManager = (FixtureManager)StringSerializationAPI.Deserialize(typeof(FixtureManager),GetJsonString(Application.persistentDataPath + fixtureManagerdat));
		}
		if (File.Exists(Application.persistentDataPath + gamePlayerDat))
		{
			gamePlayer = (GamePlayer)StringSerializationAPI.Deserialize(typeof(GamePlayer),GetJsonString(Application.persistentDataPath + gamePlayerDat));
		}
		if (File.Exists(Application.persistentDataPath + matchConfigDat))
		{
			matchConfig = (MatchConfig)StringSerializationAPI.Deserialize(typeof(MatchConfig),GetJsonString(Application.persistentDataPath + matchConfigDat));
		}
		if (File.Exists(Application.persistentDataPath + trainingDat))
		{
			training = (TrainingFacility)StringSerializationAPI.Deserialize(typeof(TrainingFacility),GetJsonString(Application.persistentDataPath +trainingDat));
		}
		if (File.Exists(Application.persistentDataPath + stadiumDat))
		{
			stadium = (Stadium)StringSerializationAPI.Deserialize(typeof(Stadium),GetJsonString(Application.persistentDataPath + stadiumDat));
		}
		if (File.Exists(Application.persistentDataPath + merchandiseDat))
		{
			merchandise = (Merchandise)StringSerializationAPI.Deserialize(typeof(Merchandise),GetJsonString(Application.persistentDataPath + merchandiseDat));
		}
		if (File.Exists(Application.persistentDataPath + publicRelationsDat))
		{
			publicRelations = (PublicRelations)StringSerializationAPI.Deserialize(typeof(PublicRelations),GetJsonString(Application.persistentDataPath + publicRelationsDat));
		}
		if (File.Exists(Application.persistentDataPath + clubHouseDat))
		{
			clubHouse = (ClubHouse)StringSerializationAPI.Deserialize(typeof(ClubHouse),GetJsonString(Application.persistentDataPath + clubHouseDat));
		}
		if (File.Exists(Application.persistentDataPath + divisionManagerDat))
		{
			// The division manager comes from its file, but the country manager stays the one
			// Start built from countryData.
			divisionManager = (DivisionManager)StringSerializationAPI.Deserialize(typeof(DivisionManager),GetJsonString(Application.persistentDataPath + divisionManagerDat));	
		}
        if (File.Exists(Application.persistentDataPath + vipDat))
        {
            vipController = (VipController)StringSerializationAPI.Deserialize(typeof(VipController), GetJsonString(Application.persistentDataPath + vipDat));
        }
        if (File.Exists(Application.persistentDataPath + tutDat))
        {
            tutorialController = (TutorialController)StringSerializationAPI.Deserialize(typeof(TutorialController), GetJsonString(Application.persistentDataPath + tutDat));
        }
        if (File.Exists(Application.persistentDataPath + achievementDat))
        {
            achievementCollections = (AchievementCollection)StringSerializationAPI.Deserialize(typeof(AchievementCollection), GetJsonString(Application.persistentDataPath + achievementDat));
        }
        if (File.Exists(Application.persistentDataPath + boardOfDirectorsDat))
        {
            boardOfDirectors = (BoardOfDirectors)StringSerializationAPI.Deserialize(typeof(BoardOfDirectors), GetJsonString(Application.persistentDataPath + boardOfDirectorsDat));
        }
        if (File.Exists(Application.persistentDataPath + dailyRewardDat))
        {
            dailyReward = (DailyRewardTemp)StringSerializationAPI.Deserialize(typeof(DailyRewardTemp), GetJsonString(Application.persistentDataPath + dailyRewardDat));
        }
        if (File.Exists(Application.persistentDataPath + dailyQuestDat))
        {
            questCollection = (QuestCollection)StringSerializationAPI.Deserialize(typeof(QuestCollection), GetJsonString(Application.persistentDataPath + dailyQuestDat));
        }
        if (File.Exists(Application.persistentDataPath + eventManagerDat))
        {
            eventManager = (IEventManager)StringSerializationAPI.Deserialize(typeof(IEventManager), GetJsonString(Application.persistentDataPath + eventManagerDat));
        }
        if (File.Exists(Application.persistentDataPath + captainWkDat))
        {
            captainWkInfo = (TeamCaptainWK)StringSerializationAPI.Deserialize(typeof(TeamCaptainWK), GetJsonString(Application.persistentDataPath + captainWkDat));
        }
        else
        {
            // With no captain file, captain and keeper data are rebuilt from the managers just
            // loaded; this needs the TeamCaptainWK object that Start creates.
            captainWkInfo.PopulateTeamsPersonnel(teamManager, playerManager);
        }
            

        // When the saved quest day differs from today's date, the daily quests are drawn again and
        // events reset; a save from yesterday gets fresh quests on load.
        if (!DateTime.Equals(questCollection.QuestDay, DateTime.Today)) {
            questCollection.PopulateDailyQuests(questDataEasy, questDataMedium, questDataHard);
            eventManager.ResetEvents();
        }
        // Rebuilt because achievementCollections may now be the loaded instance, and the
        // controller from Start still wraps the default collection.
        achievementController = new AchievementController(achievementData.achievementsDef, achievementCollections);
        CentralTimer.GetCentralTimer().LoadData();
		// Bound to the loaded playerManager; line-ups themselves come from the saved team data,
		// since SetBestEleven is not called here.
		teamSelector = new TeamSelector ();
		teamSelector.Init (playerManager);
    }

    /// <summary>
    /// Rebuilds captain and keeper data from the current managers without saving; the next save
    /// writes the new data.
    /// </summary>
    public void ResetCaptainWk() {
        captainWkInfo.PopulateTeamsPersonnel(teamManager, playerManager);
    }

    /// <summary>
    /// Builds a new reward list, then runs a full SaveData that rewrites every file, not only the
    /// daily reward file.
    /// </summary>
    public void UpdateDailyReward() {
        dailyReward = new DailyRewardTemp();
        dailyReward.PopulateRewardList();
        SaveData();
    }


}
