/*
 * Tests the cricket minigame in two ways: by playing balls through its scenes, and by calling its
 * balancing rules directly with fixed inputs. The scene tests go through OpenMinigame, which
 * registers and opens a test scene, or OpenTheGamersMatch, which reaches the match screen the way
 * a player would. Both end in PlacePitch, which fills the actors field that the ball, bowler and
 * fielder checks read afterwards. Balls are driven frame by frame through DeliverBall, Touch and
 * StepUntil. Results are read from TestMatch, from the match screen's score text or from the
 * achievement counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test gets a fresh engine and save folder from GameTest, so the minigame, match and actors
/// fields are filled again by whichever opening method the test calls.
/// </summary>
public class MinigameTests : GameTest
{
    /// <summary>The match the minigame reports to: it keeps every ball's result.</summary>
    class TestMatch : MatchSim
    {
        /// <summary>
        /// Each ball the minigame hands over is appended in order, so Results.Count counts the
        /// finished balls and Results[0] is the first.
        /// </summary>
        public readonly List<BallResult> Results = new List<BallResult>();
        public void BattingMinigameCompleted(BallResult ballResult) => Results.Add(ballResult);
        /// <summary>
        /// Answers true for every score.
        /// </summary>
        public bool willRemainAtMinigame(int ballScore) => true;
        /// <summary>
        /// Both score lists are empty but not null.
        /// </summary>
        public ScoreCardInfo GetScoreCardInfo() =>
            new ScoreCardInfo { battingScores = new List<ScoreCardSinglePlayer>(), bowlingScores = new List<ScoreCardSinglePlayer>() };
    }

    /// <summary>
    /// Registered under this name only inside OpenMinigame, next to the host's own scenes.
    /// </summary>
    const string MinigameScene = "MINIGAME_TEST";
    /// <summary>
    /// One match object lives for the whole test, so Present and the repeated StartMinigame calls
    /// keep adding to the same Results.
    /// </summary>
    readonly TestMatch match = new TestMatch();
    BattingMinigameController minigame;
    /// <summary>
    /// Filled by PlacePitch from RunTimeData.instance; stays null until one of the opening methods
    /// has run.
    /// </summary>
    RunTimeData actors;

    /// <summary>
    /// The game's start, then MATCH_SIM's minigame objects without the match itself (MatchSimTemp
    /// needs a career), with the pitch laid out.
    /// </summary>
    void OpenMinigame()
    {
        // Seeding Unity's random generator makes the AI's choices and the splash flow repeat from
        // run to run.
        UnityEngine.Random.InitState(1);
        Open("Splash");
        Do("tap acceptButton");
        Engine.Step(10);
        // The last entry is an array, so FielderManager, RunningBetweenWicket and
        // BattingMinigameController share one object, named after FielderManager.
        var scene = new SceneDefinition(typeof(BackButtonController), typeof(RunTimeData), typeof(MinigameUIController), typeof(BattingMeterFill),
                typeof(CardConsumption), typeof(ComboManager), typeof(MinigameStaticSoundManager),
                new[] { typeof(FielderManager), typeof(RunningBetweenWicket), typeof(BattingMinigameController) })
            .Children("BattingMinigameController", "PhaseOne", "PhaseTwo", "PhaseThree", "PhaseFour", "Appeal", "SuperBall")
            .With("Minimap.dotsPanel", 11).With("FielderManager.fielderCollections", 10).With("ComboManager/0", 6).With("MinigameUIController.infoSlider", 4)
            .Use(typeof(PhaseThree), typeof(PhaseThreeController)).Use(typeof(PhaseFour), typeof(PhaseFourController))
            .Use(typeof(IBowlingInteraction), typeof(BowlingInteractionSwipe));
        // Each of these commentary lists of the sound manager starts with one blank entry instead
        // of none.
        foreach (string lines in new[] { "four", "six", "three", "two", "one", "fifty", "hundred", "maiden", "hattrick", "situational", "bowledOut",
                     "lbwOut", "runOut", "catchOut", "runOutThird", "dotBall", "noBall", "wideBall", "firstBall", "dropCatch" })
            scene.With("MinigameStaticSoundManager." + lines + "Commentary", 1);
        SceneManager.Register(MinigameScene, scene);
        Open(MinigameScene);
        // The object found is the shared FielderManager object, so its transform's children are
        // the phases.
        minigame = Object.FindObjectOfType<BattingMinigameController>();
        PlacePitch();
    }

    /// <summary>
    /// What the scene file places and the stand-in leaves at the origin: the striker's stumps on the
    /// crease line and the drop-zone marker on the pitch at a yorker length. Nothing collides in the
    /// stand-in, so the ball does not bounce off the pitch: pitched up, it still meets the bat near
    /// the ground.
    /// </summary>
    void PlacePitch()
    {
        // RunTimeData's static instance holds the scene's actors: bowler, ball, stumps and fielder
        // manager.
        actors = RunTimeData.instance;
        actors.StampController.transform.position = new Vector3(10.06f, 0, 0);
        // Detached so that its world position no longer follows its parent.
        actors.Bowler.dropZone.transform.SetParent(null);
        actors.Bowler.dropZone.transform.position = new Vector3(8.2f, 0, 0.1f);
    }

    /// <summary>
    /// Right-handed striker, left-handed non-striker and a pacer, with 120 balls in the innings;
    /// only isBatting varies between tests.
    /// </summary>
    static MinigameInput Input(bool isBatting) => new MinigameInput
    {
        teamName = "BAN",
        striker = new Minigame.Batsman { name = "Tamim", contact = 80, power = 80, batsmanType = Minigame.PlayingHand.RIGHT },
        nonStriker = new Minigame.Batsman { name = "Shakib", contact = 70, power = 70, batsmanType = Minigame.PlayingHand.LEFT },
        bowler = new Minigame.Bowler { name = "Warne", bowlerType = Minigame.BowlerType.PACER, stamina = 60, accuracy = 60 },
        inningsInfo = new Minigame.InningsInfo { totalBall = 120 },
        isBattingMinigame = isBatting
    };

    /// <summary>
    /// The screen's middle in pixels, z zero; Touch and TowardsTheGap aim from here.
    /// </summary>
    static Vector3 ScreenCenter => new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

    /// <summary>A touch on the screen: down and up in one frame.</summary>
    static void Touch(Vector3 at)
    {
        // Press and release are queued before one frame runs, so the game sees both in the same
        // frame.
        UnityEngine.Input.MouseDown(at);
        UnityEngine.Input.MouseUp(at);
        Engine.Step(1);
    }

    /// <summary>
    /// Checks done before each frame, so it returns true at once if the condition already holds.
    /// After the last of the given frames no further check is made, and the result is false.
    /// </summary>
    static bool StepUntil(Func<bool> done, int frames = 600)
    {
        for (int i = 0; i < frames; i++)
        {
            if (done()) return true;
            Engine.Step(1);
        }
        return false;
    }

    /// <summary>
    /// A tap towards the widest gap in the field: fielders do not run in the stand-in, so a ball hit
    /// past one is never fielded.
    /// </summary>
    Vector3 TowardsTheGap()
    {
        // AngleOf gives degrees, converted here for Cos and Sin.
        float angle = FieldSetupController.AngleOf(actors.FielderManager.GetGapRegion()) * Mathf.Deg2Rad;
        // A point 300 pixels from the screen's middle, pointing the way the gap lies.
        return ScreenCenter + new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) * 300;
    }

    /// <summary>
    /// The index follows the order of the Children call in OpenMinigame: 1 is PhaseTwo, 3 is
    /// PhaseFour, 5 is SuperBall.
    /// </summary>
    GameObject Phase(int child) => minigame.transform.GetChild(child).gameObject;

    /// <summary>
    /// The bowler's run-up: once the delivery is decided and the shot phase waits, the bowling clip's
    /// event releases the ball (Bowler.DeliverBall, as Unity's SendMessage would call it).
    /// </summary>
    void DeliverBall()
    {
        // PhaseTwo coming on is the sign that the delivery is decided; if it does not come within
        // 600 frames the test fails with this message.
        Assert.True(StepUntil(() => Phase(1).activeSelf), "the delivery was not decided");
        actors.Bowler.gameObject.SendMessage("DeliverBall");
    }

    [Fact]
    public void BattingABallTappedInThePerfectZoneHitsASixThatIsScoredIntoTheMatch()
    {
        OpenMinigame();
        // The minigame must be started with a match and input before startBatting can be tapped.
        minigame.StartMinigame(match, Input(isBatting: true));
        Engine.Step(5);
        // An empty answer means the host found and tapped the button.
        Assert.Equal("", Do("tap startBatting"));
        DeliverBall();
        // Waits, at most 600 frames, for the ball's timing to read PERFECT, so the touch falls in
        // the perfect zone.
        Assert.True(StepUntil(() => actors.Ball.getCurrentTimingState() == BallTimingState.PERFECT));
        Touch(TowardsTheGap());
        // The shot's flight is foreseen from its own speed, for the fielders to meet it.
        Assert.True(StepUntil(() => actors.Ball.IsHit));
        // The foreseen flight samples must exist once the ball is hit.
        Assert.NotEmpty(actors.Ball.sampleDataAir);

        // Up to 3000 frames for the ball to fly and the result to be handed to TestMatch.
        Assert.True(StepUntil(() => match.Results.Count == 1, 3000));
        BallResult result = match.Results[0];
        Assert.Equal(6, result.run);
        Assert.True(result.isLegalDelivery);
        Assert.False(result.isWicket);
        // Six runs, no wicket: the minigame's own score display reads 6/0.
        Assert.Equal("6/0", MinigameUIController.uiController.matchScore.text);
        // One legal ball is 0.1 overs.
        Assert.Equal("0.1", MinigameUIController.uiController.overs.text);
        // Any error logged during the ball fails the test.
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// The league's way to the match screen (LeagueTests): a career, its season, the first week
    /// simulated, then the gamer's match through its fee, cards, versus screen and toss.
    /// </summary>
    void OpenTheGamersMatch()
    {
        UnityEngine.Random.InitState(1);
        // Starts from the game's first scene rather than the splash, then goes on to player
        // creation.
        Open("GameFirstScene");
        Open(Scenes.PLAYER_CREATION);
        Do("type enterNameField Alice");
        Do("tap confirmButton");
        Engine.Step(10);
        DataManager data = GameController.Controller().DataManager;
        // The guided match is marked done before the season starts.
        data.TutorialController.GuidedMatchDone();
        Open(Scenes.SEASON_START);
        Do("tap continueButton");
        Do("tap continueButton");
        // Forty frames to let the season screens settle after the two continue taps.
        Engine.Step(40);
        // The AI match of the first week is simulated, so the gamer's match is the next one.
        GameController.Controller().SimulateAIMatch(data.FixtureManager.NextPlayerMatch());
        GameController.Controller().GoToStadiumHomeNew();
        Engine.Step(40);
        Do("tap playButton");
        Do("tap continueBtn");
        Engine.Step(40);
        Do("tap skipButton");
        // The versus screen gets 270 frames before the toss scene is looked for.
        Engine.Step(270);
        var toss = Object.FindObjectOfType<TossControllerNew>();
        // Before the coin is tossed, the batting button is not yet active and the host says so.
        Assert.StartsWith("no active button", Do("tap battingButton"));
        // StartDragging and EndTossDrag read the mouse position, so an upward drag of 200 pixels
        // is built by moving it between the two calls.
        UnityEngine.Input.mousePosition = Vector3.zero;
        toss.StartDragging();
        UnityEngine.Input.mousePosition = new Vector3(0, 200, 0);
        toss.EndTossDrag();
        Engine.Step(150);
        // The scene stays on toss selection only when the gamer gets to choose, and then he bats.
        // Otherwise the match screen comes on by itself.
        if (ActiveScene == Scenes.TOSS_SELECTION) Do("tap battingButton");
        Engine.Step(10);
        Assert.Equal(Scenes.MATCH_SIM, ActiveScene);
        // The match screen's minigame, not the test scene's.
        minigame = Object.FindObjectOfType<BattingMinigameController>();
        PlacePitch();
    }

    /// <summary>
    /// Whoever the toss sends in first, the gamer plays the first ball himself: a six he bats, or
    /// a no-ball he bowls (the stand-in's swipe never reaches the length).
    /// </summary>
    [Fact]
    public void TheFirstBallPlayedFromTheMatchScreenIsScoredIntoTheMatch()
    {
        OpenTheGamersMatch();
        // playWithButton is tapped every frame until PhaseOne comes on, for up to 60 frames.
        Assert.True(StepUntil(() => { Do("tap playWithButton"); return Phase(0).activeSelf; }, 60));
        // Read after the toss, so the test handles either side.
        bool batting = minigame.IsBattingMinigame();
        Engine.Step(40);
        Assert.Equal("", Do("tap startBatting"));
        // When bowling, a touch picks the length before the ball can be delivered.
        if (!batting) Touch(ScreenCenter);
        DeliverBall();
        if (batting)
        {
            // A fast ball can cross a narrow perfect zone between two frames: good timing will do.
            Assert.True(StepUntil(() => actors.Ball.getCurrentTimingState() >= BallTimingState.GOOD));
            // Aims at the widest gap, as in the first test.
            Touch(TowardsTheGap());
        }

        // The match screen's score panel, which shows 0/0 until the ball's result reaches it.
        MatchSimLeftPanel score = Object.FindObjectOfType<MatchSimLeftPanel>();
        Assert.True(StepUntil(() => score.scoreText.text != "0/0", 3000));
        // The runs before the slash in the minigame's score, e.g. "3/0" gives 3.
        int minigameRuns = int.Parse(MinigameUIController.uiController.matchScore.text.Split('/')[0]);
        if (batting)
        {
            Assert.Equal("6/0", score.scoreText.text);
            Assert.StartsWith("0.1", score.oversText.text);
        }
        else
        {
            // A no-ball adds one extra run on top of the runs scored off it, and adds no legal
            // ball, so the overs stay at 0.0.
            Assert.Equal((minigameRuns + 1) + "/0", score.scoreText.text);
            Assert.StartsWith("0.0", score.oversText.text);
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ASwipeHeldPastTheZoneIsPlayedWithItsTouchsTimingAndTheNextBallComes()
    {
        OpenMinigame();
        minigame.StartMinigame(match, Input(isBatting: true));
        Engine.Step(5);
        Do("tap startBatting");
        DeliverBall();
        Assert.True(StepUntil(() => actors.Ball.getCurrentTimingState() == BallTimingState.GOOD));
        // The press starts during the GOOD timing but is not released, so it becomes a held swipe.
        UnityEngine.Input.MouseDown(ScreenCenter);
        Engine.Step(1);
        // Moved 300 pixels upward while held; no MouseUp is queued.
        UnityEngine.Input.mousePosition = ScreenCenter + new Vector3(0, 300, 0);
        // PhaseThree coming on within 30 frames shows the shot was played though the touch was
        // never released.
        Assert.True(StepUntil(() => Phase(2).activeSelf, 30));
        // By then the ball is past the zone, yet the shot keeps the timing it had when the touch
        // began.
        Assert.Equal(BallTimingState.MISS, actors.Ball.getCurrentTimingState());

        Assert.True(StepUntil(() => match.Results.Count == 1, 900));
        // The batting meter's feedback shows the timing of the touch, good.
        Assert.Equal("good", BattingMeterFill.battingMeter.feedbackText.text);
        // The held touch ends only after the result, before the next ball.
        UnityEngine.Input.MouseUp(ScreenCenter + new Vector3(0, 300, 0));
        // Starting again with the same match must let the next ball begin, shown by startBatting
        // answering empty.
        minigame.StartMinigame(match, Input(isBatting: true));
        Engine.Step(40);
        Assert.Equal("", Do("tap startBatting"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ABallIsBowledOnlyOnceTheGamerPicksItsLengthAndTheAIBatsmansShotIsScored()
    {
        OpenMinigame();
        minigame.StartMinigame(match, Input(isBatting: false));
        Engine.Step(5);
        Assert.Equal("", Do("tap startBatting"));
        // Ninety frames with no touch: the delivery must not be decided while no length has been
        // picked.
        Engine.Step(90);
        Assert.False(Phase(1).activeSelf);
        Touch(ScreenCenter);
        DeliverBall();

        Assert.True(StepUntil(() => match.Results.Count == 1, 3000));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheTutorialTeachesBattingAndBowlingThenGoesOnToPlayerCreation()
    {
        UnityEngine.Random.InitState(1);
        Open("Splash");
        Do("tap acceptButton");
        Engine.Step(10);
        Open(Scenes.STANDALONE_TUTORIAL);
        minigame = Object.FindObjectOfType<BattingMinigameController>();
        PlacePitch();
        // A static count, so it would otherwise carry over from earlier tests in the same run.
        StandaloneTutorial.PERFECT_COUNT = 0;

        int batted = 0, bowled = 0;

        // At most 20 balls; the loop ends as soon as the tutorial's scene is left.
        for (int ball = 0; ball < 20 && ActiveScene == Scenes.STANDALONE_TUTORIAL; ball++)
        {
            // The coach's lines go on with a touch, until the next ball can be started.
            Assert.True(StepUntil(() => { Touch(ScreenCenter); return ActiveScene != Scenes.STANDALONE_TUTORIAL || Do("tap startBatting") == ""; }, 300), "ball " + ball);
            if (ActiveScene != Scenes.STANDALONE_TUTORIAL) break;
            // When bowling, one more touch picks the length.
            if (minigame.IsBattingMinigame()) batted++; else { bowled++; Touch(ScreenCenter); }
            DeliverBall();
            if (minigame.IsBattingMinigame())
            {
                // Waits for perfect timing, as the tutorial's lessons call for perfect shots.
                Assert.True(StepUntil(() => actors.Ball.getCurrentTimingState() == BallTimingState.PERFECT));
                // The first lessons freeze the game on their hint: got it, then the shot on the overlay.
                Do("tap btnGotIt");
                Touch(TowardsTheGap());
                // The overlay button is tapped after the shot.
                Do("tap overlayButton");
            }
            // The ball ends when its result is handed on: no phase after the delivery is running.
            Assert.True(StepUntil(() => ActiveScene != Scenes.STANDALONE_TUTORIAL || Enumerable.Range(1, 5).All(i => !Phase(i).activeSelf), 3000), "ball " + ball);
        }

        // After the last ball the tutorial hands over to player creation.
        Assert.Equal(Scenes.PLAYER_CREATION, ActiveScene);
        // Three lessons and three perfect shots in free play, then six balls bowled.
        Assert.Equal(6, batted);
        Assert.Equal(6, bowled);
    }

    // ---- the rules the minigame rests on ------------------------------------------------------

    [Fact]
    public void BetterContactWidensThePerfectZoneWhileTheZonesKeepTheirOrder()
    {
        var timing = ScriptableObject.CreateInstance<AdjustBattingTiming>();
        // The zones are built from 7.2, 2 and 5.2. The late line ends a tenth of 5.2, that is
        // 0.52, short of 7.2, at 6.68 for any contact.
        timing.Initiate(7.2f, 2f, 5.2f);
        BattingTimingLine poor = timing.AdjustTimingState(0), good = timing.AdjustTimingState(100);

        foreach (BattingTimingLine lines in new[] { poor, good })
        {
            // For both contacts the lines run in order: too early, early, good, perfect, late.
            Assert.True(lines.timingTooEarlyLine < lines.timingEarlyLine && lines.timingEarlyLine < lines.timingGoodLine);
            Assert.True(lines.timingGoodLine < lines.timingPerfectLine && lines.timingPerfectLine < lines.timingLateLine);
            Assert.Equal(7.2f - 0.52f, lines.timingLateLine, 3);
        }
        // The perfect zone's width is PERFECT_MIN times 5.2 at contact 0 and PERFECT_MAX times 5.2
        // at contact 100.
        Assert.Equal(timing.PERFECT_MIN * 5.2f, poor.timingLateLine - poor.timingPerfectLine, 3);
        Assert.Equal(timing.PERFECT_MAX * 5.2f, good.timingLateLine - good.timingPerfectLine, 3);
    }

    [Fact]
    public void TheAIBatsmanNeverMissesABallHeReadsAndAPoorOneMissesSome()
    {
        // Seeded so that the 500 draws for each batsman repeat.
        UnityEngine.Random.InitState(3);
        var timing = ScriptableObject.CreateInstance<AIBatsmanTiming>();
        // Contact 100 with a read of 1 against contact 0 with a read of 0.
        var read = Enumerable.Range(0, 500).Select(i => timing.GetTimingState(100, 1f)).ToList();
        var poor = Enumerable.Range(0, 500).Select(i => timing.GetTimingState(0, 0f)).ToList();

        // The well-read batsman never misses early, while the poor one does at least once in 500
        // balls. He also gets more perfect timings.
        Assert.DoesNotContain(BallTimingState.EARLY_MISS, read);
        Assert.Contains(BallTimingState.EARLY_MISS, poor);
        Assert.True(read.Count(t => t == BallTimingState.PERFECT) > poor.Count(t => t == BallTimingState.PERFECT));
    }

    [Fact]
    public void ShotPowerGrowsWithTheMeterAndTimingAndOnlySlogsAreLofted()
    {
        var power = ScriptableObject.CreateInstance<MinigameBattingPower>();
        // Every shot aims at 90 degrees, so only the meter, the timing and the slog vary.
        Minigame.ShotData Shot(float meter, BallTimingState timing, bool slog = false) =>
            new Minigame.ShotData { powerMeter = meter, timingState = timing, isSlog = slog, shotAngle = 90 };

        MinigameShotData good = power.GetShotPower(50, Shot(1f, BallTimingState.GOOD));
        // A full meter with good timing at 50 gives (4 + (6.5 − 4)) × 1.3 = 6.5 × 1.3 = 8.45.
        Assert.Equal((4f + (6.5f - 4f)) * 1.3f, good.achievedPower, 3);
        // A shot that is not a slog stays on the ground.
        Assert.Equal(0f, good.achievedAltitude);
        Assert.True(power.GetShotPower(50, Shot(0.2f, BallTimingState.GOOD)).achievedPower < good.achievedPower);
        // Perfect timing adds another factor of 1.3 to the good shot: 8.45 × 1.3 ≈ 10.99.
        Assert.Equal(good.achievedPower * 1.3f, power.GetShotPower(50, Shot(1f, BallTimingState.PERFECT)).achievedPower, 3);
        // A slog is lofted with altitude 1.
        Assert.Equal(1f, power.GetShotPower(50, Shot(1f, BallTimingState.GOOD, slog: true)).achievedAltitude, 3);
        for (int i = 0; i < 50; i++)
            Assert.InRange(power.GetShotPower(50, Shot(1f, BallTimingState.EARLY)).achievedShotAngle, 80f, 100f);
    }

    [Fact]
    public void TheAIBowlerMirrorsHisLineForALeftHanderAndRoundTheWicket()
    {
        var ai = ScriptableObject.CreateInstance<BowlingAI>();
        // Full accuracy and half stamina.
        var pacer = new Minigame.Bowler { bowlerType = Minigame.BowlerType.PACER, stamina = 50, accuracy = 100 };

        // Reseeded before each call, so all three draw the same random numbers and differ only by
        // the bowler's settings.
        UnityEngine.Random.InitState(5);
        AIBowlingData right = ai.GetAiBowlingData(pacer, 0);
        ai.BowlingToLeftHandedBatsman();
        UnityEngine.Random.InitState(5);
        AIBowlingData left = ai.GetAiBowlingData(pacer, 0);
        // The round-the-wicket ball is compared with the left-handed one, so the test takes the
        // left-hander setting to stay in force.
        ai.GoRoundTheWicket();
        UnityEngine.Random.InitState(5);
        AIBowlingData roundTheWicket = ai.GetAiBowlingData(pacer, 0);

        // Against a left-hander the drop zone's x is mirrored.
        Assert.Equal(-right.dropZone.x, left.dropZone.x, 4);
        // Going round the wicket moves x a further 5 towards negative.
        Assert.Equal(left.dropZone.x - 5f, roundTheWicket.dropZone.x, 4);
        // At ball 0, with stamina 50, the speed stays in the lower half of the pacer's range.
        Assert.InRange(right.ballSpeed, ai.MIN_SPEED_PACER, ai.MIN_SPEED_PACER + (ai.MAX_SPEED_PACER - ai.MIN_SPEED_PACER) * 0.5f);
        // The middle-stump ball pitches at x 0, 4 along.
        Assert.Equal(new Vector2(0, 4), ai.GetAiBallDataMiddleStamp(pacer, 0).dropZone);
        // Critical balls come only after the first balls, and are never no-balls.
        for (int i = 0; i < 200; i++)
        {
            // Ball 3 is never a critical ball, over 200 tries.
            Assert.False(ai.GetAiBowlingData(pacer, 3).isCritical);
            AIBowlingData late = ai.GetAiBowlingData(pacer, 10);
            Assert.False(late.isCritical && late.isNoBall);
        }
    }

    [Fact]
    public void ABetterFieldingSideRunsFasterAndMissesLess()
    {
        // The scene is opened so that the minigame and its FielderManager exist.
        OpenMinigame();
        var balance = ScriptableObject.CreateInstance<FieldingBalancing>();
        // Ratings 0 and 100 are the two ends compared.
        Minigame.FieldingConfig weak = balance.GetFieldingConfig(0), strong = balance.GetFieldingConfig(100);
        Assert.True(strong.runningSpeed > weak.runningSpeed);
        Assert.True(strong.groundCatchMissRate < weak.groundCatchMissRate && strong.jumpCatchMissRate < weak.jumpCatchMissRate);
        Assert.True(strong.diveMissRate < weak.diveMissRate);

        minigame.SetFieldingTeamRating(80);
        // The speed set from a rating of 80 matches that of a separate FieldingBalancing instance,
        // so it depends only on the rating.
        Assert.Equal(balance.GetFielderRunningSpeed(80), actors.FielderManager.FielderRunningSpeed, 4);
    }

    [Fact]
    public void ThreeSixesInARowMakeAComboThatTheGamerCollects()
    {
        OpenMinigame();
        ComboManager combo = Object.FindObjectOfType<ComboManager>();
        // A six then a single: the run is broken, and collected stays true as nothing waits.
        combo.CheckCombo(6, true);
        combo.CheckCombo(1, true);
        Assert.True(combo.isComboCollected);
        // Three sixes in a row leave a combo waiting.
        foreach (int run in new[] { 6, 6, 6 }) combo.CheckCombo(run, true);
        Assert.False(combo.isComboCollected);

        // Tapping ComboManager's object collects it, and the minigame counts one combo.
        Assert.Equal("", Do("tap ComboManager"));
        Assert.True(combo.isComboCollected);
        Assert.Equal(1, minigame.GetCombos());
    }

    /// <summary>Phase four's presentation of a ball as the minigame hands it over, watched to its end or skipped.</summary>
    void Present(bool batting, WicketType wicket, int run, bool skip = false)
    {
        int balls = match.Results.Count;
        // PhaseFour is turned on before StartPhaseFour is called on its controller.
        Phase(3).SetActive(true);
        Phase(3).GetComponent<PhaseFourController>().StartPhaseFour(new PresentationPhaseInput { wicketType = wicket, ballScore = run, isBattingMiniGame = batting,
            batsman = new Minigame.Batsman { name = "Tamim" }, nonstriker = new Minigame.Batsman { name = "Shakib" }, bowler = new Minigame.Bowler { name = "Warne" } });
        // Three frames let the presentation begin before a skip is sent.
        Engine.Step(3);
        // The host's event command calls SkipCinematic as a presentation event would.
        if (skip) Do("event PhaseFourController SkipCinematic");
        // A presentation counts as over once it hands one more result to TestMatch.
        Assert.True(StepUntil(() => match.Results.Count > balls, 3000));
    }

    [Fact]
    public void SixesInARowAndAHatTrickCountOnlyBallsInARowAndASkippedBallBreaksTheRun()
    {
        OpenMinigame();
        IAchievementController achievements = GameController.Controller().DataManager.AchievementController;
        // Counts are read before the balls, since earlier steps may have changed them.
        int sixes = achievements.GetAchEventStatus(AchEvent.SIX_IN_A_ROW).eventCount, hatTricks = achievements.GetAchEventStatus(AchEvent.HATTRICK).eventCount;
        minigame.StartMinigame(match, Input(isBatting: true));
        Engine.Step(5);
        // The sixes are split by a four, so no six-in-a-row is counted.
        foreach (int run in new[] { 1, 6, 4, 6 }) Present(true, WicketType.NONE, run);
        Assert.Equal(sixes, achievements.GetAchEventStatus(AchEvent.SIX_IN_A_ROW).eventCount);

        minigame.StartMinigame(match, Input(isBatting: false));
        Engine.Step(5);
        Present(false, WicketType.BOWLED, 0);
        // A non-wicket ball whose presentation is skipped sits between the first wicket and the
        // next two.
        Present(false, WicketType.NONE, 0, skip: true);
        Present(false, WicketType.BOWLED, 0);
        Present(false, WicketType.BOWLED, 0);
        // The three wickets are not in a row, so no hat-trick is counted.
        Assert.Equal(hatTricks, achievements.GetAchEventStatus(AchEvent.HATTRICK).eventCount);
    }

    [Fact]
    public void TheFieldSetupsRangeFromCloseToSpreadAndTheFieldCrowdsTheLastShot()
    {
        var setups = new GameObject("FieldSetup").AddComponent<FieldSetupController>();
        // A fielder counts as deep when farther from the origin than DEEP_DISTANCE.
        int Deep(Vector2[] field) => field.Count(p => p.magnitude > setups.DEEP_DISTANCE);

        for (int i = 0; i < 4; i++)
        {
            // Each of the four normal setups places 9 fielders.
            Assert.Equal(9, setups.GetNormalSetup(i).Length);
            // At each index, aggressive has no more deep fielders than normal, and normal none
            // more than defensive.
            Assert.True(Deep(setups.GetAggresiveSetup(i)) <= Deep(setups.GetNormalSetup(i)));
            Assert.True(Deep(setups.GetNormalSetup(i)) <= Deep(setups.GetDefensiveSetup(i)));
        }
        // The closest setup has strictly fewer deep fielders than the most spread one.
        Assert.True(Deep(setups.GetAggresiveSetup(0)) < Deep(setups.GetDefensiveSetup(3)));

        // After a shot, the regular field is the layout with the most fielders around it.
        var layouts = new FieldSetupCollections();
        // For each shot angle, the field chosen after it has at least as many fielders within 45
        // degrees of the shot as any REGULAR layout.
        foreach (int shot in new[] { 45, 135, 300 })
        {
            int InSector(IEnumerable<Vector2> field) => field.Count(p => AngleBetween(FieldSetupController.AngleOf(p), shot) <= 45);
            int chosen = InSector(setups.GetFieldSetup(new FieldSetupInput { isPowerPlay = false, shotAngles = shot }).fielderPositions);
            foreach (FieldSetupType type in layouts.fieldSetupTypes.Where(t => t.ToString().StartsWith("REGULAR")))
                Assert.True(chosen >= InSector(layouts.fieldSetups[type].FieldingPositions.Select(p => new Vector2(p.x, p.z))));
        }

        // The widest gap comes first, and no fielder stands in it.
        Vector2[] ring = { new Vector2(0, 10), new Vector2(-10, 0), new Vector2(0, -10) };
        Vector2 gap = setups.FindingGapRegions(ring)[0];
        // The test expects the first gap found to read 270 degrees through AngleOf.
        Assert.Equal(270f, FieldSetupController.AngleOf(gap), 1);
    }

    static float AngleBetween(float a, float b)
    {
        // The smaller arc between two angles: 350 and 10 give 340 → 20, as do 10 and 350.
        float difference = Mathf.Abs(a - b) % 360f;
        return difference > 180f ? 360f - difference : difference;
    }

    [Fact]
    public void AFieldTheBowlerSetsIsKeptForHimAndPlacesTheFielders()
    {
        OpenMinigame();
        minigame.StartMinigame(match, Input(isBatting: false));
        Engine.Step(5);
        // A bowling side can open the custom field setup.
        Assert.Equal("", Do("tap customFsButton"));
        Engine.Step(20);
        // The button named defensive3 is stored as index 2.
        Assert.Equal("", Do("tap defensive3"));
        Assert.Equal("", Do("tap applyBtn"));

        BowlerFielding plan = actors.GetBowlerFielding();
        Assert.Equal((int)BowlerFieldingPlan.Defensive, plan.type);
        Assert.Equal(2, plan.index);
        Vector2[] expected = Object.FindObjectOfType<FieldSetupController>().GetDefensiveSetup(2);
        Fielder[] fielders = actors.FielderManager.getAllFielders();
        // The nine fielders stand exactly on the chosen setup's points, in order, in x and z.
        for (int i = 0; i < 9; i++)
            Assert.Equal(expected[i], new Vector2(fielders[i].transform.position.x, fielders[i].transform.position.z));

        // The plan is kept for the bowler, Warne, so another bowler name finds none.
        actors.currentBowler = "Somebody else";
        Assert.Null(actors.GetBowlerFielding());
    }

    [Fact]
    public void ABatsmansMeterFillsWithHisRunsAndAWicketEmptiesIt()
    {
        OpenMinigame();
        MinigameUIController ui = MinigameUIController.uiController;
        ui.Initiate("Tamim", true);
        // One six for the batsman does not yet make the meter's button active.
        ui.UpdateIndividualSureSixCharge("Tamim", 6, true);
        Assert.False(ui.sureSixMeter.activateButton.interactable);
        // A charge of −1, a wicket, empties the meter; four sixes after it fill it.
        ui.UpdateIndividualSureSixCharge("Tamim", -1, true);
        for (int i = 0; i < 4; i++) ui.UpdateIndividualSureSixCharge("Tamim", 6, true);
        Assert.True(ui.sureSixMeter.activateButton.interactable);

        // Activating sets both the sure-six and the super state.
        Assert.Equal("", Do("tap activateButton"));
        Assert.True(ui.isSureSixMeterActivated());
        Assert.True(ui.IsSuperActivated());
        // Playing the sure six turns the meter off and its button inactive again.
        ui.SureSixPlayed();
        Assert.False(ui.isSureSixMeterActivated());
        Assert.False(ui.sureSixMeter.activateButton.interactable);
    }

    [Fact]
    public void ABowlersFullMeterBowlsASuperBallThatPitchesOnTheMiddleStump()
    {
        OpenMinigame();
        minigame.StartMinigame(match, Input(isBatting: false));
        Engine.Step(5);
        // For the bowler, three charges of −1 fill his meter.
        for (int i = 0; i < 3; i++) MinigameUIController.uiController.UpdateIndividualSureSixCharge("Warne", -1, false);
        Assert.Equal("", Do("tap activateButton"));
        Assert.Equal("", Do("tap startBatting"));
        // With the meter active, SuperBall (child 5) comes on within 30 frames of startBatting.
        Assert.True(StepUntil(() => Phase(5).activeSelf, 30));
        Engine.Step(30);
        // The ball is released by hand here, without DeliverBall's wait for PhaseTwo.
        actors.Bowler.gameObject.SendMessage("DeliverBall");
        // The super ball's drop zone lines up with the middle stump in x, to three decimals.
        Assert.Equal(actors.StampController.MiddleStampPosition.x, actors.Bowler.dropZone.transform.position.x, 3);
        Assert.True(actors.Ball.IsSpecialBallActive());

        Assert.True(StepUntil(() => match.Results.Count == 1, 3000));
        Assert.Empty(Engine.Errors);
    }
}
