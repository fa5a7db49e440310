/*
 * Produces six team ratings for a league level, using the minimum rating for that level from
 * LeagueCollections as the base.
 */
using System;
using System.Collections.Generic;
namespace CoreData
{
    public class TeamGenerator : ITeamGenerator
    {
        public TeamGenerator(){}
        public List<int> GenerateTeamRating(LeagueLevel leagueLevel)
        {
            int minRating = LeagueCollections.minimumRatingByLeague[leagueLevel];
            int maxRating = LeagueCollections.maximumRatingByLeague[leagueLevel];
            return GenerateTeamRatingNew(minRating,maxRating);
        }

        /// <summary>
        /// Builds five ratings from minValue in steps of 20, e.g. 60 gives 60, 80, 100, 120, 140.
        /// It then appends a copy of one of them chosen at random, since Next(0, 5) yields an index
        /// from 0 to 4.
        /// </summary>
        private List<int> GenerateTeamRatingNew(int minValue,int maxValue)
        {
            int difference = 20;
            List<int> ratings = new List<int>();
            System.Random rnd = new System.Random();
            for (int i = 0; i < 5; i++)
            {
                ratings.Add(minValue + (i * difference));
            }
            ratings.Add(ratings[rnd.Next(0, 5)]);

            return ratings;
        }
    }
}
