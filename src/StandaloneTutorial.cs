/*
 * Runs a scripted cricket tutorial as a chain of stages. Each stage shows an objective panel, runs
 * a coach UI coroutine and starts one round of the batting minigame with batting or bowling input.
 * The minigame reports back through BattingMinigameCompleted, which counts balls in ballFaced and
 * picks the next stage from that count, the battingTutorialDone flag and the static PERFECT_COUNT.
 * After the batting half, ballFaced is reset to zero so the same counter drives the bowling half.
 * FinishTutorial or SkipTutorial restores the regular music and frame rate, then moves to the home
 * scene or to character creation.
 */
using Minigame;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StandaloneTutorial : MonoBehaviour, MatchSim {

    public GameObject minigameObject;
    public TutObjectives tutObjectives;

    public Camera startingCamera;
    public StandaloneTutorialUI tutorialUI;

    BattingMinigame minigame;
    int ballFaced;
    /// <summary>
    /// Shared static counter that this class only resets and reads; free play keeps repeating until
    /// it equals exactly 3.
    /// </summary>
    public static int PERFECT_COUNT;
    bool battingTutorialDone;
    IAudioController audioController;

    /// <summary>
    /// Resolves the minigame and audio controller here because Start already uses audioController.
    /// </summary>
    private void Awake()
    {
        minigame = minigameObject.GetComponent<BattingMinigame>();
        audioController = AudioController.GetAudioController();
    }

    void Start () {
        StartCoroutine(CoachWelcomeMessage());
        audioController.PlayMinigameBackground();
        FirebaseAnalytics.TutorialStarted();
    }

    /// <summary>
    /// Waits for the coach intro to finish before it disables the starting camera and starts the
    /// first tap-shot ball.
    /// </summary>
    IEnumerator CoachWelcomeMessage()
    {
        yield return StartCoroutine(tutorialUI.CoachEntryMatchStart());
        startingCamera.enabled = false; ;
        StartTapBattingTutorial();
    }

    void StartTapBattingTutorial()
    {
        StartCoroutine(tutorialUI.TapShotTutorial());
        StartBattingMinigame();
    }


    /// <summary>
    /// Stage pattern shared by the stage coroutines: show the panel, mark an objective, wait, hide
    /// it, then start the next hint coroutine without waiting so it runs alongside the ball.
    /// Objective numbers follow stage order, from 1 after the tap ball to 7 at the end.
    /// </summary>
    IEnumerator StartSwipeBattingTutorial()
    {
        tutObjectives.ShowUI();
        tutObjectives.SetComplete(1);
        tutorialUI.DeactivateSureSix();
        Debug.LogError("Starting swipe tutorial");
        yield return Waitings.WAIT_THREE;
        tutObjectives.HideUI();
        yield return Waitings.WAIT_POINT_FIVE;
        StartCoroutine(tutorialUI.SwipeShotTutorial());
        StartBattingMinigame();
    }

    IEnumerator StartSureSixTutorial()
    {
        tutObjectives.ShowUI();
        tutObjectives.SetComplete(2);
        tutorialUI.DeactivateSureSix();
        yield return Waitings.WAIT_THREE;
        tutObjectives.HideUI();
        yield return Waitings.WAIT_POINT_FIVE;
        StartCoroutine(tutorialUI.SureSixMeterTutorial());
        StartBattingMinigame();
    }

    IEnumerator StartSuperBallTutorial()
    {
        tutObjectives.ShowUI();
        tutObjectives.SetComplete(5);
        yield return Waitings.WAIT_THREE;
        tutObjectives.HideUI();
        yield return Waitings.WAIT_POINT_FIVE;
        StartCoroutine(tutorialUI.SuperBallTutorial());
        StartBowlingMinigame();
    }

    /// <summary>
    /// Passes the current PERFECT_COUNT so the perfect-shot check continues from the running total,
    /// whereas CoachBeforeFreePlay starts it at 0.
    /// </summary>
    void StartFreePlay()
    {
        StartCoroutine(tutorialUI.CheckForPerfectShot(PERFECT_COUNT));
        StartBattingMinigame();
    }

    void StartBattingMinigame()
    {
        minigame.StartMinigame(this, GenerateBattingMinigameInput());
    }

    IEnumerator StartFreeBowling()
    {
        tutObjectives.ShowUI();
        tutObjectives.SetComplete(6);
        yield return Waitings.WAIT_THREE;
        tutObjectives.HideUI();
        yield return Waitings.WAIT_POINT_FIVE;
        yield return StartCoroutine(tutorialUI.CoachEntryFreeBowling());
        StartCoroutine(tutorialUI.ActivateBowlingUI());
        StartBowlingMinigame();
    }

    /// <summary>
    /// Waits for the closing coach message before it switches the music and the scene.
    /// IsTutorialEnded chooses the home scene over character creation.
    /// </summary>
    IEnumerator FinishTutorial()
    {
        tutObjectives.ShowUI();
        tutObjectives.SetComplete(7);
        yield return Waitings.WAIT_THREE;
        tutObjectives.HideUI();
        yield return Waitings.WAIT_POINT_FIVE;
        yield return StartCoroutine(tutorialUI.CoachEntryMatchEnd());
        audioController.PlayRegularBackground();
        FirebaseAnalytics.TutorialEnded();
        Application.targetFrameRate = 36;

        if (GameController.Controller().IsTutorialEnded)
        {
            GameController.Controller().GoToHomeScene();
        }
        else {
            GameController.Controller().CharacterCreation();
        }
    }

    public void SkipTutorial()
    {
        // Stops every coroutine started on this component, including the UI hints, so no pending
        // stage can start another ball after leaving.
        StopAllCoroutines();
        audioController.PlayRegularBackground();
        FirebaseAnalytics.TutorialSkipped();
        Application.targetFrameRate = 36;
        if (GameController.Controller().IsTutorialEnded)
        {
            GameController.Controller().GoToHomeScene();
        }
        else
        {
            GameController.Controller().CharacterCreation();
        }
    }

    IEnumerator CoachBeforeFreePlay()
    {
        tutObjectives.ShowUI();
        tutObjectives.SetComplete(3);
        yield return Waitings.WAIT_THREE;
        tutObjectives.HideUI();
        yield return Waitings.WAIT_POINT_FIVE;
        yield return StartCoroutine(tutorialUI.CoachEntryFreePlay());
        StartCoroutine(tutorialUI.CheckForPerfectShot(0));
        StartBattingMinigame();
    }
    IEnumerator CoachEntryBowlingTutorial()
    {
        tutObjectives.ShowUI();
        tutObjectives.SetComplete(4);
        yield return Waitings.WAIT_THREE;
        tutObjectives.HideUI();
        yield return Waitings.WAIT_POINT_FIVE;
        // Sets the flag and resets the counter before the bowling coach appears, so the next
        // completed ball counts as bowling ball 1.
        battingTutorialDone = true;
        ballFaced = 0;
        yield return StartCoroutine(tutorialUI.CoachEntryBowling());
        StartBowlingTutorial();
    }
    void StartBowlingTutorial()
    {
        // Clears the perfect count each time a bowling tutorial ball starts.
        PERFECT_COUNT = 0;
        StartCoroutine(tutorialUI.BowlingTutorial());
        StartBowlingMinigame();
    }

    void StartBowlingMinigame()
    {
        minigame.StartMinigame(this, GenerateBowlingMinigameInput());
    }

    /// <summary>
    /// The batting and bowling inputs differ only in isBattingMinigame. The striker and the
    /// non-striker are separate objects with the same stats.
    /// </summary>
    MinigameInput GenerateBattingMinigameInput()
    {
        return new MinigameInput()
        {
            isBattingMinigame = true,
            bowler = GetBowler(),
            striker = GetBatsman(),
            nonStriker = GetBatsman()
        };
    }

    MinigameInput GenerateBowlingMinigameInput()
    {
        return new MinigameInput()
        {
            isBattingMinigame = false,
            bowler = GetBowler(),
            striker = GetBatsman(),
            nonStriker = GetBatsman()
        };
    }

    private Minigame.Bowler GetBowler()
    {
        Minigame.Bowler returnBowler = new Minigame.Bowler
        {
            name = "Warne",
            accuracy = 10,
            stamina = 10,
            bowlerType = Minigame.BowlerType.SPINNER
        };
        return returnBowler;
    }

    private Minigame.Batsman GetBatsman()
    {
        return new Minigame.Batsman
        {
            name = "Tamim",
            contact = 80,
            power = 80,
            batsmanType = Minigame.PlayingHand.RIGHT
        };
    }

    /// <summary>
    /// Batting half: ball 1 leads to swipe, ball 2 to sure six, ball 3 to the free-play coach. From
    /// ball 4 on, free play repeats until PERFECT_COUNT is 3, then the bowling coach starts.
    /// Bowling half, counted from zero: ball 1 replays the bowling tutorial, 2 leads to super ball,
    /// 3 to free bowling, 4 and 5 are plain bowling balls, and 6 finishes.
    /// </summary>
    public void BattingMinigameCompleted(BallResult ballResult)
    {
        ballFaced++;
        if (battingTutorialDone)
        {
            if (ballFaced < 2 )
            {
                StartBowlingTutorial();
            }
            else if(ballFaced == 2)
            {
                StartCoroutine(StartSuperBallTutorial());
            }
            else if(ballFaced == 3)
            {
                StartCoroutine(StartFreeBowling());
            }
            else if(ballFaced < 6)
            {
                StartCoroutine(tutorialUI.ActivateBowlingUI());
                StartBowlingMinigame();
            }
            else
            {
                StartCoroutine(FinishTutorial());
            }
        }
        else
        {
            if (ballFaced == 1)
            {
                StartCoroutine(StartSwipeBattingTutorial());
            }
            else if (ballFaced == 2) {
                StartCoroutine(StartSureSixTutorial());
            }
            else if(ballFaced == 3)
            {
                StartCoroutine(CoachBeforeFreePlay());
            }
            else if (PERFECT_COUNT == 3)
            {               
                StartCoroutine(CoachEntryBowlingTutorial());
            }
            else
            {
                StartFreePlay();
            }
            
        }
        // Runs after every ball, whichever stage was chosen.
        tutorialUI.DeactivateSureSix();
    }

    /// <summary>
    /// Returns true for any ballScore.
    /// </summary>
    public bool willRemainAtMinigame(int ballScore)
    {
        return true;
    }
    /// <summary>
    /// Returns empty batting and bowling lists; the tutorial keeps no scorecard.
    /// </summary>
    public ScoreCardInfo GetScoreCardInfo()
    {
        return new ScoreCardInfo
        {
            battingScores = new List<ScoreCardSinglePlayer>
            {

            },
            bowlingScores = new List<ScoreCardSinglePlayer>
            {

            }
        };
    }
}
