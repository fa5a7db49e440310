/*
 * Owns every team, sorts them into league levels S1 to S5, and runs the season cycle between those
 * levels. SetFirstTeam seeds a new game: it shuffles the teams, moves the chosen team to the
 * front, gives rank points and strength that rise with position, and assigns levels by index. At
 * season end, CompleteLeagues and then CompleteTournaments give points to every level except the
 * player's. CompleteTournaments then calls ProceedToNextSeason, which moves one team up and one
 * down per level and resets shared game state. Several methods sort teamList in place, so its
 * order depends on the last such call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace CoreData
{
    [System.Serializable]
    public class DivisionManager : IDivisionManager
    {
		[SerializeField] List<IPreTeam> teamList;
		/// <summary>
		/// The levels in order. EndYear sends a level's top team to the next entry and its bottom
		/// team to the previous one.
		/// </summary>
		[SerializeField] LeagueLevel[] leagueLevels;

		public DivisionManager()
		{
			this.teamList = new List<IPreTeam>();
			this.leagueLevels = new LeagueLevel[]{
				LeagueLevel.S1,
				LeagueLevel.S2,
				LeagueLevel.S3,
				LeagueLevel.S4,
				LeagueLevel.S5
			};
		}

		/// <summary>
		/// Returns the current count, for example 40 after forty teams were added. It is not
		/// checked against ids already in use.
		/// </summary>
		public int GetTeamIdToAssign()
		{
			return this.teamList.Count;
		}

        /// <summary>
        /// A team whose TeamId is already present replaces the old entry. The new entry is added at
        /// the end, not at the old position.
        /// </summary>
        public void AddTeam(IPreTeam team)
        {

			IPreTeam existingTeam = this.GetTeam(team.TeamId);
			if (existingTeam != null) {
				this.teamList.Remove(existingTeam);
			}
			this.teamList.Add(team);
        }



		/// <summary>
		/// Returns the live list, so callers see the in-place sorts done here, and their own
		/// changes reach this list.
		/// </summary>
		public List<IPreTeam> AllTeams {
			get {
				return this.teamList;
			}
		}

		public List<IPreTeam> GetTeamByYearPerformance(LeagueLevel playerLevel)
		{
			// GetTeamByDivision builds a new list, so sorting it by TotalPoint, highest first,
			// leaves teamList in its order. The team objects are shared.
			List<IPreTeam> list = this.GetTeamByDivision(playerLevel);
			SortyByYearPerformance sBYTE = new SortyByYearPerformance();
			list.Sort(sBYTE);
			return list;
		}

		/// <summary>
		/// Filters on each team's current LeagueLevel. The list is new but holds the same team
		/// objects, so setting a level on an item changes the team in teamList as well.
		/// </summary>
		public List<IPreTeam> GetTeamByDivision(LeagueLevel leagueLevel)
		{
			List<IPreTeam> list = new List<IPreTeam>();
			for (int i = 0; i < teamList.Count; i++)
			{
				if (this.teamList[i].LeagueLevel == leagueLevel)
				{
					list.Add(this.teamList[i]);
				}
			}
			return list;
		}

		public List<IPreTeam> GetTeamByDivision2(LeagueLevel leagueLevel)
		{
			Debug.Log("League Level : " + leagueLevel.ToString());
			List<IPreTeam> list = new List<IPreTeam>();
			for (int i = 0; i < teamList.Count; i++)
			{
				Debug.Log(this.teamList[i].LeagueLevel.ToString() + " -- " + this.teamList[i].Name);
				if (this.teamList[i].LeagueLevel == leagueLevel)
				{
					list.Add(this.teamList[i]);
				}
			}
			return list;
		}







		
		/// <summary>
		/// Linear search that returns the first team with the id, or null. GetTeam gives the same
		/// result.
		/// </summary>
		public IPreTeam getTeamById(int teamId)
		{
			for (int i = 0; i < this.teamList.Count; i++)
			{
				if (this.teamList[i].TeamId == teamId)
				{
					return this.teamList[i];
				}
			}
			return null;
		}

		public void ShuffleTeams()
		{
			Shuffle(this.teamList);
		}

		/// <summary>
		/// Promotion and demotion must finish before SetGameplyerLagueLevel copies the team's level
		/// to the player, or the player would keep last season's level.
		/// </summary>
		public void ProceedToNextSeason()
		{
			this.PromotionAndDemotion();
			this.SetGameplyerLagueLevel();
			DataManager manager = GameController.Controller().DataManager;
			Factory.InitTeamsAndsPlayersAfterSeasonEnd(manager);
			GameController.Controller().DataManager.SetTeamsPlayerAfterSeasonEnd();
			GameController.Controller().DataManager.SeasonStart.SeasonStartReset();
			GameController.Controller().DataManager.GamePlayer.SeasonCompleted();
		}

		public void DebugTeamList()
		{
			for (int i = 0; i < this.teamList.Count; i++)
			{
				Debug.Log(this.teamList[i].Name + " " + this.teamList[i].LeagueLevel.ToString());
			}
		}

		/// <summary>
		/// All five lists are taken before any team moves. A team moved while one level is
		/// processed is therefore not picked again for another level in this pass.
		/// </summary>
		private void PromotionAndDemotion()
		{
			List<IPreTeam> S1 = this.GetTeamByDivision(LeagueLevel.S1);
			List<IPreTeam> S2 = this.GetTeamByDivision(LeagueLevel.S2);
			List<IPreTeam> S3 = this.GetTeamByDivision(LeagueLevel.S3);
			List<IPreTeam> S4 = this.GetTeamByDivision(LeagueLevel.S4);
			List<IPreTeam> S5 = this.GetTeamByDivision(LeagueLevel.S5);
			this.ProcessTeams(S1, LeagueLevel.S1);
			this.ProcessTeams(S2, LeagueLevel.S2);
			this.ProcessTeams(S3, LeagueLevel.S3);
			this.ProcessTeams(S4, LeagueLevel.S4);
			this.ProcessTeams(S5, LeagueLevel.S5);
		}

		/// <summary>
		/// In each level, the team with the most league plus tournament points goes to the next
		/// higher enum value and the team with the fewest goes to the next lower one. S1 only sends
		/// its top team to S2, and S5 only sends its bottom team to S4.
		/// </summary>
		private void ProcessTeams(List<IPreTeam> teams, LeagueLevel level)
		{
			for (int i = 0; i < teams.Count; i++)
			{
				Debug.Log(teams[i].Name + " " + teams[i].LeagueLevel.ToString());
			}
			IPreTeam promotedTeam = this.getPromotedTeam(teams);
			IPreTeam demotedTeam = this.getDemotedTeam(teams);
			if (level == LeagueLevel.S1)
			{
				promotedTeam.LeagueLevel = LeagueLevel.S2;
			}
			else if (level == LeagueLevel.S2)
			{
				promotedTeam.LeagueLevel = LeagueLevel.S3;
				demotedTeam.LeagueLevel = LeagueLevel.S1;
			}
			else if (level == LeagueLevel.S3)
			{
				promotedTeam.LeagueLevel = LeagueLevel.S4;
				demotedTeam.LeagueLevel = LeagueLevel.S2;
			}
			else if (level == LeagueLevel.S4)
			{
				promotedTeam.LeagueLevel = LeagueLevel.S5;
				demotedTeam.LeagueLevel = LeagueLevel.S3;
			}
			else if (level == LeagueLevel.S5)
			{
				demotedTeam.LeagueLevel = LeagueLevel.S4;
			}
		}

		private void SetGameplyerLagueLevel()
		{
			GamePlayer gamePlayer = GameController.Controller().DataManager.GamePlayer;
			// Needs the player's team to be in teamList, because getTeamById returns null
			// otherwise.
			IPreTeam gameTeam = getTeamById(gamePlayer.TeamId);
			gamePlayer.LeagueLevel = gameTeam.LeagueLevel;
		}

		/// <summary>
		/// Shuffles the teams, then swaps the named team into index 0 so it always lands in S1 with
		/// the lowest seed values. If no team has that name, the shuffled order stays as it is.
		/// </summary>
		public void SetFirstTeam(string teamName)
		{
			this.ShuffleTeams();
			if (teamList[0].Name != teamName)
			{
				IPreTeam preTeam = teamList[0];
				for (int i = 1; i < teamList.Count; i++)
				{
					if (teamList[i].Name == teamName)
					{
						teamList[0] = teamList[i];
						teamList[i] = preTeam;
						break;
					}
				}
			}
			// Seeds values by position: index 0 gets 10 rank points and strength 350, index 6 gets
			// 22 and 440, and index 39 gets 88 and 935.
			for (int i = 0; i < teamList.Count; i++)
			{
				teamList[i].WorldRankPoint = (i + 5) * 2;
				teamList[i].TeamStrength = 350 + i * 15;
			}
			this.DistributeTeams();
		}

		/// <summary>
		/// Assigns levels by list position: indices 0-5 to S1 (6 teams), 6-12 to S2 (7), 13-20 to
		/// S3 (8), 21-29 to S4 (9) and 30-39 to S5 (10). It needs at least 40 teams, and teams past
		/// index 39 keep their level.
		/// </summary>
		public void DistributeTeams()
		{
			int count = 0;
			while (count < 6)
			{
				teamList[count].LeagueLevel = LeagueLevel.S1;
				count++;
			}
			while (count < 13)
			{
				teamList[count].LeagueLevel = LeagueLevel.S2;
				count++;
			}
			while (count < 21)
			{
				teamList[count].LeagueLevel = LeagueLevel.S3;
				count++;
			}
			while (count < 30)
			{
				teamList[count].LeagueLevel = LeagueLevel.S4;
				count++;
			}
			while (count < 40)
			{
				teamList[count].LeagueLevel = LeagueLevel.S5;
				count++;
			}
		}

		/// <summary>
		/// Uses the same index bands as DistributeTeams, so its labels match the real levels only
		/// while teamList keeps that order.
		/// </summary>
		public void PrintTeams()
		{
			int count = 0;
			while (count < 6)
			{
				Debug.Log("Level s1: " + teamList[count].Name);
				count++;
			}
			while (count < 13)
			{
				Debug.Log("Level s2: " + teamList[count].Name);
				count++;
			}
			while (count < 21)
			{
				Debug.Log("Level s3: " + teamList[count].Name);
				count++;
			}
			while (count < 30)
			{
				Debug.Log("Level s4: " + teamList[count].Name);
				count++;
			}
			while (count < 40)
			{
				Debug.Log("Level s5: " + teamList[count].Name);
				count++;
			}
		}

		public List<IPreTeam> GetTeamsByCountry(string countryName)
		{
			List<IPreTeam> list = new List<IPreTeam>();
			for (int i = 0; i < teamList.Count; i++)
			{
				if (teamList[i].CountryName == countryName)
				{
					list.Add(teamList[i]);
				}
			}
			return list;
		}

		/// <summary>
		/// Sorts teamList itself by world rank points, highest first, and returns that same list.
		/// </summary>
		public List<IPreTeam> GetWorldRankList()
		{
			SortByRankPoints sBYRP = new SortByRankPoints();
			this.teamList.Sort(sBYRP);
			return this.teamList;
		}

		/// <summary>
		/// Sorts teamList by rank points and returns the player's 1-based place. For example, it
		/// returns 3 when two teams have more points. It returns 0 when the player's team is
		/// absent, and teams with equal points have no set order.
		/// </summary>
		public int GetCurrentWorldRank()
		{
			SortByRankPoints sBYRP = new SortByRankPoints();
			this.teamList.Sort(sBYRP);
			for (int i = 0; i < teamList.Count; i++)
			{
				if (this.teamList[i].TeamId == GameController.Controller().DataManager.GamePlayer.TeamId)
				{
					return i + 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// For each level except the player's, shuffles that level's teams and gives the first five
		/// 1 to 5 league points, which are also added to their rank points. Each level needs at
		/// least five teams, and teams past the fifth keep their earlier PointFromLeague.
		/// </summary>
		public void CompleteLeagues(LeagueLevel playerLevel)
		{
			for (int i = 0; i < this.leagueLevels.Length; i++)
			{
				if (this.leagueLevels[i] != playerLevel)
				{
					List<IPreTeam> list = this.GetTeamByDivision(this.leagueLevels[i]);
					Shuffle(list);
					for (int j = 0; j < 5; j++)
					{
						list[j].PointFromLeague = j + 1;
						list[j].WorldRankPoint += list[j].PointFromLeague;
					}
				}
			}
		}

		/// <summary>
		/// Must run after CompleteLeagues. For each level except the player's, it takes the four
		/// teams with the most league points, shuffles them and gives them 1 to 4 tournament
		/// points, which are also added to rank points. It then starts the next season itself.
		/// </summary>
		public void CompleteTournaments(LeagueLevel playerLevel)
		{
			SortByLeaguePerformance sBYLP = new SortByLeaguePerformance();
			for (int i = 0; i < this.leagueLevels.Length; i++)
			{
				if (this.leagueLevels[i] != playerLevel)
				{
					List<IPreTeam> list = this.GetTeamByDivision(this.leagueLevels[i]);
					list.Sort(sBYLP);
					List<IPreTeam> list2 = new List<IPreTeam>();
					for (int j = 0; j < list.Count; j++)
					{
						if (j < 4)
						{
							list2.Add(list[j]);
						}
					}
					Shuffle(list2);
					for (int k = 0; k < list2.Count; k++)
					{
						list2[k].PointFromTournament = k + 1;
						list2[k].WorldRankPoint += list2[k].PointFromTournament;
					}
				}
			}
			Debug.Log("proceeding to next season...");
			this.ProceedToNextSeason();
		}

		/// <summary>
		/// Each level's list is read only after the level below it was processed, so a team just
		/// moved up from below is part of this list. The team with the highest TotalPoint moves to
		/// the next index and the lowest to the previous one. Every listed team has its TotalPoint
		/// added to its rank points, and its league and tournament points are reset to 0.
		/// </summary>
		public void EndYear()
		{
			SortyByYearPerformance sBYTE = new SortyByYearPerformance();
			for (int i = 0; i < this.leagueLevels.Length; i++)
			{
				List<IPreTeam> list = this.GetTeamByDivision(this.leagueLevels[i]);
				list.Sort(sBYTE);
				for (int j = 0; j < list.Count; j++)
				{
					if (j == 0 && i < this.leagueLevels.Length - 1)
					{
						list[j].LeagueLevel = this.leagueLevels[i + 1];
					}
					if (j == list.Count - 1 && i > 0)
					{
						list[j].LeagueLevel = this.leagueLevels[i - 1];
					}
					list[j].WorldRankPoint += list[j].TotalPoint;
					list[j].PointFromLeague = 0;
					list[j].PointFromTournament = 0;
				}
			}
		}

		/// <summary>
		/// Fisher–Yates shuffle: each position i swaps with a random index from i to the end,
		/// because ran.Next excludes its upper bound.
		/// </summary>
		private void Shuffle(List<IPreTeam> list)
		{
			System.Random ran = new System.Random();
			for (int i = 0; i < list.Count; i++)
			{
				int next = ran.Next(i, list.Count);
				IPreTeam preTeam = list[i];
				list[i] = list[next];
				list[next] = preTeam;
			}
		}

		public IPreTeam GetTeam(int teamId)
		{
			IPreTeam result = null;
			for (int i = 0; i < this.teamList.Count; i++)
			{
				if (this.teamList[i].TeamId == teamId)
				{
					result = this.teamList[i];
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// This method and getDemotedTeam both sort the given list in place by league plus
		/// tournament points, highest first. The promoted team is the first item and the demoted
		/// team is the last.
		/// </summary>
		private IPreTeam getPromotedTeam(List<IPreTeam> teams)
		{
			SortByLeagueTournamentPoints sblptp = new SortByLeagueTournamentPoints();
			teams.Sort(sblptp);
			return teams[0];
		}

		private IPreTeam getDemotedTeam(List<IPreTeam> teams)
		{
			SortByLeagueTournamentPoints sblptp = new SortByLeagueTournamentPoints();
			teams.Sort(sblptp);
			return teams[teams.Count - 1];
		}

    }
}
