using System.Collections.Generic;
using System.Linq;
using CoreData;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The README's host session: a new career from the main menu, its guided first match played ball
/// by ball, the second week's match simulated to its result, and the league table after it, all
/// through the host's own commands.
/// </summary>
public class WalkTests : GameTest
{
    static readonly string[] ToTheGuidedMatch = { "tap acceptButton", "scene MAIN_MENU", "tap newGameButton", "event StandaloneTutorial SkipTutorial",
        "type enterNameField Alice", "tap confirmButton", "step 10", "tap StadiumFacilityUI", "tap enter", "step 20",
        "tap continueButton", "tap continueButton", "step 40", "tap playButton" };

    static readonly string[] RewardAndHome = { "tap nextButton", "step 300", "tap continueButton", "step 300" };

    static readonly string[] TheSecondMatch = { "tap StadiumFacilityUI", "tap enter", "step 40", "tap playButton", "tap continueBtn", "step 40",
        "tap skipButton", "step 270", "touch 960 200", "event TossControllerNew StartDragging", "touch 960 700", "event TossControllerNew EndTossDrag",
        "step 150", "tap battingButton", "step 300",
        "tap autoButton", "tap autoSimBtn", "tap autoSimBtn", "tap simulationPlus", "tap simulationPlus", "step 3600",
        "tap tapToContinue", "step 30",
        "tap autoButton", "tap autoSimBtn", "tap autoSimBtn", "tap simulationPlus", "tap simulationPlus", "step 3600" };

    static readonly string[] TheTable = { "tap StadiumFacilityUI", "tap enter", "step 40", "tap standingButton" };

    readonly List<string> scenes = new List<string>();

    void Run(IEnumerable<string> commands)
    {
        foreach (string command in commands) Do(command);
    }

    /// <summary>
    /// The guided match as the player meets it: a coach's line waits for a touch, a selection for
    /// the auto button, or the play button where only that is offered (the first wicket, the first
    /// over bowled), the innings break for a tap. A ball he bats starts with the start button and
    /// goes on with the bowler's release, the bowling clip's event; a ball he bowls takes a touch
    /// for its length before the release. He leaves every ball he bats.
    /// </summary>
    void PlayTheGuidedMatch()
    {
        for (int i = 0; i < 500 && ActiveScene == Scenes.MATCH_SIM_GUIDED; i++)
        {
            Do("touch");
            if (Do("tap autoSimBtn") != "") Do("tap playWithButton");
            Do("tap tapToContinue");
            if (Do("tap startBatting") != "")
            {
                Do("step 30");
                continue;
            }
            if (Object.FindObjectOfType<BattingMinigameController>().IsBattingMinigame())
                Do("step 10");
            else
                Run(new[] { "touch", "step 40" });
            Run(new[] { "event Bowler DeliverBall", "step 150" });
        }
    }

    [Fact]
    public void ANewCareerPlaysItsGuidedMatchAndTheNextWeeksMatchAndTheTableCountsBoth()
    {
        string table;
        SceneManager.Loaded += scenes.Add;
        try
        {
            Open("Splash");
            Run(ToTheGuidedMatch);
            PlayTheGuidedMatch();
            Assert.Equal(Scenes.MATCH_END_RESULT, ActiveScene);
            Run(RewardAndHome);
            Run(TheSecondMatch);
            Assert.Equal(Scenes.MATCH_END_RESULT, ActiveScene);
            Run(RewardAndHome);
            Assert.Equal(Scenes.HOME_SCENE, ActiveScene);
            Run(TheTable);
            table = Do("show");
            Do("tap BackButton");
        }
        finally
        {
            SceneManager.Loaded -= scenes.Add;
        }

        string[] walk = { Scenes.MAIN_MENU, Scenes.STANDALONE_TUTORIAL, Scenes.PLAYER_CREATION, Scenes.DATA_LOAD_SCENE, Scenes.HOME_SCENE,
            Scenes.SEASON_START, Scenes.BOARD_OBJECTIVE_SS, Scenes.LEAGUE_HOME, Scenes.LOADING, Scenes.MATCH_SIM_GUIDED, Scenes.MATCH_END_RESULT,
            Scenes.HOME_SCENE, Scenes.LEAGUE_HOME, Scenes.SQUAD_SELECTION, Scenes.CARD_SELECTION, Scenes.VS_SCREEN, Scenes.TOSS_SELECTION,
            Scenes.LOADING, Scenes.MATCH_SIM, Scenes.MATCH_END_RESULT, Scenes.HOME_SCENE, Scenes.LEAGUE_HOME, Scenes.HOME_SCENE };
        Assert.Equal(walk, scenes.SkipWhile(s => s != Scenes.MAIN_MENU));
        List<ITeam> league = GameController.Controller().DataManager.TeamManager.TeamList;
        Assert.All(league, team => Assert.Equal(2, team.NumberOfMatches));
        Assert.Equal(league.Count, league.Sum(team => team.NumberOfWins));
        Assert.Equal(league.Count, table.Split('\n').Count(line => line.Trim() == "totlaMatches: 2"));
        Assert.Empty(Engine.Errors);
    }
}
