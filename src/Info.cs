/*
 * Supplies the help texts as lists of strings: one for the home screen and one for each of the
 * five facilities named in FacilityName.
 */
using System.Collections.Generic;

/// <summary>
/// Help texts the home screen types out, one list for the home screen and one for each facility.
/// </summary>
public static class Info {

	/// <summary>
	/// Each method builds a new list on every call, so a caller may change or consume the one it
	/// gets without touching what later callers receive.
	/// </summary>
	public static List<string> DefaultTexts() {
		return new List<string> {
			"Tap a facility to enter it or upgrade it.",
			"Play league matches from the stadium to climb the world ranking."
		};
	}

	public static List<string> StadiumTexts() {
		return new List<string> {
			"The stadium hosts your league and tournament matches.",
			"A higher stadium level gives more energy and a bigger hourly bonus."
		};
	}

	public static List<string> TrainingTexts() {
		return new List<string> {
			"Train your players to raise their batting and bowling skills.",
			"A higher training level trains more players at once."
		};
	}

	public static List<string> MerchandiseTexts() {
		return new List<string> {
			"Merchandise earns coins while you play; collect them here.",
			"Boost the earning or try the lucky draw."
		};
	}

	/// <summary>
	/// Matches the interview and vault steps of the guided tour in GuidedText.PR and PR_VAULT.
	/// </summary>
	public static List<string> PublicRelationTexts() {
		return new List<string> {
			"Give interviews and tap fast to earn coins.",
			"Every tap fills the vault, which pays a reward at each milestone."
		};
	}

	public static List<string> ClubHouseTexts() {
		return new List<string> {
			"Manage your team, and buy or sell players.",
			"A higher club house level gets better players and better selling prices."
		};
	}
}
