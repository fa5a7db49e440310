/*
 * Creates and wires the game's core data: cached managers, teams, players, facilities, and the
 * country and division setup. The team, player and fixture managers are lazily created static
 * singletons that ClearManagers resets. The division and country managers are stored only when
 * GetDivisionManager and GetCountryManager run. InitTeamsAndsPlayers, PlayerConfigUpdate and
 * InitTeamsAndsPlayersAfterSeasonEnd all read the static country manager, and InitTeamsAndsPlayers
 * also reads the static division manager, so GetCountryManager and then GetDivisionManager must be
 * called before them. Team setup copies each PreTeam of the player's league level into a new Team
 * and fills it with players built from that team's player configs.
 */
using UnityEngine;
using System.Collections.Generic;

public class Factory {


    /// <summary>
    /// These are the cached instances returned by the get methods below; divisionManager and
    /// countryManager have no lazy getter and stay null until GetDivisionManager and
    /// GetCountryManager assign them.
    /// </summary>
    private static CoreData.TeamManager teamManager;
    private static CoreData.PlayerManager playerManager;
    private static  CoreData.FixtureManager fixtureManager;
    private static CoreData.DivisionManager divisionManager;
    private static CoreData.CountryManager countryManager;
    /// <summary>
    /// Every generated team gets exactly this many players, so each team's player config list needs
    /// at least 15 entries, or the List indexer throws ArgumentOutOfRangeException.
    /// </summary>
    private const int NO_OF_PLAYERS_IN_A_TEAM = 15;
   
    /// <summary>
    /// Creates the manager on the first call and returns that same instance afterwards, until
    /// ClearManagers sets the field back to null.
    /// </summary>
    public static CoreData.TeamManager getTeamManager()
    {
        if (teamManager == null)
        {
            teamManager = new CoreData.TeamManager();
        }

        return teamManager;
    }
    public static CoreData.PlayerManager getPlayerManager()
    {
        if (playerManager == null)
        {
            playerManager = new CoreData.PlayerManager();
        }

        return playerManager;
    }
    public static CoreData.FixtureManager getFixtureManager()
    {
        if (fixtureManager == null) {
            fixtureManager = new CoreData.FixtureManager();
        }
        return fixtureManager;
    }
    /// <summary>
    /// Drops only the three lazily created managers, so the division and country managers survive,
    /// and the next getter call builds a new manager.
    /// </summary>
    public static void ClearManagers()
    {
        teamManager = null;
        playerManager = null;
        fixtureManager = null;
    }

    /// <summary>
    /// The parameters teamManager and playerManager hide the static fields of the same names, so
    /// teams and players go into the managers passed in, while divisionManager and countryManager
    /// here are the static fields.
    /// </summary>
    public static void InitTeamsAndsPlayers(CoreData.TeamManager teamManager ,  CoreData.IPlayerManager playerManager, CoreData.GamePlayer gamePlayer)
    {
        CoreData.LeagueLevel leagueLevel = gamePlayer.LeagueLevel;
        List<CoreData.IPreTeam> teams = divisionManager.GetTeamByDivision(leagueLevel);
        // The player's team id is taken from the first entry of the division manager's full
        // AllTeams list, not from teams, which is filtered to this league level.
        gamePlayer.TeamId = divisionManager.AllTeams[0].TeamId;
        for (int j = 0; j < teams.Count; j++)
        {
                CoreData.Team team = getTeam(teams[j].Name, teams[j].TeamId);
                team.CountryName = teams[j].CountryName;
                team.WorldRankPoint = teams[j].WorldRankPoint;
                team.TeamStrength = teams[j].TeamStrength;
                team.ShortName = teams[j].ShortName;
                team.LeagueLevel = leagueLevel;
                // Configs are looked up by the team's full name, the same key GetCountryManager
                // stored them under.
                List<PlayerConfig> playerNames = countryManager.GetPlayerConfigs(team.Name);
                for (int i = 0; i < NO_OF_PLAYERS_IN_A_TEAM; i++)
                {
                    
                    // Ids come from the player manager rather than from the loop index i; each
                    // player is added to the manager before its id is linked to the team.
                    int playerId = playerManager.GetPlayerIdToAssign();
                    string playerName = playerNames[i].playerName;
                    CoreData.Player player = getPlayer(playerName, playerId);
                    player.PlayerHand = playerNames[i].playerHand;
                    player.BowlerType = playerNames[i].bowlerType;

                    playerManager.AddPlayer(player);
                    team.AddPlayerId(player.PlayerId);
                }
                teamManager.AddTeam(team);
                // The finished Team is also handed to the division manager, alongside the PreTeam
                // entries that GetDivisionManager added.
                divisionManager.AddTeam(team);
            
        }
    }
    /// <summary>
    /// Renames and retypes the players of the player's own team from the default player list for
    /// PlayingCountry, pairing them by position: player i takes config i, so the config list must
    /// be at least as long as the team. It uses the static team and player managers, so
    /// getTeamManager and getPlayerManager must have created them first.
    /// </summary>
    public static void PlayerConfigUpdate(CoreData.GamePlayer gamePlayer)
    {
        CoreData.ITeam ownTeam = teamManager.getTeam(gamePlayer.TeamId);
        List<int> playerIds = ownTeam.AllPlayers;
        List<PlayerConfig> playerNames = countryManager.GetDefaultPlayersName(gamePlayer.PlayingCountry);
        for(int i=0; i<playerIds.Count; i++)
        {
            CoreData.IPlayer player = playerManager.getPlayer(playerIds[i]);
            player.Name = playerNames[i].playerName;
            player.PlayerType = playerNames[i].playerType;
            player.PlayerHand = playerNames[i].playerHand;
            player.BowlerType = playerNames[i].bowlerType;
        }
    }

    /// <summary>
    /// Rebuilds the league for a new season while keeping the player's own squad, whose players are
    /// renumbered 0 to n-1; every other team of the current level is recreated with fifteen new
    /// players.
    /// </summary>
    public static void InitTeamsAndsPlayersAfterSeasonEnd(DataManager dataManager)
    {
        // These locals come from dataManager and hide the static fields, but countryManager
        // further down is still the static field set by GetCountryManager.
        CoreData.IDivisionManager divisionManager = dataManager.DivisionManager;
        CoreData.GamePlayer gamePlayer = dataManager.GamePlayer;
        CoreData.ITeamManager teamManager =dataManager.TeamManager;
        CoreData.IPlayerManager playerManager = dataManager.PlayerManager;


        CoreData.LeagueLevel leagueLevel = gamePlayer.LeagueLevel;
        List<CoreData.IPreTeam> teams = divisionManager.GetTeamByDivision(leagueLevel);

        CoreData.ITeam gamePlayerTeam = teamManager.getTeam(gamePlayer.TeamId);
        List<int> playerIds = gamePlayerTeam.AllPlayers;
        List<CoreData.IPlayer> players = new List<CoreData.IPlayer>();
        // Each player is fetched by its old id and given its position as its new id, so ids 17,
        // 42, 5 become 0, 1, 2; this loop must run before the player manager is cleared below,
        // because it reads players through the old ids.
        for (int i = 0; i < playerIds.Count; i++)
        {
            CoreData.IPlayer player = playerManager.getPlayer(playerIds[i]);
            player.PlayerId = i;
            players.Add(player);
        }

        // The players list holds the player objects themselves, so clearing the id list loses
        // nothing; the list is refilled with 0 to n-1 to match the new PlayerId values in the same
        // order.
        gamePlayerTeam.AllPlayers.Clear();
        //Assignning a new id to all players as players are removing every season end
        for (int i = 0; i < players.Count; i++)
        {
            gamePlayerTeam.AllPlayers.Add(i);
        }
        
        // All other teams are dropped and only the player's team is re-added, so the loop below
        // has to add back every remaining team of the level; teams from other levels are not
        // rebuilt.
        teamManager.TeamList.Clear();
        teamManager.AddTeam(gamePlayerTeam);
        playerManager.ClearPlayermanager();
        playerManager.AddPlayers(players);

        //Generate new team and players
        for (int j = 0; j < teams.Count; j++)
        { 
            // Skips the player's own team so that it is not recreated over the squad that was
            // kept.
            if (gamePlayer.TeamId != teams[j].TeamId)
            {

                CoreData.Team team = getTeam(teams[j].Name, teams[j].TeamId);
                team.CountryName = teams[j].CountryName;
                team.WorldRankPoint = teams[j].WorldRankPoint;
                team.TeamStrength = teams[j].TeamStrength;
                team.ShortName = teams[j].ShortName;
                team.LeagueLevel = leagueLevel;
                // Points are reset only on recreated teams; the player's team keeps its totals and
                // record.
                team.Points = 0;
                team.PointFromLeague = 0;
                team.PointFromTournament = 0;
                List<PlayerConfig> playerNames = countryManager.GetPlayerConfigs(team.Name);
                //now assigning new players
                for (int i = 0; i < NO_OF_PLAYERS_IN_A_TEAM; i++)
                {
                    if(team.TeamId!= gamePlayer.TeamId)
                    { 
                        // New ids are drawn from the player manager after it was cleared and
                        // refilled with the renumbered squad.
                        int playerId = playerManager.GetPlayerIdToAssign();
                        string playerName = playerNames[i].playerName;
                        CoreData.Player player = getPlayer(playerName, playerId);
                        player.PlayerHand = playerNames[i].playerHand;
                        player.BowlerType = playerNames[i].bowlerType;
                        playerManager.AddPlayer(player);
                        team.AddPlayerId(player.PlayerId);
                    }
                }
                teamManager.AddTeam(team);
            }
        }
    }

    /// <summary>
    /// Refreshes batting, bowling and hand data for every team without changing names or ids.
    /// Players of the player's team take values from the country defaults when their name matches
    /// and random values otherwise; every player of every other team is randomised.
    /// </summary>
    public static void InitTeamsAndPlayersAtGameUpdate(DataManager dataManager)
    {
        CoreData.IDivisionManager divisionManager = dataManager.DivisionManager;
        CoreData.GamePlayer gamePlayer = dataManager.GamePlayer;
        CoreData.ITeamManager teamManager = dataManager.TeamManager;
        CoreData.IPlayerManager playerManager = dataManager.PlayerManager;
        // Reads the country manager from dataManager, so unlike the methods above, this one does
        // not depend on the static field.
        CoreData.ICountryManager countryManager = dataManager.CountryManager;
        
        CoreData.ITeam gamePlayerTeam = teamManager.getTeam(gamePlayer.TeamId);
        // Defaults are looked up by the team's CountryName, whereas PlayerConfigUpdate looks them
        // up by gamePlayer.PlayingCountry.
        List<PlayerConfig> playerConfigs = countryManager.GetDefaultPlayersName(gamePlayerTeam.CountryName);
        for (int i = 0; i < gamePlayerTeam.AllPlayers.Count; i++)
        {
            CoreData.IPlayer player = playerManager.getPlayer(gamePlayerTeam.AllPlayers[i]);
            bool isFound = false;
            for (int j = 0; j < playerConfigs.Count; j++)
            {
                // Matching is exact, case-sensitive string equality on the name, and the first
                // matching config wins and stops the search.
                if (player.Name == playerConfigs[j].playerName)
                {
                    player.BatsmanType = playerConfigs[j].batsmanType;
                    player.BowlerType = playerConfigs[j].bowlerType;
                    // The bowling hand is set to right for every matched player, whatever the
                    // config's playerHand is.
                    player.BowlingHand = CoreData.PlayerHand.RIGHT_HAND;
                    player.PlayerHand = playerConfigs[j].playerHand;
                    isFound = true;
                    break;
                }
            }

            // Unmatched players keep their current hands and get types drawn at random according
            // to their PlayerType instead.
            if (!isFound)
            {
                if (player.PlayerType == CoreData.PlayerType.PACER)
                {
                    // Random.Range with float bounds can return either bound, so chance < 0.7
                    // picks a specialist batsman about 70% of the time and an all-rounder
                    // otherwise; pacers always bowl pace.
                    float chance = Random.Range(0f, 1f);
                    if (chance < 0.7f)
                    {
                        player.BatsmanType = CoreData.CoreBatsmanType.SPECIALIST_BATSMAN;
                    }
                    else
                    {
                        player.BatsmanType = CoreData.CoreBatsmanType.ALL_ROUNDER;
                    }

                    player.BowlerType = CoreData.CoreBowlerType.PACER;
                }
                else if (player.PlayerType == CoreData.PlayerType.SPINNER)
                {
                    float chance = Random.Range(0f, 1f);
                    if (chance < 0.5f)
                    {
                        player.BatsmanType = CoreData.CoreBatsmanType.SPECIALIST_BATSMAN;
                    }
                    else
                    {
                        player.BatsmanType = CoreData.CoreBatsmanType.ALL_ROUNDER;
                    }

                    // A second, independent draw splits spinners evenly between SPINNER and
                    // OFF_SPINNER.
                    float chance1 = Random.Range(0f, 1f);
                    if (chance1 < 0.5f)
                    {
                        player.BowlerType = CoreData.CoreBowlerType.SPINNER;
                    }
                    else
                    {
                        player.BowlerType = CoreData.CoreBowlerType.OFF_SPINNER;
                    }
                }
                else
                {
                    // Any other player type bowls pace half the time and otherwise splits evenly
                    // between the two spin types, giving overall odds of 50% PACER, 25% SPINNER
                    // and 25% OFF_SPINNER.
                    float chance = Random.Range(0f, 1f);
                    if (chance < 0.5f)
                    {
                        float chanceForBowling = Random.Range(0f, 1f);
                        if (chanceForBowling < 0.5f)
                        {
                            player.BowlerType = CoreData.CoreBowlerType.SPINNER;
                        }
                        else
                        {
                            player.BowlerType = CoreData.CoreBowlerType.OFF_SPINNER;
                        }
                    }
                    else
                    {
                        player.BowlerType = CoreData.CoreBowlerType.PACER;
                    }

                    // In this branch, ALL_ROUNDER_BATSMAN maps to SPECIALIST_BATSMAN and every
                    // other remaining type maps to ALL_ROUNDER.
                    player.BatsmanType = player.PlayerType == CoreData.PlayerType.ALL_ROUNDER_BATSMAN
                        ? CoreData.CoreBatsmanType.SPECIALIST_BATSMAN
                        : CoreData.CoreBatsmanType.ALL_ROUNDER;
                }
            }
        }
        // Each other team is fetched through getTeam by its id, and each of its players then gets
        // the same type draws as the unmatched players above.
        for (int j = 0; j < teamManager.TeamList.Count; j++)
        {
            
            if (gamePlayer.TeamId != teamManager.TeamList[j].TeamId)
            { 
                CoreData.ITeam team = teamManager.getTeam(teamManager.TeamList[j].TeamId);
                for (int i = 0; i < team.AllPlayers.Count; i++)
                {
                    CoreData.IPlayer player = playerManager.getPlayer(team.AllPlayers[i]);

                    // A fair coin picks the batting hand, and the bowling hand copies it, so
                    // left-handed batsmen also bowl left-handed.
                    player.PlayerHand = Random.Range(0f, 1f) < 0.5f ? CoreData.PlayerHand.LEFT_HAND : CoreData.PlayerHand.RIGHT_HAND;
                    player.BowlingHand = player.PlayerHand;

                    if (player.PlayerType == CoreData.PlayerType.PACER)
                    {
                        float chance = Random.Range(0f, 1f);
                        if (chance < 0.7f)
                        {
                            player.BatsmanType = CoreData.CoreBatsmanType.SPECIALIST_BATSMAN;
                        }
                        else
                        {
                            player.BatsmanType = CoreData.CoreBatsmanType.ALL_ROUNDER;
                        }

                        player.BowlerType = CoreData.CoreBowlerType.PACER;
                    }
                    else if (player.PlayerType == CoreData.PlayerType.SPINNER)
                    {
                        float chance = Random.Range(0f, 1f);
                        if (chance < 0.5f)
                        {
                            player.BatsmanType = CoreData.CoreBatsmanType.SPECIALIST_BATSMAN;
                        }
                        else
                        {
                            player.BatsmanType = CoreData.CoreBatsmanType.ALL_ROUNDER;
                        }

                        float chance1 = Random.Range(0f, 1f);
                        if (chance1 < 0.5f)
                        {
                            player.BowlerType = CoreData.CoreBowlerType.SPINNER;
                        }
                        else
                        {
                            player.BowlerType = CoreData.CoreBowlerType.OFF_SPINNER;
                        }
                    }
                    else
                    {
                        float chance = Random.Range(0f, 1f);
                        if (chance < 0.5f)
                        {
                            float chanceForBowling = Random.Range(0f, 1f);
                            if (chanceForBowling < 0.5f)
                            {
                                player.BowlerType = CoreData.CoreBowlerType.SPINNER;
                            }
                            else
                            {
                                player.BowlerType = CoreData.CoreBowlerType.OFF_SPINNER;
                            }
                        }
                        else
                        {
                            player.BowlerType = CoreData.CoreBowlerType.PACER;
                        }

                        player.BatsmanType = player.PlayerType == CoreData.PlayerType.ALL_ROUNDER_BATSMAN
                            ? CoreData.CoreBatsmanType.SPECIALIST_BATSMAN
                            : CoreData.CoreBatsmanType.ALL_ROUNDER;
                    }
                }
            }
        }
    }

    
    /// <summary>
    /// Builds a new Team from the id and name on every call; nothing is cached or registered, so
    /// callers must add it to a manager themselves.
    /// </summary>
    public static CoreData.Team getTeam(string name, int id)
    {
        return new CoreData.Team(id, name);
    }

    /// <summary>
    /// Like getTeam, returns a new, unregistered Player on every call.
    /// </summary>
    public static CoreData.Player getPlayer(string name, int id)
    {
        return new CoreData.Player(id, name);
    }
    /// <summary>
    /// New game players always start at league level S1.
    /// </summary>
    public static CoreData.GamePlayer setGamePlayer(string name, string country)
    {
        CoreData.GamePlayer gamePlayer = new CoreData.GamePlayer(name,country);
        gamePlayer.LeagueLevel = CoreData.LeagueLevel.S1; 
        return gamePlayer;
    }

    /// <summary>
    /// Passes the balance arrays straight to the facility constructor; this method and the four
    /// below all hand over facilityUpgradeCost and facilityUpgradeTime from the FacilityBalance
    /// they are given.
    /// </summary>
    public static CoreData.Merchandise GetMerchandise(FacilityBalance balanceData)
    {
        CoreData.Merchandise merchandise = new CoreData.Merchandise(balanceData.earningPerLevel,
                                                balanceData.boostSuccessChance,
                                                balanceData.facilityUpgradeCost,
                                                balanceData.facilityUpgradeTime);
        return merchandise;
    }

    public static CoreData.PublicRelations GetPublicRelations(FacilityBalance balanceData)
    {
        // The three arrays are read as parallel tables of ten, so index i pairs duration[i],
        // amount[i] and currencies[i]; index 3, for example, gives 250, 10 and ENERGY. Changing
        // one array's length or order without the others breaks that pairing.
        int[] duration = new int[10] { 100, 150, 200, 250, 300, 350, 400, 500, 750, 1000 };
        int[] amount = new int[10] { 5, 10, 20, 10, 20, 20, 1, 100, 100, 2 };
        Currency[] currencies = new Currency[] { Currency.COIN, Currency.COIN, Currency.COIN, Currency.ENERGY, Currency.ENERGY, Currency.ENERGY, Currency.PECHANIUM, Currency.COIN, Currency.ENERGY, Currency.PECHANIUM };

        CoreData.PublicRelations publicRelations = new CoreData.PublicRelations(balanceData.earningPerTap,
                                balanceData.tapDuration,
                                balanceData.agentChance,
                                balanceData.agentFee,
                                balanceData.facilityUpgradeCost,
                                balanceData.facilityUpgradeTime,
                                duration,
                                amount,
                                currencies);
        return publicRelations;
    }

    public static CoreData.ClubHouse GetClubHouse(FacilityBalance balanceData)
    {
        CoreData.ClubHouse clubHouse = new CoreData.ClubHouse(balanceData.negotiationSuccess,
                                                balanceData.lowerLimit,
                                                balanceData.upperLimit,
                                                balanceData.facilityUpgradeCost,
                                                balanceData.facilityUpgradeTime,
                                                balanceData.lowerFacilityRating,
                                                balanceData.upperFacilityRating);
        return clubHouse;
    }

    public static CoreData.Stadium GetStadium(FacilityBalance balanceData)
    {
        CoreData.Stadium stadium = new CoreData.Stadium(balanceData.energyCapacity,
                                                        balanceData.minutesToRefilEnergy,
                                                        
                                                        balanceData.facilityUpgradeCost,
                                                        balanceData.facilityUpgradeTime);
        return stadium;
    }

    public static CoreData.TrainingFacility GetTraining(FacilityBalance balanceData)
    {
        CoreData.TrainingFacility training = new CoreData.TrainingFacility(balanceData.trainingLimit,
                                                        balanceData.maxTrainablePlayer,
                                                      
                                                        balanceData.facilityUpgradeCost,
                                                        balanceData.facilityUpgradeTime);
        return training;
    }
    




    /// <summary>
    /// Builds the country manager from CountryData and also stores it in the static countryManager,
    /// which InitTeamsAndsPlayers, PlayerConfigUpdate and InitTeamsAndsPlayersAfterSeasonEnd depend
    /// on.
    /// </summary>
    public static CoreData.CountryManager GetCountryManager(CountryData countryData)
    {
        CoreData.CountryManager countryManager ;
        // The manager is constructed with the fixed list from GetCountryList rather than with
        // country names read from countryData.
        List<string> countryList = GetCountryList();

        countryManager = new CoreData.CountryManager(countryList);
        for (int i = 0; i < countryData.countryInfos.Count; i++)//populitating country vs team names map
        {
            string countryName = countryData.countryInfos[i].countryName;
            List<string> fullTeamNames = new List<string>();
            List<string> shortTeamNames = new List<string>();
            List<Color> jerseyColorsList = new List<Color>();
            // Full and short names are added in the same order, which GetDivisionManager relies on
            // when it pairs them by index; player configs and jersey colours are keyed by the full
            // team name.
            for (int j = 0; j < countryData.countryInfos[i].teams.Count; j++)
            {
                 fullTeamNames.Add(countryData.countryInfos[i].teams[j].fullName);
                shortTeamNames.Add(countryData.countryInfos[i].teams[j].shortName);
                countryManager.SetPlayerConfigs(countryData.countryInfos[i].teams[j].fullName, countryData.countryInfos[i].teams[j].playerConfiguration);
                countryManager.SetJerseyColor(countryData.countryInfos[i].teams[j].fullName, countryData.countryInfos[i].teams[j].jerseyColor);
            }
            countryManager.SetTeamNames(countryName,fullTeamNames);
            countryManager.SetShortTeamNames(countryName , shortTeamNames);
            countryManager.SetFirstNames(countryName,countryData.countryInfos[i].firstNames);
            // Last names come from the data's secondNames field.
            countryManager.SetLastNames(countryName,countryData.countryInfos[i].secondNames);
            countryManager.SetDefaultPlayers(countryName,countryData.countryInfos[i].playerConfiguration);
        }

        Factory.countryManager = countryManager;
        return countryManager;    
    }

    /// <summary>
    /// Replaces the static divisionManager on every call, so teams added through an earlier manager
    /// are not carried over. Each team gets its id from GetTeamIdToAssign, in country order and
    /// then in team order within each country.
    /// </summary>
    public static CoreData.DivisionManager GetDivisionManager(CoreData.ICountryManager countryManager)
    {
        divisionManager = new CoreData.DivisionManager();
        List<string> countryList = countryManager.GetCountries();

        for(int i = 0; i < countryList.Count; i++)
        {
            string countryName = countryList[i];
            List<string> teamsName = countryManager.GetTeamNames(countryName);
            List<string> shortTeamsName = countryManager.GetShotTeamNames(countryName);
            for (int j = 0; j < teamsName.Count; j++)
            {
                CoreData.PreTeam team = new CoreData.PreTeam(divisionManager.GetTeamIdToAssign(),countryName, teamsName[j]);
                // Short names are matched to full names by position, so each country needs at
                // least as many short names as full names.
                team.ShortName = shortTeamsName[j];
                divisionManager.AddTeam(team);
            }
            
        }
        return divisionManager;
    }
    /// <summary>
    /// Enum ToString gives the member name, so entries look like "AUSTRALIA"; the list holds 18
    /// countries in this fixed order.
    /// </summary>
    private static List<string> GetCountryList()
    {
        List<string> countryList = new List<string>();

        countryList.Add(CoreData.Country.AUSTRALIA.ToString());
        countryList.Add(CoreData.Country.BANGLADESH.ToString());
        countryList.Add(CoreData.Country.ENGLAND.ToString());
        countryList.Add(CoreData.Country.INDIA.ToString());
        countryList.Add(CoreData.Country.NEWZEALAND.ToString());
        countryList.Add(CoreData.Country.PAKISTAN.ToString());
        countryList.Add(CoreData.Country.SOUTHAFRICA.ToString());
        countryList.Add(CoreData.Country.SRILANKA.ToString());
        countryList.Add(CoreData.Country.WESTINDIES.ToString());
        countryList.Add(CoreData.Country.ZIMBABWE.ToString());
        countryList.Add(CoreData.Country.SCOTLAND.ToString());
        countryList.Add(CoreData.Country.IRELAND.ToString());
        countryList.Add(CoreData.Country.AFGANISTAN.ToString());
        countryList.Add(CoreData.Country.CANADA.ToString());
        countryList.Add(CoreData.Country.HONGKONG.ToString());
        countryList.Add(CoreData.Country.NETHERLANDS.ToString());
        countryList.Add(CoreData.Country.OMAN.ToString());
        countryList.Add(CoreData.Country.UAE.ToString());
        return countryList;
    }
}
