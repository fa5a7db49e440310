/*
 * Player statistics panel. Start resolves the player, team and division data, wires the close and
 * share buttons, fills every text once, submits a leaderboard entry and then hides the panel. The
 * figures therefore reflect the data at Start and are not refreshed when the panel is shown again.
 */
using System.Collections;
using CoreData;
using UnityEngine;
using UnityEngine.UI;
using static LeaderboardController;

public class UserStatUI : MonoBehaviour, IBackButtonSubscriber
{
    GameController gameController;
    GamePlayer gamePlayer;
    DataManager dataManager;
    IDivisionManager IDivisionManager;
    ITeam gamePlayerTeam;

    public Text worldRanking;
    public Text PlayerTopName;
    public Image CountryImage;
    public Text PlayerName;
    public Text TeamName;
    public Text NoOfCenturies;
    public Text NoOfFifties;
    public Text NoOfSixes;
    public Text NoOfFours;
    public Text NoOfCoin;
    public Text NoOfPecha;
    public Text NoOfEnergy;

    [Header("Batting Stats")]
    public Text TotalRuns;
    public Text Avergae;
    public Text Strikerate;
    public Text HighScore;

    [Header("Bowling Stats")]
    public Text balls;
    public Text bowlingAvg;
    public Text economyRate;
    public Text wicket;

    [Header("Misc")]
    public Text NoOfInnings;
    public Text NoOfMatchesWon;
    public Text NoOfMatchesLost;
    public Text NoOfCombosHit;

    public Button closeButton;

    public Button shareButton;

    IAudioController audioController;

    ILeaderboardController leaderboardController;
    void Start()
    {
        gameController = GameController.Controller();
        audioController = AudioController.GetAudioController();
        leaderboardController = gameController.DataManager.LeaderboardController;
        dataManager = gameController.DataManager;
        gamePlayer = dataManager.GamePlayer;
        // The team is found by the player's team id. FillData and AddToLeaderBoard read the name,
        // wins, losses and matches from it.
        gamePlayerTeam = dataManager.TeamManager.getTeam(gamePlayer.TeamId);
        IDivisionManager = gameController.DataManager.DivisionManager;

        // Close plays the back sound, hides the panel and re-registers the back scene subscriber,
        // matching BackPressed.
        this.closeButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.BackButton);
            gameObject.SetActive(false);
            BackButtonController.backController.AddBackSceneSuscriber();
        });

        this.shareButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            // The share coroutine runs on this object, so deactivating the panel stops it.
            StartCoroutine(shareToFacebook());

        });

        FillData();
        AddToLeaderBoard();

        // The panel is hidden only after its texts are set and the entry is submitted, so it
        // starts hidden but already filled.
        gameObject.SetActive(false);
        

    }

    

    void FillData()
    {
        worldRanking.text = IDivisionManager.GetCurrentWorldRank().ToString();
        CountryImage.sprite = SpriteManager.spriteManager.GetCountryFlag(gamePlayer.PlayingCountry);
        PlayerTopName.text = gamePlayer.Name + "'s Statistics";
        PlayerName.text = gamePlayer.Name;
        TeamName.text = gamePlayerTeam.Name;
        NoOfCenturies.text = gamePlayer.BattingHistory.Hundreds.ToString();
        NoOfFifties.text = gamePlayer.BattingHistory.Fifties.ToString();
        NoOfSixes.text = gamePlayer.BattingHistory.Sixs.ToString();
        NoOfFours.text = gamePlayer.BattingHistory.Fours.ToString();
        NoOfCoin.text = gamePlayer.Inventory.TotalCoin.ToString();
        NoOfPecha.text = gamePlayer.Inventory.TotalPechanium.ToString();
        NoOfEnergy.text = gamePlayer.Energy.CurrentEnergy.ToString();
        NoOfInnings.text = gamePlayer.BattingHistory.Innings.ToString();
        TotalRuns.text = gamePlayer.BattingHistory.Run.ToString();
        // A NaN would print as "NaN", so it shows as 0. Other values get two decimals, so 37.456
        // becomes 37.46.
        if (float.IsNaN(gamePlayer.BattingHistory.Average))
        {
            Avergae.text = "0";
        }
        else
        {
            Avergae.text = gamePlayer.BattingHistory.Average.ToString("0.00");
        }

        if (float.IsNaN(gamePlayer.BattingHistory.StrikeRate))
        {
            Strikerate.text = "0";
        }

        else
        {
            Strikerate.text = gamePlayer.BattingHistory.StrikeRate.ToString("0.00");
        }
        HighScore.text = gamePlayer.BattingHistory.BestRun.ToString();

        balls.text = gamePlayer.BowlingHistory.Ball.ToString();
        
        // The same NaN rule applies to both bowling rates: NaN shows 0, and other values get two
        // decimals, so 6 becomes 6.00.
        if (float.IsNaN(gamePlayer.BowlingHistory.Average))
        {
            bowlingAvg.text = "0";
        }
        else
        {
            bowlingAvg.text = gamePlayer.BowlingHistory.Average.ToString("0.00");
        }

        if (float.IsNaN(gamePlayer.BowlingHistory.EconomyRate))
        {
            economyRate.text = "0";
        }

        else
        {
            economyRate.text = gamePlayer.BowlingHistory.EconomyRate.ToString("0.00");
        }

        wicket.text = gamePlayer.BowlingHistory.Wicket.ToString();
        // Wins and losses come from the team record, not from the player's histories.
        NoOfMatchesWon.text = gamePlayerTeam.NumberOfWins.ToString();
        NoOfMatchesLost.text = gamePlayerTeam.NumberOfLoss.ToString();
        NoOfCombosHit.text = gamePlayer.TotalCombo.ToString();
    }

    /// <summary>
    /// Builds one entry that mixes team totals (matches played and won) with the player's runs,
    /// wickets and coins, and passes it to the leaderboard controller. It is called only from
    /// Start.
    /// </summary>
    void AddToLeaderBoard()
    {
        Leaderboard leaderboard = new Leaderboard()
        {
            matchesPlayed = gamePlayerTeam.NumberOfMatches,
            matchesWon = gamePlayerTeam.NumberOfWins,
            runsScored = gamePlayer.BattingHistory.Run,
            wicketsTaken = gamePlayer.BowlingHistory.Wicket,
            coinsEarned = gamePlayer.Inventory.TotalCoin
        };

        leaderboardController.OnAddScoreToLeaderBorad(leaderboard);

    }

    

    /// <summary>
    /// Starts the Facebook connection, waits a fixed half second rather than for a result, and then
    /// shares a screenshot.
    /// </summary>
    private IEnumerator shareToFacebook()
    {
        FacebookManager.instance.ConnectToFacebook();
        yield return new WaitForSeconds(0.5f);
        FacebookManager.instance.ShareScreenShot();
    }
    /// <summary>
    /// Re-registers the back scene subscriber and hides the panel, like the close button but
    /// without the sound.
    /// </summary>
    public void BackPressed()
    {
        BackButtonController.backController.AddBackSceneSuscriber();
        transform.gameObject.SetActive(false);
    }

  
}
