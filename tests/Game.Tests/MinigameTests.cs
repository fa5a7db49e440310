using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MinigameTests : GameTest
{
    /// <summary>The match the minigame reports to: it keeps every ball's result.</summary>
    class TestMatch : MatchSim
    {
        public readonly List<BallResult> Results = new List<BallResult>();
        public void BattingMinigameCompleted(BallResult ballResult) => Results.Add(ballResult);
        public bool willRemainAtMinigame(int ballScore) => true;
        public ScoreCardInfo GetScoreCardInfo() =>
            new ScoreCardInfo { battingScores = new List<ScoreCardSinglePlayer>(), bowlingScores = new List<ScoreCardSinglePlayer>() };
    }

    const string MinigameScene = "MINIGAME_TEST";

    /// <summary>
    /// The game's start, then MATCH_SIM's minigame objects without the match itself (MatchSimTemp
    /// needs a career).
    /// </summary>
    BattingMinigameController OpenMinigame()
    {
        Open("Splash");
        Do("tap acceptButton");
        Engine.Step(10);
        SceneManager.Register(MinigameScene, new SceneDefinition(typeof(BackButtonController),
                typeof(RunTimeData), typeof(MinigameUIController), typeof(BattingMeterFill), typeof(CardConsumption), typeof(ComboManager), typeof(MinigameStaticSoundManager),
                new[] { typeof(FielderManager), typeof(RunningBetweenWicket), typeof(BattingMinigameController) })
            .With("FielderManager.fielderCollections", 10).With("ComboManager/0", 6).With("MinigameUIController.infoSlider", 4)
            .With("MinigameStaticSoundManager.fourCommentary", 1).With("MinigameStaticSoundManager.sixCommentary", 1).With("MinigameStaticSoundManager.threeCommentary", 1).With("MinigameStaticSoundManager.twoCommentary", 1)
            .With("MinigameStaticSoundManager.oneCommentary", 1).With("MinigameStaticSoundManager.fiftyCommentary", 1).With("MinigameStaticSoundManager.hundredCommentary", 1).With("MinigameStaticSoundManager.maidenCommentary", 1)
            .With("MinigameStaticSoundManager.hattrickCommentary", 1).With("MinigameStaticSoundManager.situationalCommentary", 1).With("MinigameStaticSoundManager.bowledOutCommentary", 1).With("MinigameStaticSoundManager.lbwOutCommentary", 1)
            .With("MinigameStaticSoundManager.runOutCommentary", 1).With("MinigameStaticSoundManager.catchOutCommentary", 1).With("MinigameStaticSoundManager.runOutThirdCommentary", 1).With("MinigameStaticSoundManager.dotBallCommentary", 1)
            .With("MinigameStaticSoundManager.noBallCommentary", 1).With("MinigameStaticSoundManager.wideBallCommentary", 1).With("MinigameStaticSoundManager.firstBallCommentary", 1).With("MinigameStaticSoundManager.dropCatchCommentary", 1)
            .Use(typeof(PhaseThree), typeof(PhaseThreeController)).Use(typeof(PhaseFour), typeof(PhaseFourController))
            .Use(typeof(IBowlingInteraction), typeof(BowlingInteractionSwipe)));
        Open(MinigameScene);
        return Object.FindObjectOfType<BattingMinigameController>();
    }

    static MinigameInput Input(bool isBatting) => new MinigameInput
    {
        teamName = "BAN",
        striker = new Minigame.Batsman { name = "Tamim", contact = 80, power = 80, batsmanType = Minigame.PlayingHand.RIGHT },
        nonStriker = new Minigame.Batsman { name = "Shakib", contact = 70, power = 70, batsmanType = Minigame.PlayingHand.LEFT },
        bowler = new Minigame.Bowler { name = "Warne", bowlerType = Minigame.BowlerType.PACER, stamina = 60, accuracy = 60 },
        inningsInfo = new Minigame.InningsInfo { totalBall = 120 },
        isBattingMinigame = isBatting
    };

    [Fact]
    public void Explore()
    {
        var minigame = OpenMinigame();
        var match = new TestMatch();
        var data = RunTimeData.instance;
        data.StampController.transform.position = new Vector3(10.06f, 0, 0);
        data.Bowler.dropZone.transform.SetParent(null);
        data.Bowler.dropZone.transform.position = new Vector3(5.5f, 0, 0.1f);
        minigame.StartMinigame(match, Input(true));
        Engine.Step(10);
        Do("tap startBatting");
        Engine.Step(20);
        data.Bowler.gameObject.SendMessage("DeliverBall");
        var ball = data.Ball;
        var seen = new List<string>();
        for (int i = 0; i < 200 && ball.getCurrentTimingState() != BallTimingState.PERFECT; i++) { Engine.Step(1); seen.Add(ball.transform.position.ToString() + ball.getCurrentTimingState()); }
        var center = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        UnityEngine.Input.MouseDown(center + new Vector3(0, 300, 0));
        UnityEngine.Input.MouseUp(center + new Vector3(0, 300, 0));
        for (int i = 0; i < 900 && match.Results.Count == 0; i++) Engine.Step(1);
        var log = string.Join("\n", Log.Where(l => !l.Contains("   at System")).Take(60));
        Assert.True(match.Results.Count == 1, string.Join("\n", seen.Take(5)) + "\n" + ball.transform.position + "\n" + log);
        Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors.Take(3).Select(e => e.ToString())));
        Assert.True(false, match.Results[0].run + " " + match.Results[0].isWicket + "\n" + log);
    }

    [Fact]
    public void ExploreBowling()
    {
        var minigame = OpenMinigame();
        var match = new TestMatch();
        var data = RunTimeData.instance;
        data.StampController.transform.position = new Vector3(10.06f, 0, 0);
        data.Bowler.dropZone.transform.SetParent(null);
        data.Bowler.dropZone.transform.position = new Vector3(5.5f, 0, 0.1f);
        minigame.StartMinigame(match, Input(false));
        Engine.Step(10);
        Assert.Equal("", Do("tap startBatting"));
        Engine.Step(10);
        var center = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        UnityEngine.Input.MouseDown(center);
        UnityEngine.Input.MouseUp(center);
        for (int i = 0; i < 300 && !minigame.transform.GetChild(1).gameObject.activeSelf; i++) Engine.Step(1);
        Assert.True(minigame.transform.GetChild(1).gameObject.activeSelf, "phase two " + Time.time);
        data.Bowler.gameObject.SendMessage("DeliverBall");
        for (int i = 0; i < 900 && match.Results.Count == 0; i++) Engine.Step(1);
        Assert.True(match.Results.Count == 1, data.Ball.transform.position + " " + Time.timeScale + "\n" + string.Join("\n", Engine.Errors.Take(3).Select(e => e.ToString())));
        Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors.Take(3).Select(e => e.ToString())));
        var r = match.Results[0];
        Assert.True(false, r.run + " wicket " + r.isWicket + " legal " + r.isLegalDelivery + " wide " + r.isWide);
    }

    static void Touch(Vector3 at)
    {
        UnityEngine.Input.MouseDown(at);
        UnityEngine.Input.MouseUp(at);
        Engine.Step(1);
    }

    static Vector3 ScreenCenter => new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

    [Fact]
    public void ExploreTutorial()
    {
        Open("Splash");
        Do("tap acceptButton");
        Engine.Step(10);
        Open(Scenes.STANDALONE_TUTORIAL);
        var data = RunTimeData.instance;
        data.StampController.transform.position = new Vector3(10.06f, 0, 0);
        data.Bowler.dropZone.transform.SetParent(null);
        data.Bowler.dropZone.transform.position = new Vector3(5.5f, 0, 0.1f);
        var minigame = Object.FindObjectOfType<BattingMinigameController>();
        var trace = new List<string>();
        for (int ballNo = 0; ballNo < 20 && ActiveScene == Scenes.STANDALONE_TUTORIAL; ballNo++)
        {
            for (int i = 0; i < 40; i++) { Touch(ScreenCenter); Engine.Step(5); if (Do("tap startBatting") == "") break; }
            bool batting = minigame.IsBattingMinigame();
            trace.Add("start " + Time.time + " phase1 " + minigame.transform.GetChild(0).gameObject.activeSelf + " phase4 " + minigame.transform.GetChild(3).gameObject.activeSelf + " tap " + Do("tap startBatting"));
            if (!batting) { Engine.Step(10); Touch(ScreenCenter); }
            for (int i = 0; i < 300 && !minigame.transform.GetChild(1).gameObject.activeSelf; i++) Engine.Step(1);
            data.Bowler.gameObject.SendMessage("DeliverBall");
            if (batting)
            {
                for (int i = 0; i < 200 && data.Ball.getCurrentTimingState() != BallTimingState.PERFECT; i++) Engine.Step(1);
                UnityEngine.Input.MouseDown(ScreenCenter + new Vector3(0, 300, 0));
                UnityEngine.Input.MouseUp(ScreenCenter + new Vector3(0, 300, 0));
            }
            for (int i = 0; i < 600 && minigame.transform.GetChild(1).gameObject.activeSelf; i++) Engine.Step(1);
            for (int i = 0; i < 600 && !minigame.transform.GetChild(0).gameObject.activeSelf && ActiveScene == Scenes.STANDALONE_TUTORIAL; i++) { Engine.Step(1); if (i % 30 == 0) Touch(ScreenCenter); }
            var faced = typeof(StandaloneTutorial).GetField("ballFaced", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Object.FindObjectOfType<StandaloneTutorial>());
            trace.Add(ballNo + " batting " + batting + " perfect " + StandaloneTutorial.PERFECT_COUNT + " t " + Time.time + " scale " + Time.timeScale + " faced " + faced + " meter " + BattingMeterFill.battingMeter.ShotPlayed + BattingMeterFill.battingMeter.ShotTiming + " info " + Object.FindObjectOfType<StandaloneTutorialUI>().infoText.text);
        }
        Assert.True(false, string.Join("\n", trace.Take(4)) + "\n" + string.Join("\n", Log.Take(30)) + string.Join("\n", Engine.Errors.Take(3).Select(e => e.ToString())));
    }
}
