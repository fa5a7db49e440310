/*
 * Drives the league rewards screen. It reads the player's team, the player's season stats and the
 * league's best batsman and bowler, then writes them into the summary texts and three detail
 * sub-panels. The detail panel stays hidden until a detail button opens it with one sub-panel. The
 * share button posts a screenshot. Continue uses the league position, found by sorting the team
 * manager by points and looking up the player's team, to choose between the celebration and the
 * world ranking.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;
using UnityEngine;

public class LeagueRewardsController : MonoBehaviour
{

    public SeasonEndUIManager uiManager;
    public SeasonEndDetailPanel detailPanel;
    GameController controller;
    GamePlayer gamePlayer;
    IPlayerManager playerManager;

    /// <summary>
    /// SetBestPlayerDetail fills these names, and SetRewardvalues and BestPlayerDetailButton read
    /// them, so that method must run first.
    /// </summary>
    string bestBatsmanName;
    string bestBowlerName;
    ITeam team;

    private void Awake()
    {
        // These are resolved in Awake so that Start and the click handlers can use them without
        // further lookups.
        controller = GameController.Controller();
        gamePlayer = controller.DataManager.GamePlayer;
        team = controller.DataManager.TeamManager.getTeam(gamePlayer.TeamId);
        playerManager = controller.DataManager.PlayerManager;
    }

    // Start is called before the first frame update
    void Start()
    {
        SetUpAllInfosIntheScene();
        ButtonInteraction();
    }

    private void SetRewardvalues()
    {
        // Wins and losses come from the player's team, while runs, wickets and earnings come from
        // the player's own histories and season stats.
        uiManager.won.text = team.NumberOfWins.ToString();
        uiManager.lost.text = team.NumberOfLoss.ToString();
        uiManager.leaguePosition.text = GetLeaguePosition().ToString();

        uiManager.userName.text = gamePlayer.Name;
        uiManager.userRuns.text = gamePlayer.BattingHistory.Run.ToString();
        uiManager.userWickets.text = gamePlayer.BowlingHistory.Wicket.ToString();
        // Format "F" prints fixed-point numbers, with two decimals under the invariant culture, so
        // 7.5 shows as 7.50.
        uiManager.userBowlingStrikeRate.text = gamePlayer.BowlingHistory.StrikeRate.ToString("F");
        uiManager.userHighestScore.text = gamePlayer.BattingHistory.BestRun.ToString();

        uiManager.facilityUpgraded.text = gamePlayer.SeasonStat.TotalFacilityUpdated.ToString();
        uiManager.training.text = gamePlayer.SeasonStat.TotalPlayerTrained.ToString();
        uiManager.totalEarning.text = gamePlayer.SeasonStat.EarningReport.GetTotalEarning().ToString();

        uiManager.bestBatsmanName.text = bestBatsmanName;
        uiManager.bestBowlerName.text = bestBowlerName;

    }

    private int GetLeaguePosition()
    {
        // Sorting comes first because the position lookup reads the team manager's current order.
        // ContinueButtonActivity compares the result against 3.
        controller.DataManager.TeamManager.SortByPoint();
        int position = controller.DataManager.TeamManager.GetGamePlayerTeamPostion(controller.DataManager.GamePlayer.TeamId);
        return position;
    }

    private void SetUserDetail()
    {
        detailPanel.user.batsmanMatchPlayed.text = gamePlayer.BattingHistory.Innings.ToString();
        detailPanel.user.batsmanTotalRun.text = gamePlayer.BattingHistory.Run.ToString();
        detailPanel.user.batsmanStrikeRate.text = gamePlayer.BattingHistory.StrikeRate.ToString("F");
        detailPanel.user.batsmanAverage.text = gamePlayer.BattingHistory.Average.ToString("F");
        detailPanel.user.batsmanFifty.text = gamePlayer.BattingHistory.Fifties.ToString();
        detailPanel.user.batsmanHundred.text = gamePlayer.BattingHistory.Hundreds.ToString();
        detailPanel.user.batsmanBestScore.text = gamePlayer.BattingHistory.BestRun.ToString();

        detailPanel.user.bowlerMatchPlayed.text = gamePlayer.BowlingHistory.TotalOver().ToString();
        detailPanel.user.bowlerTotalWicket.text = gamePlayer.BowlingHistory.Wicket.ToString();
        detailPanel.user.bowlerEcon.text = gamePlayer.BowlingHistory.EconomyRate.ToString("F");
        detailPanel.user.bowlerAverage.text = gamePlayer.BowlingHistory.Average.ToString("F");
        detailPanel.user.bowler5Ws.text = gamePlayer.BowlingHistory.FiveWickets.ToString();

    }

    private void SetBestPlayerDetail()
    {
        // The names go into fields so the summary and the best-player panel can show them later
        // without calling the player manager again.
        IPlayer bestBatsmanIPlayer = playerManager.GetBestBatsman();
        IPlayer bestBowlerIPlayer = playerManager.GetBestBowler();
        bestBatsmanName = bestBatsmanIPlayer.Name;
        bestBowlerName = bestBowlerIPlayer.Name;

        detailPanel.bestPlayer.batsmanTotalRun.text = bestBatsmanIPlayer.BattingHistory.Run.ToString();
        detailPanel.bestPlayer.batsmanStrikeRate.text = bestBatsmanIPlayer.BattingHistory.StrikeRate.ToString("F");
        detailPanel.bestPlayer.batsmanAverage.text = bestBatsmanIPlayer.BattingHistory.Average.ToString("F");
        detailPanel.bestPlayer.batsmanFifty.text = bestBatsmanIPlayer.BattingHistory.Fifties.ToString();
        detailPanel.bestPlayer.batsmanHundred.text = bestBatsmanIPlayer.BattingHistory.Hundreds.ToString();
        detailPanel.bestPlayer.batsmanBestScore.text = bestBatsmanIPlayer.BattingHistory.BestRun.ToString();

        // Batting figures come from the best batsman and bowling figures from the best bowler, so
        // this one panel describes two players.
        detailPanel.bestPlayer.bowlerTotalWicket.text = bestBowlerIPlayer.BowlingHistory.Wicket.ToString();
        detailPanel.bestPlayer.bowlerEcon.text = bestBowlerIPlayer.BowlingHistory.EconomyRate.ToString("F");
        detailPanel.bestPlayer.bowlerAverage.text = bestBowlerIPlayer.BowlingHistory.Average.ToString("F");
        detailPanel.bestPlayer.bowler5Ws.text = bestBowlerIPlayer.BowlingHistory.FiveWickets.ToString();
    }

    private void SetMiscellaneousDetail()
    {
        detailPanel.miscellaneous.facilityUpgraded.text = gamePlayer.SeasonStat.TotalFacilityUpdated.ToString();
        detailPanel.miscellaneous.playerTrained.text = gamePlayer.SeasonStat.TotalPlayerTrained.ToString();
        // Each earning source is listed separately here, while the summary shows only
        // GetTotalEarning().
        detailPanel.miscellaneous.fromMatches.text = gamePlayer.SeasonStat.EarningReport.MatchEarning.ToString();
        detailPanel.miscellaneous.fromPR.text = gamePlayer.SeasonStat.EarningReport.PrEarning.ToString();
        detailPanel.miscellaneous.fromMerchandise.text = gamePlayer.SeasonStat.EarningReport.MerchandiseEarning.ToString();
        detailPanel.miscellaneous.fromVideos.text = gamePlayer.SeasonStat.EarningReport.VideoEarning.ToString();
        detailPanel.miscellaneous.fromSelling.text = gamePlayer.SeasonStat.EarningReport.SellingPlayerEarning.ToString();
        detailPanel.miscellaneous.fromSocialMedia.text = gamePlayer.SeasonStat.EarningReport.SocialMediaEarning.ToString();
    }


    private void SetUpAllInfosIntheScene()
    {
        // SetBestPlayerDetail must come before SetRewardvalues, which copies the names it stores.
        // All panels are filled while hidden, so opening one later only switches sub-panels.
        SetUserDetail();
        SetBestPlayerDetail();
        SetMiscellaneousDetail();
        SetRewardvalues();
        // Both the sub-panels and the container start hidden. Each detail handler turns on the
        // container and then one sub-panel.
        detailPanel.DisableAllPanels();
        detailPanel.gameObject.SetActive(false);

    }

    private void UserDetailButton()
    {
        // The container must be reactivated on every open because the back button in
        // SeasonEndDetailPanel deactivates it.
        detailPanel.gameObject.SetActive(true);
        detailPanel.user.playerName.text = gamePlayer.Name;
        detailPanel.user.SelectBatsman();
        detailPanel.EnableUserPanel();
    }

    private void MiscelleneousDetailButton()
    {
        detailPanel.gameObject.SetActive(true);
        detailPanel.EnableMiscellaneous();
    }

    private void BestPlayerDetailButton()
    {
        detailPanel.gameObject.SetActive(true);
        // Both stored names are passed in, and the batsman's name is shown first to match
        // SelectBatsman.
        detailPanel.bestPlayer.SetBestPlayer(bestBatsmanName, bestBowlerName);
        detailPanel.bestPlayer.playerName.text = bestBatsmanName;
        detailPanel.bestPlayer.SelectBatsman();
        detailPanel.EnableBestPlayer();
    }

    private void ButtonInteraction()
    {
        // Listeners are added once from Start. Calling ButtonInteraction again would add a second
        // handler to every button.
        uiManager.userButton.onClick.AddListener(() =>
        {
            UserDetailButton();
        });
        uiManager.bestPlayerButton.onClick.AddListener(() =>
        {
            BestPlayerDetailButton();
        });
        uiManager.miscellaneousButton.onClick.AddListener(() =>
        {
            MiscelleneousDetailButton();
        });
        uiManager.continueButton.onClick.AddListener(() =>
        {
            ContinueButtonActivity();
        });
        // Sharing runs as a coroutine so the half-second wait between connecting and sharing does
        // not block the frame.
        uiManager.shareButton.onClick.AddListener(() => {
            StartCoroutine(shareToFacebook());
        });
    }

    IEnumerator shareToFacebook() {
        FacebookManager.instance.ConnectToFacebook();
        yield return new WaitForSeconds(0.5f);
        FacebookManager.instance.ShareScreenShot();
    }

    private void ContinueButtonActivity()
    {

        // Positions 1 to 3 go to the celebration, and 4 or higher go straight to the world
        // ranking. For example, position 3 celebrates and position 4 does not.
        int position = GetLeaguePosition();
        if (position > 3)
        {
            controller.GoToSeasonEndWorldRanking();
        }
        else
        {
            controller.GoToAfterSeasonCelebration();
        }
    }
}
