/*
 * Keeps the list of all teams, finds teams by id, ranks them by Points in descending order and
 * reports a team's 1-based place in the current list order.
 */
using System;
using System.Collections.Generic;
namespace CoreData
{
    [Serializable]
    public class TeamManager : ITeamManager
    {
        [UnityEngine.SerializeField] private List<ITeam> teamList;
       
        public TeamManager()
        {
            teamList = new List<ITeam>();
        }
        public List<ITeam> TeamList
        {
            get { return teamList; }
        }
        /// <summary>
        /// Linear search that returns null when no team has the id.
        /// </summary>
        public ITeam getTeam(int teamId)
        {
            foreach (Team team in teamList)
            {
                if (team.TeamId == teamId)
                {
                    return team;
                }
            }
            return null;

        }
        /// <summary>
        /// The next id is the current count, so teams given ids this way in turn get 0, 1, 2 and so
        /// on.
        /// </summary>
        public int GetTeamIdToAssign()
        {
            return teamList.Count;
        }

        public void AddTeam(ITeam team)
        {
            teamList.Add(team);
        }
        public void SortByPoint()
        {
            SortByPoints sortByPoint = new SortByPoints();
            teamList.Sort(sortByPoint);
        }

        /// <summary>
        /// The position reflects the list as it stands, so call SortByPoint first to get a ranking;
        /// -1 means the id is absent.
        /// </summary>
        public int GetGamePlayerTeamPostion(int teamId)
        {
            for (int i = 0; i < teamList.Count; i++)
            {
                if (teamList[i].TeamId == teamId)
                {
                    return i + 1;
                }
            }
            return -1;
        }
    }
    public class SortByPoints : IComparer<ITeam>
    {
        public SortByPoints()
        {

        }
        /// <summary>
        /// Puts higher Points first: x with 6 and y with 4 returns -1, which places x ahead. Equal
        /// points give 0, and because List.Sort is unstable, tied teams may swap places.
        /// </summary>
        public int Compare(ITeam x, ITeam y)
        {
            if (x.Points < y.Points)
            {
                return 1;
            }
            else
            {
                if (x.Points > y.Points)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
