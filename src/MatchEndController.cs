/*
 * Drives the match-end screen: on Start it fills both innings headers and top-scorer rows from the
 * stored match, writes the result text and, when the player won, shows a five-second celebration
 * banner. Awake caches its dependencies from the GameController singleton, and Start relies on
 * that having run. The next button hands off to the RewardController on the reward panel and
 * passes it the MatchReward from the match config. The screen registers as a back-button
 * subscriber, so the back key only shows a toast here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreData;
using ScoreCard;

public class MatchEndController : MonoBehaviour, IBackButtonSubscriber
{
    //! First Innings Header, used to show score details
    public InningsHeader firstInningsHeader;
    //! Second Innings Header, used to show score details
    public InningsHeader secondInningsHeader;

    //! GameObject of first innings batting scorecard, containing top scorers information
    public GameObject fIBattingSC;
    //! GameObject of first innings bowling scorecard, containing top scorers information
    public GameObject fIBowlingSC;
    //! GameObject of second innings batting scorecard, containing top scorers information
    public GameObject sIBattingSC;
    //! GameObject of second innings bowling scorecard, containing top scorers information
    public GameObject sIBowlingSC;

    //! Text to show the match result
    public Text winnerText;

    /// <summary>
    /// Wired in Start: a click plays a sound, asks the reward controller for its total and swaps
    /// the scorecard for the reward panel.
    /// </summary>
    public Button nextButton;

    //! ITeamManager to get team related information
    private ITeamManager teamManager;
    //! IPlayerManager to get player related information
    private IPlayerManager playerManager;
    //! IMatch to get match related information
    private IMatch match;

    //! IAudioController to control background and sound effect audios 
    private IAudioController audioController;

    //! Container of first innings batting scorecard top scorers row controllers
    private List<BattingSCRow> fIBattingSCRows;
    //! Container of first innings bowling scorecard top scorers row controllers
    private List<BowlingSCRow> fIBowlingSCRows;

    //! Container of second innings batting scorecard top scorers row controllers
    private List<BattingSCRow> sIBattingSCRows;
    //! Container of second innings bowling scorecard top scorers row controllers
    private List<BowlingSCRow> sIBowlingSCRows;
    //! GameController to get indipendent singleton object
    private GameController controller;

    /// <summary>
    /// These panels are toggled by GoToMatchReward and WinnerCelebrationPanel; the scorecard is
    /// hidden once the reward panel is shown.
    /// </summary>
    public GameObject scoreCardPanel;
    public GameObject rewardPanel;
    public GameObject winnerCelebrationPanel;
    /// <summary>
    /// Two-part banner text: the winning team name followed by "WON BY", and the margin with its
    /// unit.
    /// </summary>
    public Text winnerTeam;
    public Text winnerTeamChild;

    /// <summary>
    /// Taken from the reward panel in Awake; SetReward is called on it only when the player moves
    /// past the scorecard.
    /// </summary>
    private RewardController rewardController;
    private MatchReward rewardItems;

    /// <summary>
    /// Read once in Awake from the match reward; it decides whether the celebration banner is
    /// shown.
    /// </summary>
    private bool isWon;
    /// <summary>
    /// Unit for the winning margin, " Runs" or " Wickets", set by WinnerCelebrationPanel.
    /// </summary>
    private string suffix;

    private void Awake()
    {
        // Awake caches every manager so Start and the later handlers read them without looking
        // them up again.
        controller = GameController.Controller();

        teamManager = controller.DataManager.TeamManager;
        playerManager = controller.DataManager.PlayerManager;

        match = controller.DataManager.MatchConfig.match;

        // rewardPanel must carry a RewardController; it is fetched here even though the panel is
        // only shown later.
        rewardController = rewardPanel.GetComponent<RewardController>();
        audioController = AudioController.GetAudioController();

        isWon = controller.DataManager.MatchConfig.matchReward.isWon;
    }

    // Use this for initialization
    void Start()
    {
        audioController.PlayRegularBackground();

        // Registering routes the back key to BackPressed while this screen is up.
        BackButtonController.backController.AddSubscriber(this);
        // The row lists must be filled before ShowFISummary and ShowSISummary index into them
        // below.
        GrabFirstInningsEntries();
        GrabSecondInningsEntries();

        // The result string names the sides as "Home Team" and "Away Team"; those placeholders are
        // swapped for the real team names.
        string _result = match.MatchResult();

        _result = _result.Replace("Home Team", teamManager.getTeam(match.HomeTeamId).Name);
        _result = _result.Replace("Away Team", teamManager.getTeam(match.AwayTeamId).Name);

        winnerText.text = _result;

        // The side that batted first fills the first innings header, whether it is home or away.
        if (match.IsHomeBattingFirst)
        {
            ShowFISummary(teamManager.getTeam(match.HomeTeamId), match.HomeInningsSummary);
            ShowSISummary(teamManager.getTeam(match.AwayTeamId), match.AwayInningsSummary);
        }
        else
        {
            ShowFISummary(teamManager.getTeam(match.AwayTeamId), match.AwayInningsSummary);
            ShowSISummary(teamManager.getTeam(match.HomeTeamId), match.HomeInningsSummary);
        }

        nextButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.Scroll);
            rewardController.GetTotalBonus();
            GoToMatchReward();
        });

        // rewardItems is only read when the next button is clicked, so setting it after the
        // listener is attached is enough.
        SetRewardInfo();

        // Runs after the result text is set; on a win it starts the celebration coroutine and the
        // win sound.
        WinnerCelebrationPanel();


        //request for Ad
        IronSourceAdsController.AdsController.RequestOrShowAdMatchEnd();
    }

    private void SetRewardInfo()
    {
        rewardItems = controller.DataManager.MatchConfig.matchReward;
    }

    /// <summary>
    /// Initialize the first innings scorecard row controllers
    /// </summary>
    void GrabFirstInningsEntries()
    {
        fIBattingSCRows = new List<BattingSCRow>();
        // Every child of the scorecard GameObject is treated as one row, so the child count sets
        // how many top scorers are shown later.
        for (int i = 0; i < fIBattingSC.transform.childCount; i++)
        {
            fIBattingSCRows.Add(fIBattingSC.transform.GetChild(i).GetComponent<BattingSCRow>());
        }

        fIBowlingSCRows = new List<BowlingSCRow>();
        for (int i = 0; i < fIBowlingSC.transform.childCount; i++)
        {
            fIBowlingSCRows.Add(fIBowlingSC.transform.GetChild(i).GetComponent<BowlingSCRow>());
        }
    }

    /// <summary>
    /// Initialize the second innings scorecard row controllers
    /// </summary>
    void GrabSecondInningsEntries()
    {
        sIBattingSCRows = new List<BattingSCRow>();
        for (int i = 0; i < sIBattingSC.transform.childCount; i++)
        {
            sIBattingSCRows.Add(sIBattingSC.transform.GetChild(i).GetComponent<BattingSCRow>());
        }

        sIBowlingSCRows = new List<BowlingSCRow>();
        for (int i = 0; i < sIBowlingSC.transform.childCount; i++)
        {
            sIBowlingSCRows.Add(sIBowlingSC.transform.GetChild(i).GetComponent<BowlingSCRow>());
        }
    }

    /// <summary>
    /// Show the first innings score details
    /// </summary>
    public void ShowFISummary(ITeam team, InningsSummary inningsSummary)
    {
        Sprite icon = SpriteManager.spriteManager.GetCountryFlag(team.CountryName);
        // Overs are whole overs plus leftover balls: 125 balls give 125 / 6 = 20 and 125 % 6 = 5,
        // so "20.5".
        string over = inningsSummary.BattingScoreCard.TotalBall / 6 + "." + inningsSummary.BattingScoreCard.TotalBall % 6;
        // Score as runs/wickets, for example "187/6".
        string score = inningsSummary.BattingScoreCard.TotalRun + "/" + inningsSummary.BattingScoreCard.WicketGone;

        firstInningsHeader.ShowInfo(icon, team.Name, over, score);

        BattingScoreCard bScoreCard = inningsSummary.BattingScoreCard;
        BowlingScoreCard wScoreCard = inningsSummary.BowlingScoreCard;

        // The loop reads bScorers by row index, so the list must hold at least as many players as
        // there are rows.
        List<int> bScorers = bScoreCard.getTopScorers();

        for (int i = 0; i < fIBattingSCRows.Count; i++)
        {
            fIBattingSCRows[i].ShowInfo(playerManager.getPlayer(bScorers[i]), bScoreCard.getEntry(bScorers[i]));
        }

        List<int> wScorers = wScoreCard.getTopScorers();

        for (int i = 0; i < fIBowlingSCRows.Count; i++)
        {
            fIBowlingSCRows[i].ShowInfo(playerManager.getPlayer(wScorers[i]), wScoreCard.getEntry(wScorers[i]));
        }
    }

    /// <summary>
    /// Show the second innings score details
    /// </summary>
    public void ShowSISummary(ITeam team, InningsSummary inningsSummary)
    {
        Sprite icon = SpriteManager.spriteManager.GetCountryFlag(team.CountryName);
        string over = inningsSummary.BattingScoreCard.TotalBall / 6 + "." + inningsSummary.BattingScoreCard.TotalBall % 6;
        string score = inningsSummary.BattingScoreCard.TotalRun + "/" + inningsSummary.BattingScoreCard.WicketGone;

        // An all-out second innings shows only the runs: 187 for 10 becomes "187" instead of
        // "187/10".
        if (inningsSummary.BattingScoreCard.WicketGone == 10)
        {
            score = inningsSummary.BattingScoreCard.TotalRun.ToString();
        }

        secondInningsHeader.ShowInfo(icon, team.Name, over, score);

        BattingScoreCard bScoreCard = inningsSummary.BattingScoreCard;
        BowlingScoreCard wScoreCard = inningsSummary.BowlingScoreCard;

        List<int> bScorers = bScoreCard.getTopScorers();

        for (int i = 0; i < sIBattingSCRows.Count; i++)
        {
            sIBattingSCRows[i].ShowInfo(playerManager.getPlayer(bScorers[i]), bScoreCard.getEntry(bScorers[i]));
        }

        List<int> wScorers = wScoreCard.getTopScorers();

        // With a single bowler listed, the first row shows that bowler and the second row is
        // hidden; this branch expects at least two bowling rows.
        if (wScorers.Count != 1)
        {
            for (int i = 0; i < sIBowlingSCRows.Count; i++)
            {
                sIBowlingSCRows[i].ShowInfo(playerManager.getPlayer(wScorers[i]), wScoreCard.getEntry(wScorers[i]));
            }
        }
        else
        {
            sIBowlingSCRows[0].ShowInfo(playerManager.getPlayer(wScorers[0]), wScoreCard.getEntry(wScorers[0]));
            sIBowlingSCRows[1].gameObject.SetActive(false);
        }
    }

    void GoToMatchReward()
    {
        // Hides the scorecard, result text and next button before showing the reward panel and
        // handing it the stored MatchReward.
        scoreCardPanel.SetActive(false);
        winnerText.gameObject.SetActive(false);
        nextButton.gameObject.SetActive(false);

        rewardPanel.SetActive(true);
        rewardController.SetReward(rewardItems);

    }

    void WinnerCelebrationPanel()
    {
        string winner = string.Empty;
        int winBy = 0;
        // The margin is worked out for the game player's own team, so it describes a win by that
        // team.
        int gPlayerId = controller.DataManager.GamePlayer.TeamId;

        // A win while batting first is by runs; a win while chasing is by wickets in hand.
        if (match.IsHomeBattingFirst)
        {
            if (gPlayerId == match.HomeTeamId)
            {
                winner = teamManager.getTeam(match.HomeTeamId).Name;
                // For example, home 210 and away 180 give winBy 30 with " Runs".
                winBy = match.HomeInningsSummary.BattingScoreCard.TotalRun - match.AwayInningsSummary.BattingScoreCard.TotalRun;
                suffix = " Runs";

            }
            else
            {
                winner = teamManager.getTeam(match.AwayTeamId).Name;
                // Wickets in hand: 4 down gives 10 - 4 = 6 " Wickets".
                winBy = 10 - match.AwayInningsSummary.BattingScoreCard.WicketGone;
                suffix = " Wickets";

            }
        }
        else
        {
            if (gPlayerId == match.HomeTeamId)
            {
                winner = teamManager.getTeam(match.HomeTeamId).Name;
                winBy = 10 - match.HomeInningsSummary.BattingScoreCard.WicketGone;
                suffix = " Wickets";

            }
            else
            {
                winner = teamManager.getTeam(match.AwayTeamId).Name;
                winBy = match.AwayInningsSummary.BattingScoreCard.TotalRun - match.HomeInningsSummary.BattingScoreCard.TotalRun;
                suffix = " Runs";

            }
        }

        // The banner text is set and the coroutine started only on a win; on a loss the panel is
        // just hidden.
        if (isWon)
        {
            winnerTeam.text = winner + " WON BY ";
            winnerTeamChild.text = winBy + suffix;


            StartCoroutine(WinnerCelebration());
            audioController.PlayCommonSound(CommonSounds.MatchWon);
        }
        else
        {
            winnerCelebrationPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the celebration panel for five seconds of scaled game time, then hides it.
    /// </summary>
    IEnumerator WinnerCelebration()
    {
        winnerCelebrationPanel.SetActive(true);
        yield return new WaitForSeconds(5f);
        winnerCelebrationPanel.SetActive(false);

    }

    /// <summary>
    /// Called through IBackButtonSubscriber; the back key cannot leave this screen, and a toast
    /// says so.
    /// </summary>
    public void BackPressed()
    {
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }
}
