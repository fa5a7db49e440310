/// <summary>
/// Holds serializable tutorial flags in which true means the tutorial is still to be shown. The
/// constructor sets every flag to true through ResetAll. Each WillShow method reads one flag, and
/// many first reload the team through UpdateTeamData and also require team.NumberOfMatches to equal
/// a set count, which ties a tutorial to match progress. Each Done method clears one flag and most
/// save through DataManager.SaveData; FinishTutorialDone calls SaveTutorial instead, and
/// PRValutDone, HomeSceneTutorialDone and ClubHouseTutorialDone clear their flag without saving.
/// SkipTutorial calls every Done method and then sets skipTutorial.
/// </summary>
[System.Serializable]
public class TutorialController
{
	public bool publicRelations;
	public bool homeSceneTutorial;
	public bool merchandiseTutorialRemaining;
	public bool shopTutorialRemaining;
	public bool trainingTutorialRemaining;
	public bool clubHouseTutorial;
	public bool teamManagementTutorial;
	public bool buyPlayerTutorial;
	public bool sellPlayerTutorial;
	public bool cardSelectionTutorial;
	public bool guidedMatch;
	public bool beforeMerchandise;
	public bool startThirdMatch;
	public bool cardSelectionSecond;
	public bool squadScene;
	public bool finishTutorial;
	public bool worldRanking;
	public bool leagueStanding;
	public bool prVault;
	public bool pechaniumTutorial;
    public bool stadiumTurorial;
    /// <summary>
    /// The team is kept with the flags and reloaded by UpdateTeamData before any match-count check.
    /// </summary>
    [UnityEngine.SerializeField]
	CoreData.ITeam team;
	public bool skipTutorial;

	/// <summary>
	/// A new controller starts with every tutorial pending; skipTutorial keeps its default false.
	/// </summary>
	public TutorialController()
	{
		ResetAll ();
    }
	public void SkipTutorial()
	{
		// Each Done method that saves triggers its own save, so a skip performs several saves
		// before skipTutorial is set.
		PublicRelationsDone ();
		HomeSceneTutorialDone ();
		MerchandiseTutorialDone ();
		ShopTutorialDone ();
		TrainingTutorialDone ();
		ClubHouseTutorialDone ();
		TeamMangementTutorialDone ();
		BuyPlayerTutorialDone ();
		SellPlaeyrTutorialDone ();
		CardSelectionDone ();
		GuidedMatchDone ();
		BeforeMerchandiseDone ();
		ThirdMatchShowDone ();
		CardSelectionSecondDone ();
		SquadSceneDone ();
		FinishTutorialDone ();
		WorldRankingDone ();
		LeagueStandingDone ();
		PRValutDone ();
		PechaniumTutDone ();
        StadiumTutorialDone();
		// Set last, after every flag has been cleared.
		skipTutorial = true;
	}
	public void UpdateTeamData()
	{
		// Both branches make the same call, so the team is always reloaded from the current
		// GamePlayer's TeamId; this needs GameController and its DataManager to be ready.
		if (team == null) {
			team = GameController.Controller ().DataManager.TeamManager.getTeam (GameController.Controller ().DataManager.GamePlayer.TeamId);
		} else {
			team = GameController.Controller ().DataManager.TeamManager.getTeam (GameController.Controller ().DataManager.GamePlayer.TeamId);
		}
	}
    public bool WillShowStadiumTutorial()
    {
        return stadiumTurorial;
    }
    public void StadiumTutorialDone()
    {
        stadiumTurorial = false;
        GameController.Controller().DataManager.SaveData();
    }
    public bool WillShowPechaniumTutorial()
	{
		return pechaniumTutorial;
	}
	public void PechaniumTutDone()
	{
		pechaniumTutorial = false;
		GameController.Controller ().DataManager.SaveData ();
	}

	public bool WillShowPrValut()
	{
		return prVault;
	}
	public void PRValutDone()
	{
		// No save here; the cleared flag is stored only when another call saves.
		prVault = false;
	}

	public bool WillShowWorldRanking()
	{
		// The team is reloaded, but the result depends only on the flag.
		UpdateTeamData ();
		return worldRanking;
	
	}
	public bool WillShowLeagueStanding()
	{
		return leagueStanding;
	}
	public void WorldRankingDone()
	{
		worldRanking = false;
		GameController.Controller ().DataManager.SaveData ();
	}

	public void LeagueStandingDone()
	{
		leagueStanding = false;
		GameController.Controller ().DataManager.SaveData ();

	}
	public bool WillShowFinishTutorial()
	{
		UpdateTeamData ();
		return finishTutorial;
	}
	public void FinishTutorialDone()
	{
		finishTutorial = false;
		// This one saves through SaveTutorial rather than SaveData.
		GameController.Controller ().DataManager.SaveTutorial ();
	}

	public bool WillShowSquadScene()
	{
		UpdateTeamData ();
		// Example: with the flag set and 0 matches played this returns true; after the first match
		// it returns false even though the flag stays set.
		return squadScene && team.NumberOfMatches == 0;
	}
	public void SquadSceneDone()
	{
		squadScene = false;
		GameController.Controller ().DataManager.SaveData ();
	}
	public void BeforeMerchandiseDone()
	{
		beforeMerchandise = false;
		GameController.Controller ().DataManager.SaveData ();
	}
	public void PublicRelationsDone()
	{
		publicRelations = false;
		GameController.Controller ().DataManager.SaveData ();
	}

	public void CardSelectionSecondDone()
	{
		cardSelectionSecond = false;
		GameController.Controller ().DataManager.SaveData ();
	}

	public bool WillShowCardSelectionSecond()
	{
		UpdateTeamData ();
		// Match-count gates in this class: squad scene, guided match and team management at 0,
		// both card selection steps at 1, third match at 2, before merchandise at 3, sell player
		// at 6.
		return cardSelectionSecond && team.NumberOfMatches == 1;
	}
	public bool WillShowThirdMatch()
	{
		UpdateTeamData ();
		return startThirdMatch && team.NumberOfMatches == 2;
	}
	public void ThirdMatchShowDone()
	{
		startThirdMatch = false;
		GameController.Controller ().DataManager.SaveData ();
	}

	public bool WillShowBeforeMerchandise()
	{
		UpdateTeamData ();
		return beforeMerchandise && team.NumberOfMatches == 3;
	}
	public void CardSelectionDone()
	{
		cardSelectionTutorial = false;
		GameController.Controller ().DataManager.SaveData ();
	}

	public bool WillShowCardSelectionTutorial()
	{
		UpdateTeamData ();
		return cardSelectionTutorial && team.NumberOfMatches == 1;
	}
	public bool WillShowGuidedMatch()
	{
		UpdateTeamData ();
		return guidedMatch && team.NumberOfMatches == 0;
	}
	public bool WillShowTeamMangementTutorial()
	{
		UpdateTeamData ();
		return teamManagementTutorial && team.NumberOfMatches == 0;
	}
	public bool WillShowBuyPlayerTutorial()
	{
		UpdateTeamData ();
		// Only the flag decides this one; the reloaded team is not checked.
		return buyPlayerTutorial;
	}
	public bool WillShowSellPlayerTutorial()
	{
		UpdateTeamData ();
		return sellPlayerTutorial && team.NumberOfMatches == 6;
	}
	public bool WillShowPRTutorial()
	{
		UpdateTeamData ();
		return publicRelations;
	}
	public bool WillShowClubHouseTutorial()
	{
		UpdateTeamData ();
		return clubHouseTutorial;
	}
	
	public bool WillShowMerchandiseTutorial()
	{
		UpdateTeamData ();
		return merchandiseTutorialRemaining;
	}
	public bool WillShowTrainingTutorial()
	{
		UpdateTeamData ();
		return trainingTutorialRemaining;
	}
	public bool WillShowShopTutorial()
	{
		UpdateTeamData ();
		return shopTutorialRemaining;
	}
	public void HomeSceneTutorialDone()
	{
		// Clears the flag without saving, as ClubHouseTutorialDone does.
		homeSceneTutorial = false;
	}

	public void MerchandiseTutorialDone()
	{
		merchandiseTutorialRemaining = false;
		GameController.Controller ().DataManager.SaveData ();
	}

	public void TrainingTutorialDone()
	{
		trainingTutorialRemaining = false;
		GameController.Controller ().DataManager.SaveData ();
	}
	public void ShopTutorialDone()
	{
		shopTutorialRemaining = false;
		GameController.Controller ().DataManager.SaveData ();
	}
	public void ClubHouseTutorialDone()
	{
		clubHouseTutorial = false;
	}
	public void TeamMangementTutorialDone()
	{
		teamManagementTutorial = false;
		GameController.Controller ().DataManager.SaveData ();
	}
	public void BuyPlayerTutorialDone()
	{
		buyPlayerTutorial = false;
		GameController.Controller ().DataManager.SaveData ();
	}
	public void SellPlaeyrTutorialDone()
	{
		sellPlayerTutorial = false;
		GameController.Controller ().DataManager.SaveData ();
	}
	public void GuidedMatchDone()
	{
		guidedMatch = false;
		GameController.Controller ().DataManager.SaveData ();
	}

	/// <summary>
	/// Sets every tutorial flag back to true; skipTutorial and the team are left as they are.
	/// </summary>
	public void ResetAll()
	{
		sellPlayerTutorial = true;
		buyPlayerTutorial = true;
		teamManagementTutorial = true;
		clubHouseTutorial = true;
		shopTutorialRemaining = true;
		trainingTutorialRemaining = true;
		merchandiseTutorialRemaining = true;
		homeSceneTutorial = true;
		cardSelectionTutorial = true;
		publicRelations = true;
		guidedMatch = true;
		beforeMerchandise = true;
		startThirdMatch = true;
		cardSelectionSecond = true;
		squadScene = true;
		finishTutorial = true;
		worldRanking = true;
		leagueStanding = true;
		prVault = true;
		pechaniumTutorial = true;
        stadiumTurorial = true;
	}
}
