/*
 * Turns the player's currency, energy, match record and squad ratings into JSON, and restores
 * currency from it. The constructor captures the inventory, game player and own team once, so both
 * methods keep using those objects even if DataManager later points elsewhere.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerDataLoader
{

    private PlayerData playerData;
    private CoreData.Inventory inventory;
    private CoreData.GamePlayer gamePlayer;
    private CoreData.ITeam gamePlayerTeam;
    private DataManager dataManager;

    public PlayerDataLoader(DataManager datamanager)
    {
        this.dataManager = datamanager;
        inventory = dataManager.GamePlayer.Inventory;
        gamePlayer = dataManager.GamePlayer;
        gamePlayerTeam = dataManager.TeamManager.getTeam(gamePlayer.TeamId);
    }

    /// <summary>
    /// Numbers are written as strings with ToString, and squad members appear in the order of the
    /// team's id list, with trailing whitespace trimmed from each name.
    /// </summary>
    public string GetPlayerData()
    {
        playerData = new PlayerData();
        playerData.pechanium = inventory.TotalPechanium.ToString();
        playerData.coin = inventory.TotalCoin.ToString();
        playerData.energy = dataManager.GamePlayer.Energy.CurrentEnergy.ToString();

        playerData.matchWon = gamePlayerTeam.NumberOfWins.ToString();
        playerData.matchLost = gamePlayerTeam.NumberOfLoss.ToString();

        playerData.playerList = new List<PlayerStat>();
        for (int i = 0; i < gamePlayerTeam.AllPlayers.Count; i++)
        {
            CoreData.IPlayer player = dataManager.PlayerManager.getPlayer(gamePlayerTeam.AllPlayers[i]);

            PlayerStat playerStat = new PlayerStat();

            playerStat.playerId = player.PlayerId.ToString();
            playerStat.playerName = player.Name.TrimEnd();
            playerStat.battingRating = player.PlayerSkill.getBattingRating().ToString();
            playerStat.bowlingRating = player.PlayerSkill.getBowlingRating().ToString();
            playerData.playerList.Add(playerStat);
            
        }
        string resultJson = JsonUtility.ToJson(playerData);
        return resultJson;
    }

    /// <summary>
    /// Only coin and pechanium are restored; energy, wins, losses and the player list in the JSON
    /// are ignored. int.Parse throws if either value is missing or is not a whole number.
    /// </summary>
    public void RestorePlayerData(string playerDataJson)
    {
        PlayerData  playerDataRestored= JsonUtility.FromJson<PlayerData>(playerDataJson);
        inventory.TotalCoin =int.Parse(playerDataRestored.coin );
        inventory.TotalPechanium = int.Parse(playerDataRestored.pechanium);
    }

}
