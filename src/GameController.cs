/*
 * Serves as the persistent hub of the game: one shared instance, kept across scene loads, that
 * owns the DataManager and drives the season flow and scene changes. Start runs the startup checks
 * and picks the first scene. GoToStadiumHomeNew simulates pending AI league matches and then
 * routes to the league home or into GoToTournament, which closes the league, seeds the semifinals,
 * advances the bracket through SetTournamentProgression and awards tournament points. The flags
 * isLeagueEndShowed, IsSemifinalSet and isTournamenEndShowed are the shared state that makes
 * repeated calls skip stages already processed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {
	/// <summary>
	/// Returned by Controller(); the first instance to run Awake claims it and later instances do
	/// not replace it.
	/// </summary>
	private static GameController controller;
	private DataManager dataManager;
	/// <summary>
	/// Created on the first SimulateAIMatch call and reused for every later simulated match.
	/// </summary>
	Simulation.IAiMatchSimulator simulator;
	/// <summary>
	/// Set by SimulatePlayerMatch before leaving for squad selection or the loading scene; scenes
	/// read it back through NextPlayerFixture.
	/// </summary>
	private CoreData.Fixture nextPlayerFixture;

	private bool isShowHomescene;
	private IAudioController audioController;
	public bool testMatchSim, isGuided;
	private bool isTutorialEnded;
	private bool isMessageCheckedOnce;
	private int messageMatchCount;
	private bool gpgsLoginTriedOnce;

	public bool isLeftHandModeEnabled;
	public bool isRoundTheWicketEnabled;
	public bool isCaptainWkEnabled;
	public bool isGameResAuto;
	public bool isGameResHigh;
	public bool isGameResMid;
	public bool isGameResLow;

	/// <summary>
	/// Captured once in Awake from Screen.currentResolution; static so it can be read without the
	/// instance.
	/// </summary>
	public static Resolution nativeResolution;

	private void Awake()
	{
		nativeResolution = Screen.currentResolution;
		style.fontSize = 40;
		style.normal.textColor = Color.white;
	

		// Only the first GameController to wake becomes the shared instance; later ones still run
		// the rest of Awake but Controller() keeps returning the first.
		if (controller == null)
		{
			controller = this;
		}

		dataManager = GetComponent<DataManager>();
		CoreData.GradeSet set = new CoreData.GradeSet();
		Application.targetFrameRate = 36;
		RGPlugins.RGPluginsManager.Initialize();

		// Keeps this object and its DataManager alive across LoadScene calls, so season state
		// survives every scene change.
		DontDestroyOnLoad(gameObject);
	}

	

	public bool IsTutorialEnded {
		get {
			return isTutorialEnded;
		}
		set {
			isTutorialEnded = value;
		}
	}

	public bool IsMessageCheckedOnce {
		get {
			return this.isMessageCheckedOnce;
		}
		set {
			isMessageCheckedOnce = value;
		}
	}

	public int MessageMatchCount {
		get {
			return this.messageMatchCount;
		}
		set {
			messageMatchCount = value;
		}
	}

    public bool GpgsLoginTriedOnce {
        get {
            return gpgsLoginTriedOnce;
        }
        set {
            gpgsLoginTriedOnce = value;
        }
    }

	// Use this for initialization
	void Start () {
		isShowHomescene=true;
		audioController = AudioController.GetAudioController();
		audioController.PlayRegularBackground();

		RGPlugins.PluginsManager.InitializeRGAnalytics();
		RGPlugins.PluginsManager.InitializeRGPricingTool();
		RGPlugins.PluginsManager.RegisterRGPushNotification();
		DateChecker dateChecker = new DateChecker();
		// SetSceneSelection runs before any scene load so that SCENE_PREFIX is settled before
		// LoadScene uses it.
		SetSceneSelection();
		Firstlaunch ();
		// An expired date shows the date checker instead of loading the main menu.
		if (dateChecker.isExpired()) {
			ShowDateChecker.instance.SetDateChecker ();
		} else {
			LoadScene (Scenes.MAIN_MENU);
		}
	}

	private const string FIRSTLAUNCH = "First_launch";
	private void  Firstlaunch() {
		// A missing key reads as 0, so the first-launch analytics event fires on the first run
		// only and the key is then set to 1.
		int value = PlayerPrefs.GetInt(FIRSTLAUNCH,0);
		bool first = (value==0)?true:false;
		if(first) {
			RGAnalyticsController.FirstLaunched();
			PlayerPrefs.SetInt(FIRSTLAUNCH,1);
		
		}
	}
	public Resolution GetNativeResolution()
	{
		return nativeResolution;
	}
	private string SCENE_PREFIX = string.Empty;

	/// <summary>
	/// Picks the scene prefix from the screen's width-to-height ratio against 1.4, e.g. 1024x768
	/// gives about 1.33 and takes the first branch, while 1920x1080 gives about 1.78 and takes the
	/// second.
	/// </summary>
	private void SetSceneSelection() {
		Vector2 aspectRatio = AspectRatio.GetAspectRatio(Screen.width, Screen.height, true);
		float ratio = aspectRatio.x/aspectRatio.y;
		if(ratio<1.4f) {
			SCENE_PREFIX = string.Empty;
		} else {
			SCENE_PREFIX = string.Empty;
		}
	}

	public static GameController Controller() {
		return controller;
	}

	public bool IsShowHomescene{
		get{ return this.isShowHomescene; }
		set{ isShowHomescene = value; }
	}

	public DataManager DataManager
	{
		get { return dataManager; }
	}

	public CoreData.Fixture NextPlayerFixture
	{
		get { return nextPlayerFixture; }
	}

	public CoreData.Inventory GetPlayerInventory()
	{
		return DataManager.GamePlayer.Inventory;
	}
	/// <summary>
	/// Refreshes whichever inventory HUD exists in the loaded scene; the null checks let this run
	/// from any scene.
	/// </summary>
	public void UpdateInventory() {
		if(NewHud.GetHud()!=null) {
			NewHud.GetHud().UpdateInventoryPanel();
		}
		if(HomeHud.Controller()!=null) {
			HomeHud.Controller().UpdateInventoryPanel();
		}
	}

	public CoreData.Energy GetPlayerEnergy()
	{
		return DataManager.GamePlayer.Energy;
	}

	public CoreData.Fixture GamerMatch()
	{
		return dataManager.FixtureManager.NextPlayerMatch();
	}

	public void InitGamePlayer(PlayerInfoTemp playerInfo)
	{
		dataManager.InitData(playerInfo);
	}
	private GUIStyle style=new GUIStyle();

	/// <summary>
	/// Builds the fixtures if the league list is empty. If the next match is not the player's, the
	/// pending AI matches are simulated first. League completion is checked again afterwards
	/// because those simulations can finish the league.
	/// </summary>
	public void GoToStadiumHomeNew() {
		if(dataManager.FixtureManager.LeagueFixture.Count==0) {
			dataManager.InitFixtures();
		}
		if(dataManager.FixtureManager.IsLeagueCompleted()) {
			GoToTournament();
		} else {
			if(!dataManager.FixtureManager.IsGamerMatchNext()) {
				List<CoreData.Fixture> aiMatches = dataManager.FixtureManager.NextAIMatches();
				for(int i =0; i<aiMatches.Count; i++) {
					SimulateAIMatch(aiMatches[i]);
				}
			}
			if(dataManager.FixtureManager.IsLeagueCompleted()) {
				GoToTournament();
			} else {
				LoadScene(Scenes.LEAGUE_HOME);
			}
		}
	}

	/// <summary>
	/// The first call after the league closes the league and shows the league-end scene. Later
	/// calls seed the semifinals once, refresh the bracket, and then route to the tournament home,
	/// the tournament-end processing or the season-end ranking.
	/// </summary>
	public void GoToTournament()
	{
		if(dataManager.MatchConfig.isLeagueEndShowed) 
		{
			if(!dataManager.FixtureManager.IsSemifinalSet)
			{
				SetSemiFinals();
			}
			SetTournamentProgression();
			// Once the final is done, the season-end award runs once, guarded by
			// isTournamenEndShowed. Later calls, until the season rolls over, return to the season-end
			// world ranking, whose Next does that.
			if(dataManager.FixtureManager.Final().Match.IsCompleted) {
				if(dataManager.MatchConfig.isTournamenEndShowed) {
					GoToSeasonEndWorldRanking();
				} else {
					ProcessTournamentEnd();
				}
			} else {
				LoadScene(Scenes.TOURNAMENT_HOME);
			}
		}
		else {
			ProcessLeagueEnd();
		}
	}

	private void ProcessLeagueEnd()
	{
		// Set first so the next GoToTournament call takes the tournament branch instead of
		// processing the league again.
		dataManager.MatchConfig.isLeagueEndShowed = true;
		dataManager.TeamManager.SortByPoint();

		List<CoreData.ITeam> list = dataManager.TeamManager.TeamList;
		for(int i=0; i<list.Count; i ++)
		{
			CoreData.IPreTeam preTeam = dataManager.DivisionManager.GetTeam(list[i].TeamId);
			// League points follow sorted position: indices 0 to 4 get 5, 4, 3, 2 and 1, and index
			// 5 onward gets 0.
			if(5-i>0)
			{
				preTeam.PointFromLeague = 5-i;
			}
			else
			{
				preTeam.PointFromLeague = 0;
			}
			// Adds the team's TotalPoint, not PointFromLeague, to its world rank points.
			preTeam.WorldRankPoint = preTeam.WorldRankPoint + preTeam.TotalPoint;
		}

		dataManager.DivisionManager.CompleteLeagues(dataManager.GamePlayer.LeagueLevel);
		GoToLeagueEndScene();
	}

	private void ProcessTournamentEnd()
	{
		// Set before awarding so later GoToTournament calls go to the season-end world ranking
		// instead of adding the points again.
		dataManager.MatchConfig.isTournamenEndShowed = true;
		CoreData.Fixture final = dataManager.FixtureManager.Final();
		CoreData.Fixture playOff = dataManager.FixtureManager.PlayOff();

		CoreData.IPreTeam winner;
		CoreData.IPreTeam runner;
		if(final.Match.IsHomeTeamWon)
		{
			winner = dataManager.DivisionManager.GetTeam(final.Match.HomeTeamId);
			runner = dataManager.DivisionManager.GetTeam(final.Match.AwayTeamId);
		}
		else
		{
			winner = dataManager.DivisionManager.GetTeam(final.Match.AwayTeamId);
			runner = dataManager.DivisionManager.GetTeam(final.Match.HomeTeamId);
		}

		CoreData.IPreTeam rnrUp;
		// Takes the losing side of the play-off, since its winner moves on to the final.
		if(playOff.Match.IsHomeTeamWon)
		{
			rnrUp = dataManager.DivisionManager.GetTeam(playOff.Match.AwayTeamId);
		}
		else
		{
			rnrUp = dataManager.DivisionManager.GetTeam(playOff.Match.HomeTeamId);
		}

		// Awards 4 points to the final winner, 2 to the losing finalist and 1 to the play-off
		// loser, each added to that team's world rank points.
		winner.PointFromTournament = 4;
		runner.PointFromTournament = 2;
		rnrUp.PointFromTournament = 1;
		winner.WorldRankPoint = winner.WorldRankPoint + winner.PointFromTournament;
		runner.WorldRankPoint = runner.WorldRankPoint + runner.PointFromTournament;
		rnrUp.WorldRankPoint = rnrUp.WorldRankPoint + rnrUp.PointFromTournament;

		LoadScene(Scenes.SEASON_END_DEBRIF);
	}

	/// <summary>
	/// After sorting by points, first plays second in the first semifinal and third plays fourth in
	/// the second, so the team list needs at least four teams.
	/// </summary>
	private void SetSemiFinals()
	{
		dataManager.TeamManager.SortByPoint();

		dataManager.FixtureManager.FirstSemifinal().Match.HomeTeamId = dataManager.TeamManager.TeamList[0].TeamId;
		dataManager.FixtureManager.FirstSemifinal().Match.AwayTeamId = dataManager.TeamManager.TeamList[1].TeamId;
		dataManager.FixtureManager.SecondSemifinal().Match.HomeTeamId = dataManager.TeamManager.TeamList[2].TeamId;
		dataManager.FixtureManager.SecondSemifinal().Match.AwayTeamId = dataManager.TeamManager.TeamList[3].TeamId;

		dataManager.UpdateFixtureForPlayerMatch(dataManager.FixtureManager.TournamentFixture);

		// Marked only after the fixtures are pushed, so GoToTournament seeds the semifinals just
		// once.
		dataManager.FixtureManager.IsSemifinalSet = true;
	}

	public void SimulateAIMatch(CoreData.Fixture fixture)
	{
		if(simulator == null)
		{
			simulator = new MatchSimulation();
			simulator.Init(dataManager.PlayerManager,dataManager.TeamManager);
		}
		simulator.Simulate(fixture.Match);
	}

	/// <summary>
	/// The fixture is stored before the scene change so the next scenes can read it; a pending
	/// guided match goes straight to the loading scene and skips squad selection.
	/// </summary>
	public void SimulatePlayerMatch(CoreData.Fixture fixture)
	{
		nextPlayerFixture = fixture;
		if(this.dataManager.TutorialController.WillShowGuidedMatch())
		{
			GoToLoadingScene();
		}
		else
		{
			GoToSquadSelection();
		}
	}

	public void SimulateFirstSemifinal()
	{
		CoreData.Fixture fixture = dataManager.FixtureManager.FirstSemifinal();
		SimulateAIMatch(fixture);
		SetTournamentProgression();
	}

	public void SimulateSecondSemifinal()
	{
		CoreData.Fixture fixture = dataManager.FixtureManager.SecondSemifinal();
		SimulateAIMatch(fixture);
		SetTournamentProgression();
	}

	public void SimulatePlayOff()
	{
		CoreData.Fixture fixture = dataManager.FixtureManager.PlayOff();
		SimulateAIMatch(fixture);
		SetTournamentProgression();
	}

	/// <summary>
	/// Bracket shape: the first semifinal winner takes the final's home slot and its loser the
	/// play-off's home slot. The second semifinal winner takes the play-off's away slot, and the
	/// play-off winner takes the final's away slot.
	/// </summary>
	public void SetTournamentProgression()
	{
		CoreData.Fixture firstSemi = dataManager.FixtureManager.FirstSemifinal();
		CoreData.Fixture secondSemi = dataManager.FixtureManager.SecondSemifinal();
		CoreData.Fixture playOff = dataManager.FixtureManager.PlayOff();
		CoreData.Fixture final = dataManager.FixtureManager.Final();

		// Checks run from the latest stage backward and apply only one stage per call, so this
		// must run after each match for the earlier slots to be filled.
		if(playOff.Match.IsCompleted)
		{
			if(playOff.Match.IsHomeTeamWon)
			{
				final.Match.AwayTeamId = playOff.Match.HomeTeamId;
			}
			else
			{
				final.Match.AwayTeamId = playOff.Match.AwayTeamId;
			}
		}
		else if(secondSemi.Match.IsCompleted)
		{
			if(secondSemi.Match.IsHomeTeamWon)
			{
				playOff.Match.AwayTeamId = secondSemi.Match.HomeTeamId;
			}
			else
			{
				playOff.Match.AwayTeamId = secondSemi.Match.AwayTeamId;
			}
		}
		else if(firstSemi.Match.IsCompleted)
		{
			if(firstSemi.Match.IsHomeTeamWon)
			{
				final.Match.HomeTeamId = firstSemi.Match.HomeTeamId;
				playOff.Match.HomeTeamId = firstSemi.Match.AwayTeamId;
			}
			else
			{
				final.Match.HomeTeamId = firstSemi.Match.AwayTeamId;
				playOff.Match.HomeTeamId = firstSemi.Match.HomeTeamId;
			}
		}

		// Pushes the updated tournament fixtures so any player match among them is refreshed.
		dataManager.UpdateFixtureForPlayerMatch(dataManager.FixtureManager.TournamentFixture);
	}

	public void SimulateFinal()
	{
		CoreData.Fixture fixture = dataManager.FixtureManager.Final();
		SimulateAIMatch(fixture);
	}

	public void GoToLeagueEndScene()
	{
		LoadScene(Scenes.LEAGUE_END);
	}

	public void GoToCardSelection()
	{
		LoadScene(Scenes.CARD_SELECTION);
	}

	public void GoToHomeScene()
	{
		LoadScene(Scenes.HOME_SCENE);
	}
	public void GoToHomeSceneSettings()
	{
		StartCoroutine(HomeSceneSettings());
	}
	IEnumerator HomeSceneSettings()
	{
		string sceneToLoad = Scenes.HOME_SCENE;
		{
		// Waits for the home scene to load so HomeSceneController.instance is set before its
		// settings button is triggered.
		AsyncOperation loading =SceneManager.LoadSceneAsync(sceneToLoad);
		// Waits until the home scene has loaded and set HomeSceneController.instance before its
		// settings button is triggered.
		yield return loading;
		}
		HomeSceneController.instance.SettingsButtonFunction();
	}
	public AsyncOperation GoToAsyncHomeScene() {
		// The test flags send the async load to a match-simulation scene, guided or not, instead
		// of the home scene; the AsyncOperation is returned so the caller can track progress.
		if(testMatchSim && !isGuided) {
			return LoadAsyncScene (Scenes.MATCH_SIM);
		}
		if(testMatchSim && isGuided) {
			return LoadAsyncScene(Scenes.MATCH_SIM_GUIDED);
		}
		return LoadAsyncScene (Scenes.HOME_SCENE);
		
	}

	public void GoToMatchResult()
	{
		LoadScene(Scenes.MATCH_END_RESULT);
	}

	public void GoToShop()
	{
		LoadScene(Scenes.SHOP_SCENE);
	}
	public void CharacterCreation()
	{
		LoadScene(Scenes.PLAYER_CREATION);
	}
	public void GoToDataLoadingScene()
	{
		LoadScene(Scenes.DATA_LOAD_SCENE);
	}

	public void GoToVsScreen()
	{
		LoadScene(Scenes.VS_SCREEN);
	}

	public void GoToTossScene()
	{
		LoadScene(Scenes.TOSS_SELECTION);
	}

	public void GoToAchievementScene()
	{
		LoadScene(Scenes.ACHIEVEMENTS);
	}
	public void GoToGoogleAchievements()
	{
		GPGSProvider.GetPlayServices ().ShowAchievementUI ();
	}

	public void GoToLeaderBoard()
	{
		LoadScene(Scenes.LEADERBOARD);
	}

	public void LogInToGPGS()
	{
		GPGSProvider.GetPlayServices().AuthenticatePlayer();
        // Records that a login was attempted, not that it succeeded; signing out clears it.
        GpgsLoginTriedOnce = true;
    }

	public void LogOutGPGS()
	{
		GPGSProvider.GetPlayServices().SignOut();
        GpgsLoginTriedOnce = false;
    }

	public void GoToSquadSelection()
	{
		LoadScene(Scenes.SQUAD_SELECTION);
	}

	public void GoToMerchandise()
	{
		string sceneToLoad = SCENE_PREFIX + Scenes.MERCHANDISE;
		LoadScene(sceneToLoad);
	}

	public void GoToPublicRelation()
	{
		LoadScene(Scenes.PUBLIC_RELATION);
	}

	public void GoToTraining()
	{
		LoadScene(Scenes.TRAINING);
	}

	public void GoToMainMenu()
	{
		// Saves the player before leaving for the main menu.
		dataManager.SaveGamePlayer();
		LoadScene(Scenes.MAIN_MENU);
	}

	public void GoToClubHouse()
	{
		LoadScene(Scenes.CLUB_HOUSE);
	}

	public void GoToWorldRanking()
	{
		audioController.PlayCommonSound(CommonSounds.ButtonTap);
		LoadScene(Scenes.WORLD_RANK);
	}

	public void GoToLeagueRanking()
	{
		audioController.PlayCommonSound(CommonSounds.ButtonTap);
		LoadScene(Scenes.LEAGUE_END_RANK);
	}


	public void UnloadAssets()
	{
		Resources.UnloadUnusedAssets();
	}

	public void GoToFacebook()
	{
		audioController.PlayCommonSound(CommonSounds.ButtonTap);
		// Loads through SceneManager directly, so SCENE_PREFIX is not applied here, unlike
		// LoadScene.
		SceneManager.LoadScene(Scenes.FACEBOOK);
	}

	public void GoToTeamManagement()
	{
		audioController.PlayCommonSound(CommonSounds.ButtonTap);
		LoadScene(Scenes.TEAM_MANAGEMENT);
	}

	public void GoToPlayerBuy()
	{
		audioController.PlayCommonSound(CommonSounds.ButtonTap);
		LoadScene(Scenes.BUY_PLAYER);
	}

	public void GoToPlayerSell()
	{
		audioController.PlayCommonSound(CommonSounds.ButtonTap);
		LoadScene(Scenes.SELL_PLAYER);
	}

	public void GoToLoadingScene()
	{
		LoadScene(Scenes.LOADING);
	}

	public void GoToShopReferenceScene(string sceneName)
	{
		// Loads sceneName as given, without SCENE_PREFIX.
		SceneManager.LoadScene (sceneName);
	}

	public void GoToSeasonStartScene()
	{
		LoadScene(Scenes.SEASON_START);
	}

	/// <summary>
	/// Most navigation methods route through here, which prepends SCENE_PREFIX to the scene name.
	/// </summary>
	private void LoadScene(string sceneName) {
		string sceneToLoad = SCENE_PREFIX + sceneName;
		SceneManager.LoadScene(sceneToLoad);
	}
	

	private AsyncOperation LoadAsyncScene(string sceneName) {
		string sceneToLoad = SCENE_PREFIX + sceneName;
		return SceneManager.LoadSceneAsync(sceneToLoad);
	}

	/// <summary>
	/// Opens the same debrief scene as ProcessTournamentEnd but awards no points.
	/// </summary>
	public void GoToSeasonEndDebrif()
	{
		LoadScene(Scenes.SEASON_END_DEBRIF);
	}

	public void GoToLeagueStanding()
	{
		LoadScene(Scenes.LEAGUE_STANDING);
	}

	public void GoToLeagueRewards()
	{
		LoadScene(Scenes.LEAGUE_REWARDS);
	}

	public void GoToAfterSeasonCelebration()
	{
		LoadScene(Scenes.AFTER_SEASON_CELEBRATION);
	}

	public void GoToSeasonEndCongrats()
	{
		LoadScene(Scenes.SEASON_END_CONGRATS);
	}

	/// <summary>
	/// GoToTournament lands here on calls made after the tournament end has been processed.
	/// </summary>
	public void GoToSeasonEndWorldRanking()
	{
		LoadScene(Scenes.SEASON_END_WORLD_RANKING);
	}
	public void GoToBoardObjectiveSeasonStart()
	{
		LoadScene(Scenes.BOARD_OBJECTIVE_SS);
	}
	public void GoToBoardObjectiveSeasonEnd()
	{
		LoadScene(Scenes.BOARD_OBJECTIVE_SE);
	}
	public void GoToCreditScene()
	{
		LoadScene(Scenes.CREDIT_SCENE);
	}
	public void GoToStandaloneTutorial()
	{
		LoadScene(Scenes.STANDALONE_TUTORIAL);
	}
}
