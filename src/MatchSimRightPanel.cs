/*
 * Drives the right-hand panel of the match simulation: team titles, the two batsman cards and the
 * bowler card, a strip of the last six balls, and the aggression and simulation-speed controls.
 * Start wires the four buttons. Each aggression or speed change is turned into a number and passed
 * to the IMatchSimUiUser given to Init, so Init must run before any of them. HomeTeamBatting or
 * AwayTeamBatting must run before UpdateBallEnded, ChangeStrike or HideBowler, because they bind
 * the batsman1, batsman2 and bowler references and the strike indicators those methods use.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchSimRightPanel : MonoBehaviour
{
    /// <summary>
    /// Six slots, index 0 the oldest ball and index 5 the newest; ChangeBallInfo shifts them left,
    /// so the array needs at least six entries.
    /// </summary>
    [Header("header ball text")]
    public Text[] ball;

    public Text homeTeam;
    public Text awayTeam;
    public RightPanelPlayerScoreCard homeBatsman1;
    public RightPanelPlayerScoreCard homeBatsman2;
    public RightPanelPlayerScoreCard homeBowler;
    public RightPanelPlayerScoreCard awayBatsman1;
    public RightPanelPlayerScoreCard awayBatsman2;
    public RightPanelPlayerScoreCard awayBowler;
    /// <summary>
    /// These point at either the home or the away cards, as chosen by HomeTeamBatting or
    /// AwayTeamBatting; UpdateBallEnded and HideBowler write through them.
    /// </summary>
    RightPanelPlayerScoreCard batsman1;
    RightPanelPlayerScoreCard batsman2;
    RightPanelPlayerScoreCard bowler;

    public Image aggressionImage;
    public Text simulationSpeed;
    public Text aggressionTitle;
    public Button aggressionPlus;
    public Button aggressionMinus;
    public Button simulationPlus;
    public Button simulationMinus;

    public Button manual;
    public Button autoSim;

    public PuppetShowPanel puppetShow;

    /// <summary>
    /// Both arrays are indexed by aggressionValue, so each needs four sprites, for indices 0 to 3.
    /// </summary>
    public Sprite[] battingSprite;
    public Sprite[] bowlingSprite;

    /// <summary>
    /// Aggression index from 0 to 3, kept in range by CheckAggressionButton disabling plus at 3 and
    /// minus at 0; the controller gets (index + 1) * 25, so the default of 1 sends 50.
    /// </summary>
    int aggressionValue = 1;
    /// <summary>
    /// Delay sent to the controller at speed index 0; index 1 sends 0.25 and index 2 sends 0.125.
    /// </summary>
    float maxDelay = 0.5f;

    /// <summary>
    /// Strike indicator objects taken from the active batting cards by HomeTeamBatting or
    /// AwayTeamBatting.
    /// </summary>
    GameObject batsman1Strike;
    GameObject batsman2Strike;

    /// <summary>
    /// Speed index from 0 to 2, shown as 1x, 4x and 8x by SetSimulationUI.
    /// </summary>
    int simulationValue;

    bool isPlayerBatting;

    IMatchSimUiUser controller;
    IAudioController audioController;

    /// <summary>
    /// Highlight colour for the striker's name, built in Start from RGB 255, 223, 76.
    /// </summary>
    Color fixYellow;

    /// <summary>
    /// Minus starts disabled because the speed index starts at 0; plus is left enabled.
    /// </summary>
    void Start()
    {
        audioController = AudioController.GetAudioController();
        simulationMinus.interactable = false;
        ButtonInteraction();
        fixYellow = new Color(255f / 255f, 223f / 255f, 76f / 255f, 255f / 255f);
    }

    /// <summary>
    /// Only the title and the sprite set change here; aggressionValue is kept and the controller is
    /// not told.
    /// </summary>
    public void SetPlayerTeamBatting(bool isBatting)
    {
        isPlayerBatting = isBatting;
        if(isPlayerBatting)
        {
            aggressionTitle.text = "Batting Aggression";
            aggressionImage.sprite = battingSprite[aggressionValue];
        }
        else
        {
            aggressionTitle.text = "Bowling Aggression";
            aggressionImage.sprite = bowlingSprite[aggressionValue];
        }
    }

    public void Init(IMatchSimUiUser controller)
    {
        this.controller = controller;
    }
    /// <summary>
    /// Index 1 sends (1 + 1) * 25 = 50 to the controller, then the button states are refreshed.
    /// </summary>
    public void ResetAggressionAtInningsStart()
    {
        aggressionValue = 1;
        if (isPlayerBatting)
        {
            aggressionImage.sprite = battingSprite[aggressionValue];
        }
        else
        {
            aggressionImage.sprite = bowlingSprite[aggressionValue];
        }
        controller.SetAggressionValue((aggressionValue + 1) * 25);
        CheckAggressionButton();
    }

    public void ResetSimSpeedAtInningsStart()
    {
        SetSimulationSpeed(0);
    }

    /// <summary>
    /// Each listener plays the tap sound first; the aggression buttons read isPlayerBatting at
    /// click time to pick the batting or bowling variant.
    /// </summary>
    void ButtonInteraction()
    {
        aggressionPlus.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            if (isPlayerBatting) SetBattingAggression(true);
            else SetBowlingAggression(true);
        });

        aggressionMinus.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            if (isPlayerBatting) SetBattingAggression(false);
            else SetBowlingAggression(false);
        });

        simulationPlus.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            SetSimulationSpeed(true);
        });

        simulationMinus.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            SetSimulationSpeed(false);
        });
    }

    /// <summary>
    /// Both buttons are enabled first, then the one at a limit is turned off, so index 0 disables
    /// only minus and 3 disables only plus.
    /// </summary>
    void CheckAggressionButton()
    {
        aggressionPlus.interactable = true;
        aggressionMinus.interactable = true;

        if (aggressionValue == 3)
        {
            aggressionPlus.interactable = false;
        }
        if (aggressionValue == 0)
        {
            aggressionMinus.interactable = false;
        }
    }

    void CheckSimulationButton()
    {
        simulationPlus.interactable = true;
        simulationMinus.interactable = true;

        if (simulationValue == 2)
        {
            simulationPlus.interactable = false;
        }
        if (simulationValue == 0)
        {
            simulationMinus.interactable = false;
        }
    }

    /// <summary>
    /// Indices outside 0 to 2 leave the previous label in place.
    /// </summary>
    void SetSimulationUI()
    {
        if (simulationValue == 0)
            simulationSpeed.text = "1x";
        else if (simulationValue == 1)
            simulationSpeed.text = "4x";
        else if (simulationValue == 2)
            simulationSpeed.text = "8x";
    }

    public int GetSimulationSpeed()
    {
        return simulationValue;
    }
    #region Aggression Value chnage methods
    /// <summary>
    /// The value is used directly as a sprite index, so it must be 0 to 3; for example 3 shows
    /// battingSprite[3] and sends 100.
    /// </summary>
    public void SetBattingAggression(int value)
    {
        aggressionValue = value;
        CheckAggressionButton();
        aggressionImage.sprite = battingSprite[aggressionValue];
        controller.SetAggressionValue((aggressionValue + 1) * 25);
    }

    public void SetBowlingAggression(int value)
    {
        aggressionValue = value;
        CheckAggressionButton();
        aggressionImage.sprite = bowlingSprite[aggressionValue];
        controller.SetAggressionValue((aggressionValue + 1) * 25);
    }

    public void SetAggression(int value)
    {
        if (isPlayerBatting)
            SetBattingAggression(value);
        else
            SetBowlingAggression(value);
    }

    /// <summary>
    /// Steps by one without clamping; the range holds only because CheckAggressionButton disables
    /// the button at each limit.
    /// </summary>
    public void SetBattingAggression(bool isPlus)
    {
        if (isPlus)
        {
            aggressionValue++;
            CheckAggressionButton();
        }
        else
        {
            aggressionValue--;
            CheckAggressionButton();
        }
        aggressionImage.sprite = battingSprite[aggressionValue];
        controller.SetAggressionValue((aggressionValue + 1) * 25);
    }

    public void SetBowlingAggression(bool isPlus)
    {
        if (isPlus)
        {
            aggressionValue++;
            CheckAggressionButton();
        }
        else
        {
            aggressionValue--;
            CheckAggressionButton();
        }
        aggressionImage.sprite = bowlingSprite[aggressionValue];
        controller.SetAggressionValue((aggressionValue + 1) * 25);
    }

    public int GetAggressionValue()
    {
        return aggressionValue;
    }

    #endregion

    /// <summary>
    /// Indices other than 0, 1 and 2 fall through to the else branch and send maxDelay.
    /// </summary>
    void SetSimulationSpeed(bool isPlus)
    {
        if(isPlus)
        {
            simulationValue++;
            CheckSimulationButton();
            SetSimulationUI();
        }
        else
        {
            simulationValue--;
            CheckSimulationButton();
            SetSimulationUI();
        }

        if(simulationValue == 0)
        {
            controller.SetSimSpeed(maxDelay);
        }
        else if(simulationValue == 1)
        {
            controller.SetSimSpeed(maxDelay/2);
        }
        else if(simulationValue == 2)
        {
            controller.SetSimSpeed(maxDelay/4);
        }
        else
        {
            controller.SetSimSpeed(maxDelay);
        }
    }
    /// <summary>
    /// Sets an absolute speed index; values outside 0 to 2 send maxDelay and keep the old label.
    /// </summary>
    public void SetSimulationSpeed(int simValue)
    {
        simulationValue = simValue;
        CheckSimulationButton();
        SetSimulationUI();

        if (simulationValue == 0)
        {
            controller.SetSimSpeed(maxDelay);
        }
        else if (simulationValue == 1)
        {
            controller.SetSimSpeed(maxDelay / 2);
        }
        else if (simulationValue == 2)
        {
            controller.SetSimSpeed(maxDelay / 4);
        }
        else
        {
            controller.SetSimSpeed(maxDelay);
        }

        CheckSimulationButton();
    }

    public void SetTitleTeamName(string home, string away)
    {
        homeTeam.text = home;
        awayTeam.text = away;
    }

    /// <summary>
    /// Shows the home batsmen and the away bowler, hides the rest, and rebinds the working
    /// references and strike indicators to those cards.
    /// </summary>
    public void HomeTeamBatting()
    {
        homeBatsman1.gameObject.SetActive(true);
        homeBatsman2.gameObject.SetActive(true);
        homeBowler.gameObject.SetActive(false);

        awayBatsman1.gameObject.SetActive(false);
        awayBatsman2.gameObject.SetActive(false);
        awayBowler.gameObject.SetActive(true);

        batsman1 = homeBatsman1;
        batsman2 = homeBatsman2;
        bowler = awayBowler;

        batsman1Strike = batsman1.GetImage();
        batsman2Strike = batsman2.GetImage();
    }
    public void AwayTeamBatting()
    {
        homeBatsman1.gameObject.SetActive(false);
        homeBatsman2.gameObject.SetActive(false);
        homeBowler.gameObject.SetActive(true);

        awayBatsman1.gameObject.SetActive(true);
        awayBatsman2.gameObject.SetActive(true);
        awayBowler.gameObject.SetActive(false);

        batsman1 = awayBatsman1;
        batsman2 = awayBatsman2;
        bowler = homeBowler;

        batsman1Strike = batsman1.GetImage();
        batsman2Strike = batsman2.GetImage();
    }

    /// <summary>
    /// Writes straight to the home cards, whichever side is currently active.
    /// </summary>
    public void SetValuesHomeTeamBatting(ScoreCardSinglePlayer batsman1, ScoreCardSinglePlayer batsman2, ScoreCardSinglePlayer bowler)
    {
        homeBatsman1.UpdatePlayerScoreCard(batsman1);
        homeBatsman2.UpdatePlayerScoreCard(batsman2);
        homeBowler.UpdatePlayerScoreCard(bowler);
    }

    public void SetValuesAwayTeamBatting(ScoreCardSinglePlayer batsman1, ScoreCardSinglePlayer batsman2, ScoreCardSinglePlayer bowler)
    {
        awayBatsman1.UpdatePlayerScoreCard(batsman1);
        awayBatsman2.UpdatePlayerScoreCard(batsman2);
        awayBowler.UpdatePlayerScoreCard(bowler);
    }

    /// <summary>
    /// Builds fresh values for both batsmen and the bowler, with the striker's name in fixYellow,
    /// picks an animation for each card, and writes them through the bound references.
    /// </summary>
    public void UpdateBallEnded(BallEndData ballEnd)
    {
        ScoreCardSinglePlayer valueBatsman1 = new ScoreCardSinglePlayer()
        {
            name = ballEnd.player1Name,
            performance = ballEnd.player1Performance,
            textColor = ballEnd.isPlayer1Striker ? fixYellow : Color.white
        };
        ScoreCardSinglePlayer valueBatsman2 = new ScoreCardSinglePlayer()
        {
            name = ballEnd.player2Name,
            performance = ballEnd.player2Performance,
            textColor = ballEnd.isPlayer1Striker ? Color.white : fixYellow
        };
        ScoreCardSinglePlayer valueBowler = new ScoreCardSinglePlayer()
        {
            name = ballEnd.bowlerName,
            performance = ballEnd.bowlerPerformance,
            textColor = Color.white
        };

        ChangeStrike(ballEnd.isPlayer1Striker);
        if (ballEnd.updateNamesOnly == false)
        {
            ChangeBallInfo(ballEnd);
            UpdatePuppetShow(ballEnd);

            // The dismissed batsman is the striker unless isNonstrikerOut is set; for example,
            // with player1 on strike and isNonstrikerOut true, batsman2 gets ANIM_FAILURE and
            // batsman1 gets ANIM_DEFAULT.
            if (ballEnd.isWicket)
            {
                // ANIM_FAILURE for out, ANIM_DEFAULT for not out.
                valueBatsman1.animName = ((ballEnd.isPlayer1Striker && !ballEnd.isNonstrikerOut) || (!ballEnd.isPlayer1Striker && ballEnd.isNonstrikerOut)) ? RightPanelPlayerScoreCard.ANIM_FAILURE : RightPanelPlayerScoreCard.ANIM_DEFAULT;
                valueBatsman2.animName = ((!ballEnd.isPlayer1Striker && !ballEnd.isNonstrikerOut) || (ballEnd.isPlayer1Striker && ballEnd.isNonstrikerOut)) ? RightPanelPlayerScoreCard.ANIM_FAILURE : RightPanelPlayerScoreCard.ANIM_DEFAULT;
                valueBowler.animName = RightPanelPlayerScoreCard.ANIM_SUCCESS;
            }
            else if (ballEnd.lastBallOutcome >= 4)
            {
                // On an outcome of 4 or more, the striker gets ANIM_SUCCESS, the non-striker
                // ANIM_DEFAULT and the bowler ANIM_IN_ACTION.
                valueBatsman1.animName = (!ballEnd.isPlayer1Striker) ? RightPanelPlayerScoreCard.ANIM_DEFAULT : RightPanelPlayerScoreCard.ANIM_SUCCESS;
                valueBatsman2.animName = (ballEnd.isPlayer1Striker) ? RightPanelPlayerScoreCard.ANIM_DEFAULT : RightPanelPlayerScoreCard.ANIM_SUCCESS;
                valueBowler.animName = RightPanelPlayerScoreCard.ANIM_IN_ACTION;
            }
            else
            {
                // For any other outcome the striker and the bowler are in action and the
                // non-striker stays at default.
                valueBatsman1.animName = (!ballEnd.isPlayer1Striker) ? RightPanelPlayerScoreCard.ANIM_DEFAULT : RightPanelPlayerScoreCard.ANIM_IN_ACTION;
                valueBatsman2.animName = (ballEnd.isPlayer1Striker) ? RightPanelPlayerScoreCard.ANIM_DEFAULT : RightPanelPlayerScoreCard.ANIM_IN_ACTION;
                valueBowler.animName = RightPanelPlayerScoreCard.ANIM_IN_ACTION;
            }
        }
        else
        {
            // When only names change, the ball strip and puppet show stay untouched and the cards
            // get the striker-in-action animations.
            valueBatsman1.animName = (!ballEnd.isPlayer1Striker) ? RightPanelPlayerScoreCard.ANIM_DEFAULT : RightPanelPlayerScoreCard.ANIM_IN_ACTION;
            valueBatsman2.animName = (ballEnd.isPlayer1Striker) ? RightPanelPlayerScoreCard.ANIM_DEFAULT : RightPanelPlayerScoreCard.ANIM_IN_ACTION;
            valueBowler.animName = RightPanelPlayerScoreCard.ANIM_IN_ACTION;
        }

        // These go to whichever side HomeTeamBatting or AwayTeamBatting last bound.
        batsman1.UpdatePlayerScoreCard(valueBatsman1);
        batsman2.UpdatePlayerScoreCard(valueBatsman2);
        bowler.UpdatePlayerScoreCard(valueBowler);
    }

    /// <summary>
    /// Plays the over-end scene, then hides the bowler card currently bound.
    /// </summary>
    public void HideBowler()
    {
        puppetShow.PlayOverEnd();
        bowler.HidePlayer();
    }

    /// <summary>
    /// Exactly one of the two strike indicators is active afterwards.
    /// </summary>
    void ChangeStrike(bool isbatsman1Strike)
    {
        if (isbatsman1Strike)
        {
            batsman1Strike.SetActive(true);
            batsman2Strike.SetActive(false);
        }
        else
        {
            batsman1Strike.SetActive(false);
            batsman2Strike.SetActive(true);
        }
    }

    /// <summary>
    /// The label is chosen in priority order: wicket, then wide, then no-ball, then runs; for
    /// example a wicket on a wide shows "W", and 0 runs shows ".".
    /// </summary>
    void ChangeBallInfo(BallEndData ballEnd)
    {
        string value;

        if (ballEnd.isWicket)
            value = "W";
        else if (ballEnd.deliveryType == DeliveryType.WIDE)
            value = "Wd";
        else if (ballEnd.deliveryType == DeliveryType.NO)
            value = "N";
        else
        {
            if (ballEnd.lastBallOutcome == 0)
            {
                value = ".";
            }
            else
            {
                value = ballEnd.lastBallOutcome.ToString();
            }
        }

        // Drops the oldest label at index 0 and appends the new one at index 5.
        ball[0].text = ball[1].text;
        ball[1].text = ball[2].text;
        ball[2].text = ball[3].text;
        ball[3].text = ball[4].text;
        ball[4].text = ball[5].text;
        ball[5].text = value;

        // "." is aligned to the upper centre and every other label to the middle.
        for (int i = 0; i < 6; i++)
        {
            if (ball[i].text == ".")
            {
                ball[i].alignment = TextAnchor.UpperCenter;
            }
            else
            {
                ball[i].alignment = TextAnchor.MiddleCenter;
            }
        }
    }

    /// <summary>
    /// Six and four are checked before the wicket, so an outcome of 6 or 4 never plays the out
    /// scene; outcomes of 0, 2, 3 and 5 play nothing.
    /// </summary>
    void UpdatePuppetShow(BallEndData ballEnd)
    {
        if (ballEnd.lastBallOutcome == 6)
        {
            puppetShow.PlaySixScene();
        }
        else if (ballEnd.lastBallOutcome == 4)
        {
            puppetShow.PlayFourScene();
        }
        else if (ballEnd.isWicket)
        {
            puppetShow.PlayOutScene();
            // The duck scene plays only after the out scene, for a wicket.
            if (ballEnd.isDuck)
            {
                puppetShow.PlayDuckScene();
            }
        }
        else if (ballEnd.lastBallOutcome == 1)
        {
            puppetShow.TakingSingles();
        }
    }
}
