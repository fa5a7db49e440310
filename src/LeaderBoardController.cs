/*
 * Shows the manager's own standing for matches won, runs, wickets and coins, and opens the Play
 * Games leaderboards. Awake fetches the game controller and audio. Start reads the four figures
 * from the saved player and his team once, wires each board's button to its id, and registers for
 * the back key. Both the back key and the on-screen back button end in BackPressed, which returns
 * home.
 */
using CoreData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The leaderboards screen: the manager's own figure on each of the games service's leaderboards,
/// a button that opens each board there, and one that opens them all.
/// </summary>
public class LeaderBoardController : MonoBehaviour, IBackButtonSubscriber
{
    public Text matchesWon;
    public Text runsScored;
    public Text wicketsTaken;
    public Text coinsEarned;

    public Button matchesWonButton;
    public Button runsScoredButton;
    public Button wicketsTakenButton;
    public Button coinsEarnedButton;
    public Button allButton;
    public Button backButton;

    private GameController controller;
    private IAudioController audioController;

    void Awake()
    {
        controller = GameController.Controller();
        audioController = AudioController.GetAudioController();
    }

    void Start()
    {
        // The same figures the stats panel submits to the leaderboards.
        GamePlayer gamePlayer = controller.DataManager.GamePlayer;
        ITeam team = controller.DataManager.TeamManager.getTeam(gamePlayer.TeamId);
        // Read only here, so the figures stay as they were when the screen opened.
        matchesWon.text = team.NumberOfWins.ToString();
        runsScored.text = gamePlayer.BattingHistory.Run.ToString();
        wicketsTaken.text = gamePlayer.BowlingHistory.Wicket.ToString();
        coinsEarned.text = gamePlayer.Inventory.TotalCoin.ToString();

        matchesWonButton.onClick.AddListener(() => OpenLeaderBoard(GPGSIds.leaderboard_matches_won));
        runsScoredButton.onClick.AddListener(() => OpenLeaderBoard(GPGSIds.leaderboard_runs_scored));
        wicketsTakenButton.onClick.AddListener(() => OpenLeaderBoard(GPGSIds.leaderboard_wickets_taken));
        coinsEarnedButton.onClick.AddListener(() => OpenLeaderBoard(GPGSIds.leaderboard_coins_earned));
        allButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            // Unlike the other buttons, this opens the list of every board rather than one by id.
            GPGSProvider.GetPlayServices().ShowLeaderboardUI();
        });
        backButton.onClick.AddListener(() =>
        {
            BackPressed();
        });

        // From here the back key reaches BackPressed through the BackButtonController.
        BackButtonController.backController.AddSubscriber(this);
    }

    void OpenLeaderBoard(string leaderboardId)
    {
        // Every board button plays the tap sound before handing its id to the shared services
        // instance from GPGSProvider.
        audioController.PlayCommonSound(CommonSounds.ButtonTap);
        GPGSProvider.GetPlayServices().OpenLeaderBoard(leaderboardId);
    }

    public void BackPressed()
    {
        audioController.PlayCommonSound(CommonSounds.BackButton);
        controller.GoToHomeScene();
    }
}
