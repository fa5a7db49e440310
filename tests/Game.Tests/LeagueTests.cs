using System.Collections.Generic;
using System.Linq;
using CoreData;
using UnityEngine;
using Xunit;

public class LeagueTests : GameTest
{
    GameController Controller => GameController.Controller();
    DataManager Data => Controller.DataManager;

    /// <summary>A new career, as the player makes one, ending on the home screen.</summary>
    void NewCareer()
    {
        Open("GameFirstScene");
        Open(Scenes.PLAYER_CREATION);
        Do("type enterNameField Alice");
        Do("tap confirmButton");
        Engine.Step(10);
    }

    [Fact]
    public void LeagueHomeShowsTheWeeksMatchAndPlayGoesToSquadSelection()
    {
        NewCareer();
        Controller.GoToStadiumHomeNew();
        Engine.Step(40);
        Assert.Equal(Scenes.LEAGUE_HOME, ActiveScene);
        IMatch next = Data.FixtureManager.NextPlayerMatch().Match;
        string shown = Do("show");
        Assert.Contains("homeTeamName: " + Data.TeamManager.getTeam(next.HomeTeamId).Name, shown);
        Assert.Contains("awayTeamName: " + Data.TeamManager.getTeam(next.AwayTeamId).Name, shown);
        Do("tap playButton");
        Engine.Step(5);
        Assert.Equal(Scenes.SQUAD_SELECTION, ActiveScene);
        Assert.Same(Data.FixtureManager.NextPlayerMatch(), Controller.NextPlayerFixture);
        Assert.Empty(Engine.Errors);
    }
}
