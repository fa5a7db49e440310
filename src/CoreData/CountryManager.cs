/*
 * Stores naming and look data per country (team names, short names, first and last names, jersey
 * colours, default players), player configs per team, and hands out random picks from it. Setters
 * fill dictionaries one key at a time. Getters return null, or black for colours, when a key is
 * unknown. The random name and team name pickers record every result in lists shared by all
 * countries, so a value is handed out at most once per manager.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CoreData
{
	public class CountryManager : ICountryManager
	{

		/// <summary>
		/// Holds the list passed to the constructor, not a copy. GetCountries returns this same
		/// instance, and the four name setters accept only countries in it.
		/// </summary>
		private List<string> countryList;
		private Dictionary<string, List<string>> teamNamesByCountry;
		private Dictionary<string, List<string>> shortTeamNamesByCountry;
		private Dictionary<string, List<string>> firstNameByCountry;
		private Dictionary<string, List<string>> lastNameByCountry;
		private Dictionary<string, Color> jerseyColorByCountry;
		/// <summary>
		/// Every full name GetRandomName has returned, for any country. Later draws skip these
		/// names.
		/// </summary>
		private List<string> usedNames;
		/// <summary>
		/// Every team name GetRandomTeamName has returned, for any country.
		/// </summary>
		private List<string> usedTeamNames;
		private Dictionary<string, List<PlayerConfig>> defaultCountryPlayers;
		private Dictionary<string , List<PlayerConfig>> playerConfigsByTeam;

		public CountryManager(List<string> countryList)
		{
			this.countryList = countryList;
			this.teamNamesByCountry = new Dictionary<string, List<string>> ();
			this.shortTeamNamesByCountry = new Dictionary<string, List<string>> ();
			this.firstNameByCountry = new Dictionary<string, List<string>>();
			this.lastNameByCountry = new Dictionary<string, List<string>>();
			this.jerseyColorByCountry = new Dictionary<string, Color>();
			this.usedNames = new List<string>();
			this.usedTeamNames = new List<string>();
			defaultCountryPlayers = new Dictionary<string, List<PlayerConfig>> ();
			playerConfigsByTeam = new Dictionary<string, List<PlayerConfig>> ();

		}

		/// <summary>
		/// This setter, SetPlayerConfigs and SetJerseyColor do not check countryList. Setting the
		/// same key twice throws, because Dictionary.Add rejects duplicate keys.
		/// </summary>
		public void SetDefaultPlayers(string countryName , List<PlayerConfig> defaultPlayers) {
			defaultCountryPlayers.Add (countryName, defaultPlayers);
		}

		/// <summary>
		/// This setter and the other three name setters drop data for a country not in countryList,
		/// without any error. A second call for the same listed country throws from Dictionary.Add.
		/// </summary>
		public void SetTeamNames(string countryName, List<string> teamNames)
		{
			if (this.countryList.Contains(countryName))
			{
				this.teamNamesByCountry.Add(countryName, teamNames);
			}
		}

		public void SetShortTeamNames(string countryName, List<string> teamNames)
		{
			if (this.countryList.Contains(countryName))
			{
				this.shortTeamNamesByCountry.Add(countryName, teamNames);
			}
		}

		public void SetFirstNames(string countryName, List<string> firstNames)
		{
			if (this.countryList.Contains(countryName))
			{
				this.firstNameByCountry.Add(countryName, firstNames);
			}
		}

		public void SetLastNames(string countryName, List<string> lastNames)
		{
			if (this.countryList.Contains(countryName))
			{
				this.lastNameByCountry.Add(countryName, lastNames);
			}
		}

		public void SetPlayerConfigs(string teamName , List<PlayerConfig> playerConfigs) {
			this.playerConfigsByTeam.Add (teamName, playerConfigs);
		}

		public void SetJerseyColor(string countryName, Color jerseyColor)
		{
			this.jerseyColorByCountry.Add(countryName, jerseyColor);
		}

		public List<string> GetCountries()
		{
			return this.countryList;
		}

		public List<string> GetTeamNames(string countryName)
		{
			if (this.teamNamesByCountry.ContainsKey(countryName))
			{
				return this.teamNamesByCountry[countryName];
			}
			return null;
		}

		public List<string> GetShotTeamNames(string countryName)
		{
			if (this.shortTeamNamesByCountry.ContainsKey(countryName))
			{
				return this.shortTeamNamesByCountry[countryName];
			}
			return null;
		}

		/// <summary>
		/// Draws random "first last" pairs until one not already in usedNames comes up, then
		/// records it. This keeps names unique across all countries.
		/// </summary>
		public string GetRandomName(string countryName)
		{
			string proposedName = this.GetProposedName(countryName);
			while (this.usedNames.Contains(proposedName))
			{
				proposedName = this.GetProposedName(countryName);
			}
			usedNames.Add(proposedName);
			return proposedName;
		}

		/// <summary>
		/// Throws KeyNotFoundException if first or last names were never set for the country.
		/// Random.Range with ints excludes the upper bound, so a non-empty list is always indexed
		/// inside its range.
		/// </summary>
		private string GetProposedName(string countryName)
		{
			List<string> firstNames = this.firstNameByCountry[countryName];
			string firstName = firstNames[Random.Range(0, firstNames.Count)];
			
			List<string> lastNames = this.lastNameByCountry[countryName];
			string lastName = lastNames[Random.Range(0, lastNames.Count)];
			
			string name = firstName + " " + lastName;
			return name;
		}

		

		/// <summary>
		/// Uses the same draw-until-unused scheme as GetRandomName, but over one country's team
		/// names. It throws KeyNotFoundException if no team names were set for that country.
		/// </summary>
		public string GetRandomTeamName(string countryName)
		{
			List<string> allTeamNames = this.teamNamesByCountry[countryName];
			
			string teamName = allTeamNames[Random.Range(0, allTeamNames.Count)];
			while (this.usedTeamNames.Contains(teamName))
			{
				teamName = allTeamNames[Random.Range(0, allTeamNames.Count)];
			}
			usedTeamNames.Add(teamName);
			return teamName;
		}

		public string GetRandomCountry()
		{
			return this.countryList[Random.Range(0, this.countryList.Count)];
		}

		public List<PlayerConfig> GetPlayerConfigs (string teamName) {
			// Logs the requested team and the number of configured teams on every call.
			Debug.Log("Team name " + teamName + ", config list " + playerConfigsByTeam.Count);
			if (this.playerConfigsByTeam.ContainsKey (teamName)) {

				return this.playerConfigsByTeam[teamName];
			}
			return null;

		}
		
		public List<PlayerConfig> GetDefaultPlayersName (string countryName){
			
			if (this.defaultCountryPlayers.ContainsKey(countryName)) {
				return this.defaultCountryPlayers [countryName];
			}
			return null;
			
			
		}

		public Color GetJerseyColor(string countryName)
		{
			if (jerseyColorByCountry.ContainsKey (countryName))
			{
				return jerseyColorByCountry [countryName];
			}
			// An unknown country gets Color.black, because Color is a struct and cannot be null.
			return Color.black;
		}







	}

}
