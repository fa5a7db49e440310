using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
public class LeagueScratch : GameTest
{
    [Fact]
    public void Scratch()
    {
        var o = new StringWriter();
        try {
        Open("GameFirstScene");
        Open(Scenes.PLAYER_CREATION);
        Do("type enterNameField Alice");
        Do("tap confirmButton");
        Engine.Step(10);
        Engine.Errors.Clear();
        foreach (var line in File.ReadAllLines("/tmp/league/cmds")) {
            if (line == "simleague") { foreach (var f in GameController.Controller().DataManager.FixtureManager.LeagueFixture) if (!f.Match.IsCompleted) GameController.Controller().SimulateAIMatch(f); continue; }
            if (line == "tourney") { var c = GameController.Controller(); for (int k = 0; k < 10 && !c.DataManager.FixtureManager.Final().Match.IsCompleted; k++) { if (ActiveScene == Scenes.SQUAD_SELECTION) { c.SimulateAIMatch(c.NextPlayerFixture); c.GoToStadiumHomeNew(); Engine.Step(5); } else { Do("tap playButton"); Engine.Step(200); } o.WriteLine("  " + ActiveScene); } continue; }
            if (line == "simgamer") { var c = GameController.Controller(); c.SimulateAIMatch(c.DataManager.FixtureManager.NextPlayerMatch()); continue; }
            if (line == "noguide") { GameController.Controller().DataManager.TutorialController.GuidedMatchDone(); continue; }
            if (line.StartsWith("toss")) { var t = Object.FindObjectOfType<TossControllerNew>(); Input.mousePosition = Vector3.zero; t.StartDragging(); Input.mousePosition = new Vector3(0, 100, 0); t.EndTossDrag(); Engine.Step(5); continue; }
            if (line == "stadium") { GameController.Controller().GoToStadiumHomeNew(); Engine.Step(5); o.WriteLine("> stadium: " + ActiveScene); continue; }
            o.WriteLine("> " + line);
            o.WriteLine(Do(line));
            foreach (var e in Engine.Errors.GroupBy(x => x.Message + x.StackTrace.Split('\n')[0]).Select(g => g.First())) o.WriteLine("ERR " + e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", e.StackTrace.Split('\n').Take(4)));
            Engine.Errors.Clear();
        }
        } finally {
        o.WriteLine("--- log"); foreach (var l in Log.TakeLast(30)) o.WriteLine(l);
        File.WriteAllText("/tmp/league/out", o.ToString());
        }
    }
}
