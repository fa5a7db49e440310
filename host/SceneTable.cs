// The scene data of the host, which plays Unity's part: each scene of the game by name, with the
// scripts its objects hold (a Type[] puts several scripts on one object), the list lengths the
// game's own data fixes, and which script answers for an interface several scripts implement.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class SceneTable
{
    static SceneDefinition Scene(params object[] objects) => new SceneDefinition(objects);

    /// <summary>A scene whose controller the back button finds through RunTimeBackButton, on the same object.</summary>
    static SceneDefinition Screen(Type controller, params object[] others)
    {
        var objects = new object[others.Length + 2];
        objects[0] = new[] { controller, typeof(RunTimeBackButton) };
        objects[1] = typeof(BackButtonController);
        others.CopyTo(objects, 2);
        return new SceneDefinition(objects);
    }

    public static void Register()
    {
        SceneManager.Register("Splash", Scene(typeof(SplashScreen), typeof(BackButtonController), typeof(ToastMessageScript)));
        SceneManager.Register("GameFirstScene", Scene(new[] { typeof(GameController), typeof(DataManager) }, typeof(Loader), typeof(AudioController), typeof(ShowDateChecker)));
        SceneManager.Register(Scenes.MAIN_MENU, Screen(typeof(MainMenuController)));
        SceneManager.Register(Scenes.STANDALONE_TUTORIAL, Scene(typeof(StandaloneTutorial), typeof(BackButtonController)));
        SceneManager.Register(Scenes.PLAYER_CREATION, Scene(typeof(PlayerCreationNew), typeof(BackButtonController)));
        SceneManager.Register(Scenes.DATA_LOAD_SCENE, Scene(typeof(DataLoadingController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.HOME_SCENE, Screen(typeof(HomeSceneController)));
        SceneManager.Register(Scenes.SEASON_START, Scene(typeof(SeasonStartController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.BOARD_OBJECTIVE_SS, Scene(typeof(BackButtonController)));
        SceneManager.Register(Scenes.LEAGUE_HOME, Screen(typeof(LeagueHome)));
        SceneManager.Register(Scenes.SQUAD_SELECTION, Screen(typeof(SquadSceneController)));
        SceneManager.Register(Scenes.CARD_SELECTION, Screen(typeof(GameCardSelectionController)));
        SceneManager.Register(Scenes.VS_SCREEN, Scene(typeof(VersusController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.TOSS_SELECTION, Screen(typeof(TossControllerNew)));
        SceneManager.Register(Scenes.LOADING, Scene(typeof(BackButtonController)));
        SceneManager.Register(Scenes.MATCH_SIM, Screen(typeof(MatchSimTemp)));
        SceneManager.Register(Scenes.MATCH_SIM_GUIDED, Scene(typeof(GuidedController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.MATCH_END_RESULT, Screen(typeof(MatchEndController)));
        SceneManager.Register(Scenes.PUBLIC_RELATION, Screen(typeof(PublicRelation)));
        SceneManager.Register(Scenes.TRAINING, Screen(typeof(TrainingControllers)));
        SceneManager.Register(Scenes.MERCHANDISE, Screen(typeof(MerchandiseControllerNew)));
        SceneManager.Register(Scenes.FACEBOOK, Scene(typeof(FacebookController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.CLUB_HOUSE, Screen(typeof(ClubHouseMainController)));
        SceneManager.Register(Scenes.TEAM_MANAGEMENT, Screen(typeof(TeamManagementController)));
        SceneManager.Register(Scenes.BUY_PLAYER, Screen(typeof(BuyPlayerController)));
        SceneManager.Register(Scenes.SELL_PLAYER, Screen(typeof(SellSegmentController)));
        SceneManager.Register(Scenes.LEADERBOARD, Screen(typeof(LeaderBoardController)));
        SceneManager.Register(Scenes.SHOP_SCENE, Screen(typeof(ShopManager)));
        SceneManager.Register(Scenes.ACHIEVEMENTS, Screen(typeof(AchievementSceneController)));
        SceneManager.Register(Scenes.CREDIT_SCENE, Scene(typeof(DragHandler), typeof(BackButtonController)));
        SceneManager.Register(Scenes.WORLD_RANK, Screen(typeof(WorldRanking)));
        SceneManager.Register(Scenes.TOURNAMENT_HOME, Scene(typeof(TournamentHome), typeof(BackButtonController)));
        SceneManager.Register(Scenes.LEAGUE_END, Scene(typeof(LeagueEndController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.LEAGUE_END_RANK, Scene(typeof(RankPointController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.SEASON_END_DEBRIF, Scene(typeof(SeasonEndDebrifController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.LEAGUE_STANDING, Scene(typeof(LeagueStandingController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.LEAGUE_REWARDS, Scene(typeof(LeagueRewardsController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.AFTER_SEASON_CELEBRATION, Scene(typeof(AfterSeasonsCelebrationController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.SEASON_END_CONGRATS, Scene(typeof(SeasonEndCongratesController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.SEASON_END_WORLD_RANKING, Scene(typeof(SeasonEndWorldRankingController), typeof(BackButtonController)));
        SceneManager.Register(Scenes.BOARD_OBJECTIVE_SE, Scene(typeof(ObjectiveControllerSE), typeof(BackButtonController)).With("ObjectiveControllerSE.objectiveList", 3));
    }
}
