/*
 * Picks a team's best eleven, batting order and bowling order from the rating orderings of the
 * player manager passed to Init, which must be called before any selection method. Best-eleven
 * selection takes five bowlers first and fills six batting places from the players left over. The
 * line-up methods reorder the team's stored BestEleven, and FindBowlingSpell pairs the team's
 * stored Bowlers.
 */
using System;
using System.Collections.Generic;
namespace CoreData
{
    public class TeamSelector : ITeamSelector
    {
        private IPlayerManager playerManager;
        public TeamSelector()
        {
        }
        public void Init(IPlayerManager playerManager)
        {
            this.playerManager = playerManager;
        }

        /// <summary>
        /// Returns six batsmen followed by five bowlers, eleven ids in all. The team needs at least
        /// five players plus six more not chosen as bowlers, or the indexing throws.
        /// </summary>
        public List<int> SelectBestEleven(ITeam team)
        {
            List<int> bowlers = SelectBowlers(team);
            List<int> beastSixBatsmens = getBestSixBatsmans(team, bowlers);
            beastSixBatsmens.AddRange(bowlers);
            return beastSixBatsmens;
        }

        /// <summary>
        /// Takes the first five entries of the bowling-rating ordering returned by the player
        /// manager.
        /// </summary>
        public List<int> SelectBowlers(ITeam team)
        {
            List<int> bowlers = new List<int>();
            List<IPlayer> players = new List<IPlayer>();
            players = playerManager.sortedTeamPlayersByBowlingRating(team.AllPlayers);
            for (int i = 0; i < 5; i++)
            {
                bowlers.Add(players[i].PlayerId);
            }

            for (int i = 0; i < 5; i++)
            {
                IPlayer player = playerManager.getPlayer(bowlers[i]);
                if (player.PlayerType == PlayerType.PACER)
                {

                }
            }
            return bowlers;

        }
        private List<int> getBestSixBatsmans(ITeam team, List<int> bowlers)
        {
            List<int> battingSelect = new List<int>();
            List<IPlayer> players = new List<IPlayer>();
            /// make player which is not included in bowler list
            List<int> playerIds = new List<int>();
            // Copies AllPlayers so that RemoveAll below does not strip the bowlers from the team's
            // own roster.
            for (int i = 0; i < team.AllPlayers.Count; i++)
            {
                playerIds.Add(team.AllPlayers[i]);
            }

            playerIds.RemoveAll(item => (bowlers.Contains(item)));
            players = playerManager.sortedTeamPlayersByBattingRating(playerIds);
            for (int i = 0; i < 6; i++)
            {
                battingSelect.Add(players[i].PlayerId);
            }
            return battingSelect;
        }
        /// <summary>
        /// Needs at least five ids in team.Bowlers. The rows pair bowlers (0,1), (2,3), (4,1),
        /// (3,4), (2,0), so each of the first five bowlers appears exactly twice.
        /// </summary>
        public int[,] FindBowlingSpell(ITeam team)
        {
            List<int> bowlers = team.Bowlers;
            int[,] spell = new int[5, 2];
            spell[0, 0] = bowlers[0];
            spell[0, 1] = bowlers[1];

            spell[1, 0] = bowlers[2];
            spell[1, 1] = bowlers[3];


            spell[2, 0] = bowlers[4];
            spell[2, 1] = bowlers[1];


            spell[3, 0] = bowlers[3];
            spell[3, 1] = bowlers[4];

            spell[4, 0] = bowlers[2];
            spell[4, 1] = bowlers[0];


            return spell;
        }


        /// <summary>
        /// Keeps the batting-rating order but moves every player whose isBowler is true behind all
        /// the others, e.g. sorted A, B (bowler), C gives A, C, B.
        /// </summary>
        public List<int> SelectBattingLineup(ITeam team)
        {
            List<int> battingIds = team.BestEleven;
            List<IPlayer> players = playerManager.sortedTeamPlayersByBattingRating(battingIds);

            List<int> lineupIds = new List<int>();
            for (int i = 0; i < players.Count; i++)
            {
                if (!players[i].isBowler())
                {
                    lineupIds.Add(players[i].PlayerId);
                }
            }

            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].isBowler())
                {
                    lineupIds.Add(players[i].PlayerId);
                }
            }

            return lineupIds;
        }
        /// <summary>
        /// Takes the top five by bowling rating from BestEleven, then swaps the first PACER found
        /// into the first slot. If the top bowler is already a pacer, or none of the five is, the
        /// order stays as it is. Example: spinner, spinner, pacer becomes pacer, spinner, spinner.
        /// </summary>
        public List<int> SelectBowlingLineup(ITeam team)
        {
            List<int> bowlingIds = team.BestEleven;
            List<IPlayer> players = playerManager.sortedTeamPlayersByBowlingRating(bowlingIds);

            List<int> lineupIds = new List<int>();
            for (int i = 0; i < 5; i++)
            {
                lineupIds.Add(players[i].PlayerId);
            }

            /*
           * It will make sure first bowler is seam
           * */

            for (int i = 0; i < 5; i++)
            {
                IPlayer player = playerManager.getPlayer(lineupIds[i]);
                if (player.PlayerType == PlayerType.PACER)
                {
                    if(i == 0)
                    {
                        break;
                    }
                    int temp = lineupIds[0];
                    lineupIds[0] = lineupIds[i];
                    lineupIds[i] = temp;

                    break;
                }
            }

            return lineupIds;
        }
    }
}
