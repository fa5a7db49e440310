using System.Collections.Generic;
using CoreData;

/// <summary>
/// Keeps a side's batting order during a match and builds the choices of the next batsman and of
/// the next over's bowler.
/// </summary>
public class LineupHelper
{
    /// <summary>Overs one bowler may bowl in a T20 innings.</summary>
    private const int MAX_OVERS_PER_BOWLER = 4;
    /// <summary>Bowlers offered for an over, as many as the selection panel shows.</summary>
    private const int BOWLER_CHOICES = 7;

    private List<int> battingLineup;
    private List<int> bowlingLineup;
    private List<int> bowlerChoices;
    private IPlayerManager playerManager;
    private List<int> selectedBatsmen;
    private List<int> outBatsmen;
    private int oversSelected;
    private int lastBowlerId;

    /// <summary>
    /// Takes the batting side's order, the planned bowler of each over and the fielding side's
    /// players, for a new innings.
    /// </summary>
    public void Initiate(List<int> battingLineup, List<int> bowlingLineup, List<int> fieldingLineup, IPlayerManager playerManager)
    {
        this.battingLineup = new List<int>(battingLineup);
        this.bowlingLineup = new List<int>(bowlingLineup);
        this.playerManager = playerManager;
        selectedBatsmen = new List<int>();
        outBatsmen = new List<int>();
        oversSelected = 0;
        lastBowlerId = -1;

        // The planned bowlers first, then the best of the other fielders.
        bowlerChoices = new List<int>();
        for (int i = 0; i < bowlingLineup.Count; i++)
        {
            if (!bowlerChoices.Contains(bowlingLineup[i]))
            {
                bowlerChoices.Add(bowlingLineup[i]);
            }
        }
        List<IPlayer> byBowling = playerManager.sortedTeamPlayersByBowlingRating(fieldingLineup);
        for (int i = 0; i < byBowling.Count && bowlerChoices.Count < BOWLER_CHOICES; i++)
        {
            if (!bowlerChoices.Contains(byBowling[i].PlayerId))
            {
                bowlerChoices.Add(byBowling[i].PlayerId);
            }
        }
    }

    public void BatsmanOut(int playerId)
    {
        if (!outBatsmen.Contains(playerId))
        {
            outBatsmen.Add(playerId);
        }
    }

    public void BatsmanSelected(int playerId)
    {
        if (!selectedBatsmen.Contains(playerId))
        {
            selectedBatsmen.Add(playerId);
        }
    }

    public void BowlerSelected(int playerId)
    {
        lastBowlerId = playerId;
        oversSelected++;
    }

    /// <summary>
    /// The batting order as played: the batsmen sent in so far, in the order they came, then the
    /// rest in their original order.
    /// </summary>
    public List<int> GetUpdatedLineup()
    {
        List<int> lineup = new List<int>(selectedBatsmen);
        for (int i = 0; i < battingLineup.Count; i++)
        {
            if (!lineup.Contains(battingLineup[i]))
            {
                lineup.Add(battingLineup[i]);
            }
        }
        return lineup;
    }

    /// <summary>
    /// Every batsman of the side; only those yet to bat can be picked, and the first of them in
    /// the order is proposed.
    /// </summary>
    public NextPlayerData GetNextBatsmanSelectionConfig(int energyCost)
    {
        NextPlayerData data = new NextPlayerData
        {
            energyCost = energyCost,
            isBattingSelection = true,
            isManualSelectionActive = true,
            selectionTitle = selectedBatsmen.Count == 0 ? "Select Striker" : (selectedBatsmen.Count == 1 ? "Select Non Striker" : "Select Next Batsman"),
            playerList = new List<UIPlayer>()
        };
        bool proposed = false;
        List<int> lineup = GetUpdatedLineup();
        for (int i = 0; i < lineup.Count; i++)
        {
            bool hasBatted = selectedBatsmen.Contains(lineup[i]);
            bool isOut = outBatsmen.Contains(lineup[i]);
            UIPlayer uiPlayer = new UIPlayer
            {
                player = playerManager.getPlayer(lineup[i]),
                isAvailable = !hasBatted,
                isNotOut = hasBatted && !isOut,
                performanceText = !hasBatted ? "Yet to bat" : (isOut ? "Out" : "Batting")
            };
            data.playerList.Add(uiPlayer);
            if (!proposed && uiPlayer.isAvailable)
            {
                data.selectedPlayer = uiPlayer;
                proposed = true;
            }
        }
        if (!proposed && data.playerList.Count > 0)
        {
            data.selectedPlayer = data.playerList[0];
        }
        return data;
    }

    /// <summary>
    /// The bowlers who may bowl the next over: not the one who bowled the last over, and none
    /// past his quota. The over's planned bowler is proposed when he may bowl.
    /// </summary>
    public NextPlayerData GetBowlerSelectionConfig(int over, int energyCost, ScoreCard.BowlingScoreCard bowlingScoreCard)
    {
        NextPlayerData data = new NextPlayerData
        {
            energyCost = energyCost,
            isBattingSelection = false,
            isManualSelectionActive = true,
            selectionTitle = "Select Bowler for over " + (oversSelected + 1),
            playerList = new List<UIPlayer>()
        };
        int plannedBowler = oversSelected < bowlingLineup.Count ? bowlingLineup[oversSelected] : -1;
        int firstAvailable = -1;
        int plannedIndex = -1;
        for (int i = 0; i < bowlerChoices.Count; i++)
        {
            ScoreCard.BowlingSCEntry entry = bowlingScoreCard.getEntry(bowlerChoices[i]);
            int oversBowled = entry == null ? 0 : (entry.BallDone + 5) / 6;
            bool available = bowlerChoices[i] != lastBowlerId && oversBowled < MAX_OVERS_PER_BOWLER;
            data.playerList.Add(new UIPlayer
            {
                player = playerManager.getPlayer(bowlerChoices[i]),
                isAvailable = available,
                isNotOut = false,
                performanceText = entry == null ? "0 - 0 (0.0)" : entry.Stat()
            });
            if (available && firstAvailable == -1)
            {
                firstAvailable = i;
            }
            if (available && bowlerChoices[i] == plannedBowler)
            {
                plannedIndex = i;
            }
        }
        int proposed = plannedIndex != -1 ? plannedIndex : (firstAvailable != -1 ? firstAvailable : 0);
        data.selectedPlayer = data.playerList[proposed];
        return data;
    }
}
