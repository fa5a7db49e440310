/*
 * Drives the knockout screen for four fixtures from the fixture manager: qualifier1, qualifier2,
 * the play-off shown in eliminatorUI, and the final. Each press of the play button simulates the
 * first unfinished fixture in that order and then reruns PopulateUI. PopulateUI finds the latest
 * finished stage, reveals its result when the player's team was not in it, and moves the bracket
 * boxes and the header on to the next fixture. Sprites mark state: yellow for a winner, normal or
 * blue for a loser, and blue for slots the code marks as decided. Once the final is finished, the
 * button returns to the home scene.
 */
using UnityEngine;
using System.Collections;
using CoreData;
using UnityEngine.UI;

public class TournamentHome : MonoBehaviour {

    ITeamManager teamManager;
    GameController controller;

    Button playButton;

    public static bool viewingNewResult = true;

    /// <summary>
    /// Fixtures are fetched once in Awake; their Match state is read each time it is needed, so
    /// newly completed matches show up without fetching again.
    /// </summary>
    Fixture qualifier1;
    Fixture qualifier2;
    Fixture playOff;
    Fixture finals;

    public TournamentMatchBox qualifier1UI;
    public TournamentMatchBox eliminatorUI;
    public TournamentMatchBox qualifier2UI;
    public TournamentMatchBox finalsUI;
    public Text championTeam;
    public Transform actionPanel;

    public Text homeTeamName;
    public Text awayTeamName;

    public Image homeTeamFlag;
    public Image awayTeamFlag;

    public Text fixtureState;
    public Text winText;

    private Animator wintextAnimator;
    private Animator homeTeamAnimator;
    private Animator awayTeamAnimator;

    public Sprite normal;
    public Sprite blue;
    public Sprite yellow;

    public Animator stadiumAnimator;

    private Animator playBtnAnimator;

    void Awake(){

        controller = GameController.Controller();
        teamManager = controller.DataManager.TeamManager;

        qualifier1 = controller.DataManager.FixtureManager.FirstSemifinal();
        qualifier2 = controller.DataManager.FixtureManager.SecondSemifinal();
        playOff = controller.DataManager.FixtureManager.PlayOff();
        finals = controller.DataManager.FixtureManager.Final();

        // The play button is actionPanel's first child, and its own first child holds the label
        // that later becomes "End Season".
        playButton = (actionPanel.GetChild(0)).GetComponent<Button>();
        playBtnAnimator = playButton.GetComponent<Animator>();

        wintextAnimator = winText.GetComponent <Animator>();
        homeTeamAnimator = homeTeamName.GetComponent <Animator>();
        awayTeamAnimator = awayTeamName.GetComponent <Animator>();

        playButton.onClick.AddListener(()=>{
            PlayButtonClicked();
        });
    }

    void PlayButtonClicked(){

        // After the final there is nothing left to simulate, so the button leaves the tournament.
        if(finals.Match.IsCompleted){
            controller.GoToHomeScene();
            return;
        }

        // Simulating before PopulateUI starts lets the coroutine see the newly finished match.
        SetCurrentMatch();
        playBtnAnimator.SetTrigger("blink");
        StartCoroutine(PopulateUI());
    }


    /// <summary>
    /// Simulates at most one fixture per call: with qualifier1 done and qualifier2 not, only
    /// qualifier2 is played. Player matches go through SimulatePlayerMatch with the fixture, and
    /// the others use the stage-specific call.
    /// </summary>
    void SetCurrentMatch(){

        if(!qualifier1.Match.IsCompleted){

            if(qualifier1.Match.IsGamerMatch){
                controller.SimulatePlayerMatch(qualifier1);
            }else{
                controller.SimulateFirstSemifinal();   
            }
            return;
        }

        if(!qualifier2.Match.IsCompleted){

            if(qualifier2.Match.IsGamerMatch){
                controller.SimulatePlayerMatch(qualifier2); 
            }else{
                controller.SimulateSecondSemifinal();
            }
            return;
        }

        if(!playOff.Match.IsCompleted){

            if(playOff.Match.IsGamerMatch){
                 controller.SimulatePlayerMatch(playOff); 
            }else{
                controller.SimulatePlayOff();
            }
            return;
        }

        if(!finals.Match.IsCompleted){

            if(finals.Match.IsGamerMatch){
                controller.SimulatePlayerMatch(finals);
            }else{
                controller.SimulateFinal();
            }
            return;
        }

    }

    // Use this for initialization
    void Start () {

        // Fills all four boxes first; team ids of -1 show as "???".
        qualifier1UI.SetUIData(qualifier1,teamManager);
        eliminatorUI.SetUIData(playOff,teamManager);
        qualifier2UI.SetUIData(qualifier2,teamManager);
        finalsUI.SetUIData(finals,teamManager);

        // Restores the colors of qualifiers that are already finished, without animation, so a
        // reloaded screen shows past results before PopulateUI runs.
        if(qualifier1.Match.IsCompleted){
            LoadQualifier1Color();
        }

        if(qualifier2.Match.IsCompleted){
            LoadQualifier2Color();
        }

        StartCoroutine(PopulateUI());
    }

    /// <summary>
    /// Checks stages from the last one backward, so only the most recent finished stage is
    /// revealed: with both qualifiers done, only the qualifier2 branch runs. Each branch waits
    /// before drawing: 0.5 s at the start, 3 s after the stadium shake, and 2 s after the win text.
    /// </summary>
    IEnumerator PopulateUI(){

        yield return new WaitForSeconds(0.5f);

        if(finals.Match.IsCompleted){

            Debug.Log("final completed");

            // The result reveal runs only for matches without the player's team; a player match
            // skips straight to setting up the next fixture.
            if(!finals.Match.IsGamerMatch){
                stadiumAnimator.SetTrigger("shake");
                yield return new WaitForSeconds(3f);

                if(finals.Match.IsHomeTeamWon){
                    // Replaces the "Home Team" placeholder, if the result text has one, with the
                    // home winner's name; the other side's placeholder is left as it is.
                    winText.text = finals.Match.MatchResult().Replace("Home Team",teamManager.getTeam(finals.Match.HomeTeamId).Name);
                    championTeam.text = teamManager.getTeam(finals.Match.HomeTeamId).Name;
                    finalsUI.SetTeam1Sprite(yellow);
                    finalsUI.SetTeam2Sprite(blue);
                }else{
                    winText.text = finals.Match.MatchResult().Replace("Away Team",teamManager.getTeam(finals.Match.AwayTeamId).Name);
                    championTeam.text = teamManager.getTeam(finals.Match.AwayTeamId).Name;
                    finalsUI.SetTeam1Sprite(blue);
                    finalsUI.SetTeam2Sprite(yellow);
                }

                homeTeamAnimator.SetTrigger("left_move");
                awayTeamAnimator.SetTrigger("right_move");
                wintextAnimator.SetTrigger("win");
                yield return new WaitForSeconds(2f);
                // After this label is set, the next click takes the finished-final path in
                // PlayButtonClicked and goes home.
                playButton.transform.GetChild(0).GetComponent <Text> ().text = "End Season";
            }

        }else if (playOff.Match.IsCompleted){

            Debug.Log("play off completed");

            if(!playOff.Match.IsGamerMatch){
                stadiumAnimator.SetTrigger("shake");
                yield return new WaitForSeconds(3f);

                if(playOff.Match.IsHomeTeamWon){

                    winText.text = playOff.Match.MatchResult().Replace("Home Team",teamManager.getTeam(playOff.Match.HomeTeamId).Name);
                    eliminatorUI.SetTeam1Sprite(yellow);
                    eliminatorUI.SetTeam2Sprite(blue);
                }else{

                    winText.text = playOff.Match.MatchResult().Replace("Away Team",teamManager.getTeam(playOff.Match.AwayTeamId).Name);
                    eliminatorUI.SetTeam1Sprite(blue);
                    eliminatorUI.SetTeam2Sprite(yellow);
                }

                homeTeamAnimator.SetTrigger("left_move");
                awayTeamAnimator.SetTrigger("right_move");
                wintextAnimator.SetTrigger("win");
                yield return new WaitForSeconds(2f);
            }

            // The header now shows the final, and the final box marks its second slot.
            SetUIData(finals,teamManager);
            finalsUI.SetUIData(finals,teamManager);
            finalsUI.SetTeam2Sprite(blue);
            finalsUI.AnimateTeam2();
            yield return new WaitForSeconds(0.5f);

        }else if (qualifier2.Match.IsCompleted){

            Debug.Log("qualifier2 completed");

            if(!qualifier2.Match.IsGamerMatch){

                stadiumAnimator.SetTrigger("shake");
                yield return new WaitForSeconds(3f);

                if(qualifier2.Match.IsHomeTeamWon){
                    yield return new WaitForSeconds(0.5f);
                    qualifier2UI.SetTeam1Sprite(yellow);
                    qualifier2UI.SetTeam2Sprite(normal);
                    qualifier2UI.AnimateTeam1();
                    winText.text = qualifier2.Match.MatchResult().Replace("Home Team",teamManager.getTeam(qualifier2.Match.HomeTeamId).Name);
                }else{
                    yield return new WaitForSeconds(0.5f);
                    qualifier2UI.SetTeam1Sprite(normal);
                    qualifier2UI.SetTeam2Sprite(yellow);
                    qualifier2UI.AnimateTeam2();
                    winText.text = qualifier2.Match.MatchResult().Replace("Away Team",teamManager.getTeam(qualifier2.Match.AwayTeamId).Name);
                }

                homeTeamAnimator.SetTrigger("left_move");
                awayTeamAnimator.SetTrigger("right_move");
                wintextAnimator.SetTrigger("win");
                yield return new WaitForSeconds(2f);
            }

            // After qualifier2, the header moves to the play-off and the eliminator's second slot
            // is marked.
            SetUIData(playOff,teamManager);
            yield return new WaitForSeconds(0.5f);
            eliminatorUI.SetUIData(playOff,teamManager);
            eliminatorUI.SetTeam2Sprite(blue);
            eliminatorUI.AnimateTeam2();
            yield return new WaitForSeconds(0.5f);

        }else if(qualifier1.Match.IsCompleted){

            if(!qualifier1.Match.IsGamerMatch){

                stadiumAnimator.SetTrigger("shake");
                yield return new WaitForSeconds(3f);

                if(qualifier1.Match.IsHomeTeamWon){
                    yield return new WaitForSeconds(0.5f);
                    qualifier1UI.SetTeam1Sprite(yellow);
                    qualifier1UI.AnimateTeam1();
                    qualifier1UI.SetTeam2Sprite(normal);
                    winText.text = qualifier1.Match.MatchResult().Replace("Home Team",teamManager.getTeam(qualifier1.Match.HomeTeamId).Name);

                }else{
                    yield return new WaitForSeconds(0.5f);
                    qualifier1UI.SetTeam1Sprite(normal);
                    qualifier1UI.SetTeam2Sprite(yellow);
                    qualifier1UI.AnimateTeam2();
                    winText.text = qualifier1.Match.MatchResult().Replace("Away Team",teamManager.getTeam(qualifier1.Match.AwayTeamId).Name);
                }

                homeTeamAnimator.SetTrigger("left_move");
                awayTeamAnimator.SetTrigger("right_move");
                wintextAnimator.SetTrigger("win");
                yield return new WaitForSeconds(2f);
            }

            // After qualifier1, the header moves to qualifier2. The final's first slot, the
            // eliminator's first slot and both qualifier2 slots are then marked in turn, half a
            // second apart.
            SetUIData(qualifier2,teamManager);
            yield return new WaitForSeconds(0.5f);
            finalsUI.SetUIData(finals,teamManager);
            finalsUI.SetTeam1Sprite(blue);
            finalsUI.AnimateTeam1();
            yield return new WaitForSeconds(0.5f);
            eliminatorUI.SetUIData(playOff,teamManager);
            eliminatorUI.SetTeam1Sprite(blue);
            eliminatorUI.AnimateTeam1();
            yield return new WaitForSeconds(0.5f);
            qualifier2UI.SetTeam1Sprite(blue);
            qualifier2UI.SetTeam2Sprite(blue);
            qualifier2UI.AnimateTeam1();
            qualifier2UI.AnimateTeam2();

        }else{
            Debug.Log("nothing completed");
            // Before any result, the header shows qualifier1 and both of its slots are
            // highlighted.
            SetUIData(qualifier1,teamManager);
            qualifier1UI.SetUIData(qualifier1,teamManager);
            qualifier2UI.SetUIData(qualifier2,teamManager);

            qualifier1UI.SetTeam1Sprite(blue);
            qualifier1UI.SetTeam2Sprite(blue);
            qualifier1UI.AnimateTeam1();
            qualifier1UI.AnimateTeam2();
        }
    }

    /// <summary>
    /// Static form of the qualifier2 reveal, used from Start; it also marks the eliminator's second
    /// slot, as PopulateUI does.
    /// </summary>
    void LoadQualifier2Color(){

        if(qualifier2.Match.IsHomeTeamWon){
            qualifier2UI.SetTeam1Sprite(yellow);
            qualifier2UI.SetTeam2Sprite(normal);
        }else{
            qualifier2UI.SetTeam1Sprite(normal);
            qualifier2UI.SetTeam2Sprite(yellow);
        }

        eliminatorUI.SetTeam2Sprite(blue);
    }

    /// <summary>
    /// Static form of the qualifier1 reveal; it marks the same four slots that PopulateUI animates
    /// after qualifier1.
    /// </summary>
    void LoadQualifier1Color(){

        if(qualifier1.Match.IsHomeTeamWon){
            qualifier1UI.SetTeam1Sprite(yellow);
            qualifier1UI.SetTeam2Sprite(normal);
        }else{
            qualifier1UI.SetTeam1Sprite(normal);
            qualifier1UI.SetTeam2Sprite(yellow);
        }

        finalsUI.SetTeam1Sprite(blue);
        eliminatorUI.SetTeam1Sprite(blue);
        qualifier2UI.SetTeam1Sprite(blue);
        qualifier2UI.SetTeam2Sprite(blue);
    }

    /// <summary>
    /// Joins the raw team ids, so 3 and 7 give "3 VS 7".
    /// </summary>
    string DisplayData(Fixture fixture){
        return fixture.Match.HomeTeamId + " VS " + fixture.Match.AwayTeamId;
    }

    /// <summary>
    /// Updates the top header, not a bracket box.
    /// </summary>
    void SetUIData(Fixture fixture,ITeamManager teamManager){

        // The stage's enum name with underscores turned into spaces, so a name A_B shows as "A B".
        fixtureState.text = fixture.Stage.ToString().Replace("_"," ");

        // An id of -1 marks a team not yet known; in that case the header keeps its previous name
        // and flag.
        if(fixture.Match.HomeTeamId != -1){
            homeTeamName.text = teamManager.getTeam(fixture.Match.HomeTeamId).Name;
            // The flag is looked up by the team's country name.
            homeTeamFlag.sprite = SpriteManager.spriteManager.GetCountryFlag(teamManager.getTeam(fixture.Match.HomeTeamId).CountryName);
        }

        if(fixture.Match.AwayTeamId != -1){
            awayTeamName.text = teamManager.getTeam(fixture.Match.AwayTeamId).Name;
            awayTeamFlag.sprite = SpriteManager.spriteManager.GetCountryFlag(teamManager.getTeam(fixture.Match.AwayTeamId).CountryName);
        }
    }
}
