/*
 * Plays a timed versus intro before a match. Start reads the next fixture's home and away teams,
 * writes their names in the first panel and schedules three steps with Invoke: the sound at 0.5 s,
 * the switch to the second panel at 4.6 s, and the scene change at 8.5 s. The second panel shows
 * both flags and names and reveals each team's player rows one every 0.2 s, with the two lists
 * running in parallel. The next scene depends on how many matches the player's team has played.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CoreData;
using System.Collections.Generic;

public class VersusController : MonoBehaviour {

	public GameObject firstPanel,secondPanel,team1Panel,team2Panel;
	public Image teamOneIcon;
	public Text teamOneName;
	public Image teamTwoIcon;
	public Text teamTwoName;
	TeamManager teamManager;
	public Text teamNameOneBig,teamNameTwoBig;
    ITeam team1,team2;
    IAudioController audioController;
	// Use this for initialization
	void Start () {
        audioController = AudioController.GetAudioController();
        teamManager = GameController.Controller ().DataManager.TeamManager;
		IMatch match = GameController.Controller ().NextPlayerFixture.Match;
		team1 = teamManager.getTeam (match.HomeTeamId);
		team2 = teamManager.getTeam (match.AwayTeamId);
		teamNameOneBig.text = team1.Name;
		teamNameTwoBig.text = team2.Name;
        // Invoke finds methods by name string, so renaming PlaySound, disablePanel1 or
        // ProceedToNextScene silently stops that step.
        Invoke("PlaySound",.5f);
		Invoke ("disablePanel1", 4.6f);
		Invoke ("ProceedToNextScene", 8.5f);
    }
    void disablePanel1()
	{
		firstPanel.SetActive (false);
		secondPanel.SetActive (true);
		// This starts the row animations, so the team lists appear only after the 4.6 s switch.
		matchBetween (team1,team2);
	}

    void PlaySound()
    {
        audioController.PlayCommonSound(CommonSounds.VsSound);
    }
    public void matchBetween(ITeam team1,ITeam team2)
	{
		ITeam teamOne = team1;
		ITeam teamTwo = team2;
		teamOneIcon.sprite = SpriteManager.spriteManager.GetCountryFlag (teamOne.CountryName);
		teamTwoIcon.sprite = SpriteManager.spriteManager.GetCountryFlag (teamTwo.CountryName);
		teamOneName.text = teamOne.Name;
		teamTwoName.text = teamTwo.Name;
		StartCoroutine(animatePlayerListOne(teamOne));
		StartCoroutine (animatePlayerListTwo(teamTwo));

    } 

	IEnumerator animatePlayerListOne(ITeam teamOne)
	{
		IPlayerManager playerManager = GameController.Controller ().DataManager.PlayerManager;
		// Row i is child i of team1Panel, so the panel needs at least as many children as
		// BestEleven has ids; eleven players take 2.2 s and finish at about 6.8 s, before the 8.5
		// s scene change.
		for(int i = 0; i < teamOne.BestEleven.Count;i++)
		{
			IPlayer player = playerManager.getPlayer (teamOne.BestEleven[i]);
			team1Panel.transform.GetChild (i).gameObject.SetActive (true);
			team1Panel.transform.GetChild (i).gameObject.GetComponent<Animator> ().enabled = true;
			team1Panel.transform.GetChild (i).GetComponent<PlayerInfoRow> ().ShowPlayerInfoOfTeam (player,teamOne.TeamId);
			team1Panel.transform.GetChild (i).GetComponent<PlayerInfoRow> ().DisableInteraction ();
			yield return new WaitForSeconds (0.2f);
		}
	}
	
	/// <summary>
	/// Same reveal as for team one, applied to team2Panel; it receives the away team although its
	/// parameter is named teamOne.
	/// </summary>
	IEnumerator animatePlayerListTwo(ITeam teamOne)
	{
		IPlayerManager playerManager = GameController.Controller ().DataManager.PlayerManager;
		for(int i = 0; i < teamOne.BestEleven.Count;i++)
		{
			IPlayer player = playerManager.getPlayer (teamOne.BestEleven[i]);
			team2Panel.transform.GetChild (i).gameObject.SetActive (true);
			team2Panel.transform.GetChild (i).gameObject.GetComponent<Animator> ().enabled = true;
			team2Panel.transform.GetChild (i).GetComponent<PlayerInfoRow> ().ShowPlayerInfoOfTeam (player,teamOne.TeamId);
			team2Panel.transform.GetChild (i).GetComponent<PlayerInfoRow> ().DisableInteraction ();
			yield return new WaitForSeconds (0.2f);
		}
	}

    void ProceedToNextScene()
    {
        // Reads the player's own team, not either fixture team, to decide the next scene.
        ITeam team =  GameController.Controller().DataManager.TeamManager.getTeam(GameController.Controller().DataManager.GamePlayer.TeamId);

        if (team.NumberOfMatches == 0)
        {
            // Before the first match the team is set to bat first and the toss scene is skipped;
            // every later match goes to the toss.
            GameController.Controller().DataManager.MatchConfig.WillBatFirst = true;
			GameController.Controller().GoToLoadingScene();
        }
        else 
        {
            GameController.Controller().GoToTossScene();
        }
    }
}
