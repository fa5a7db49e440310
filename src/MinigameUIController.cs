/*
 * Drives the match HUD: UpdateUIData turns a MinigameUiInput snapshot into score bar, overs,
 * bowler and chase texts, while thin wrappers pass calls on to the sure-six meter, minimap, lofted
 * and start buttons. Pause, resume and main-menu confirmation share the isGamePaused and
 * mainMenuPressed flags, and BackPressed picks among them from those flags. Pausing saves
 * Time.timeScale and sets it to zero; resuming puts the saved scale back. The last snapshot and
 * scorecard stored here feed the pause menu when it opens.
 */
using Minigame;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MinigameUIController : MonoBehaviour, IBackButtonSubscriber, IMinigameUI
{
	public GameObject targetPanel;
	public Text barStrikerName;
	public Text barStrikerScore;
	public Text barNonstrikerName;
	public Text barNonstrikerScore;
	public Text matchScore;
	public Text overs;
	public Text bowlerName;
	public Text bowlerStat;
	public Text target;
	public InfoSlider infoSlider;
	public Text ballSpeedText;
	public TimingMeterUI timingMeter;
	public SureSixMeter sureSixMeter;
	public ParticleSystem hitParticle;
	public Image countryFlag;
	public Text teamName;
	public GameObject minimap;
	/// <summary>
	/// Trigger hashes are computed once so the animator calls skip string lookups.
	/// </summary>
	private static readonly int showMinimap = Animator.StringToHash("show");
	private static readonly int hideMinimap = Animator.StringToHash("hide");
	private readonly int isLoftedHash = Animator.StringToHash("isLofted");
	private Image miniMapEditImage;
	private Text minimapEditText;
	public Animator loftedButton;
	public Image startButton;
	private Animator mainPanelAnimator;
	private Minimap minimapController;
	public GameObject mainPanel;
	public Minimap miniMap;
	/// <summary>
	/// Set to this instance in Awake; with more than one instance, the last to wake wins.
	/// </summary>
	public static MinigameUIController uiController;
	public CustomFieldSetupController customFieldSetupController;
	/// <summary>
	/// Set by WaitToDeactivateMinimap; while true, Update counts waitTime up and then fades the
	/// minimap.
	/// </summary>
	private bool waitingToDeactivateMinimap;
	private float waitTime;
	private CanvasGroup minimapCnvsGrp;
	public Sprite battingStart;
	public Sprite bowlingStart;
	public Button pauseBtn;
	public Button resumeBtn;
	public MinigamePause minigamePauseMenu;
	public Animator mainMenuConfirmAnim;
	public Button goToMainMenuButton;
	public Button confirmButton;
	public Button cancelButton;
	public GameObject transitionCamera;
	public GameObject outParticle;
	public GameObject guidedCanvas;
	/// <summary>
	/// True while the main-menu confirmation is showing; BackPressed reads it to cancel that
	/// prompt.
	/// </summary>
	private bool mainMenuPressed;
	private ScoreCardInfo scoreCardInfo;
	private MinigameUiInput uiData;
	public bool isGamePaused;
	/// <summary>
	/// Time scale saved by PauseButtonFunction and restored by ResumeButtonFunction.
	/// </summary>
	private float previousTimeScale;
	private GameController controller;
	private IAudioController audioController;

	/// <summary>
	/// GetChild(0) and GetChild(4) depend on the minimap's child order, so reordering those
	/// children breaks the edit button lookup.
	/// </summary>
	private void Awake()
	{
		uiController = this;
		controller = GameController.Controller();
		audioController = AudioController.GetAudioController();
		minimapCnvsGrp = minimap.GetComponent<CanvasGroup>();
		minimapController = minimap.GetComponent<Minimap>();
		mainPanelAnimator = mainPanel.GetComponent<Animator>();
		miniMapEditImage = minimap.transform.GetChild(0).GetComponent<Image>();
		minimapEditText = minimap.transform.GetChild(4).GetComponent<Text>();
		pauseBtn.onClick.AddListener(() => PauseButtonFunction());
		resumeBtn.onClick.AddListener(() => ResumeButtonFunction());
		goToMainMenuButton.onClick.AddListener(() => MainMenuConfirmation());
		confirmButton.onClick.AddListener(() => MainMenuConfirmPressed());
		cancelButton.onClick.AddListener(() => MainMenuCancel());
	}

	/// <summary>
	/// Clears isGamePaused while the prompt shows, so BackPressed reaches the mainMenuPressed
	/// branch and cancels it; the time scale stays at whatever the pause set.
	/// </summary>
	void MainMenuConfirmation()
	{
		mainMenuPressed = true;
		isGamePaused = false;
		audioController.PlayCommonSound(CommonSounds.Notification);
		mainMenuConfirmAnim.SetTrigger("pause");
	}

	/// <summary>
	/// Resets the time scale to 1 before leaving, because a paused game left it at zero;
	/// StopAllCoroutines only stops coroutines started on this component.
	/// </summary>
	void MainMenuConfirmPressed()
	{
		StopAllCoroutines();
		Time.timeScale = 1f;
		audioController.PlayRegularBackground();
		controller.GoToMainMenu();
	}

	/// <summary>
	/// Sets isGamePaused back to true because the pause menu is still under the prompt, so the next
	/// back press resumes.
	/// </summary>
	void MainMenuCancel()
	{
		mainMenuPressed = false;
		isGamePaused = true;
		audioController.PlayCommonSound(CommonSounds.Scroll);
		mainMenuConfirmAnim.SetTrigger("default");
	}

	/// <summary>
	/// Saves the current scale before zeroing it; for example, 1 is saved and 0 is set, and resume
	/// then restores 1.
	/// </summary>
	void PauseButtonFunction()
	{
		audioController.PlayCommonSound(CommonSounds.Scroll);
		isGamePaused = true;
		GamePaused();
		previousTimeScale = Time.timeScale;
		Time.timeScale = 0f;
	}

	void ResumeButtonFunction()
	{
		audioController.PlayCommonSound(CommonSounds.BackButton);
		isGamePaused = false;
		Time.timeScale = previousTimeScale;
		GameResumed();
	}

	/// <summary>
	/// After 0.7 s, alpha drops by 0.04 per frame until the next step would not stay above zero;
	/// then it is set to 0 and DeactivateMinimap runs once, about 25 frames from alpha 1. The wait
	/// uses scaled time, so it stalls while timeScale is zero.
	/// </summary>
	private void Update()
	{
		if (waitingToDeactivateMinimap)
		{
			waitTime += Time.deltaTime;
			if (waitTime > 0.7f)
			{
				if (minimapCnvsGrp.alpha - 0.04f > 0f)
				{
					minimapCnvsGrp.alpha -= 0.04f;
					return;
				}
				minimapCnvsGrp.alpha = 0f;
				waitingToDeactivateMinimap = false;
				DeactivateMinimap();
			}
		}
	}

	/// <summary>
	/// Shows the panel, blanks the speed text and loads the named player's meter charge for this
	/// innings.
	/// </summary>
	public void Initiate(string playerName, bool isBattingInnings = false)
	{
		mainPanel.SetActive(true);
		disableSpeedSlider();
		sureSixMeter.SetMeterChargeOfPlayer(playerName, isBattingInnings);
	}

	/// <summary>
	/// Stores the snapshot for the pause menu, then formats each text. Overs come from balls, so 27
	/// balls show 4.3. The chase line counts from 120 balls: with a target of 150 and 90 runs after
	/// 60 balls, it reads "60 from 60 balls".
	/// </summary>
	public void UpdateUIData(MinigameUiInput uiData)
	{
		this.uiData = uiData;
		barStrikerName.text = uiData.striker.name;
		barStrikerScore.text = string.Concat(new object[]
		{
			uiData.striker.runTaken,
			" (",
			uiData.striker.ballFaced,
			")"
		});
		barNonstrikerName.text = uiData.nonStriker.name;
		barNonstrikerScore.text = string.Concat(new object[]
		{
			uiData.nonStriker.runTaken,
			" (",
			uiData.nonStriker.ballFaced,
			")"
		});
		matchScore.text = string.Concat(new object[]
		{
			uiData.inningsInfo.runCompleted,
			"/",
			uiData.inningsInfo.wicketGone
		});
		overs.text = string.Concat(new object[]
		{
			uiData.inningsInfo.ballPlayed / 6,
			".",
			uiData.inningsInfo.ballPlayed % 6
		});
		bowlerName.text = uiData.bowler.name;
		bowlerStat.text = string.Concat(new object[]
		{
			uiData.bowler.wicketTakens,
			"/",
			uiData.bowler.runGiven,
			" (",
			uiData.bowler.ballDone / 6,
			".",
			uiData.bowler.ballDone % 6,
			")"
		});
		target.text = string.Concat(new object[]
		{
			uiData.inningsInfo.target - uiData.inningsInfo.runCompleted,
			" from ",
			120 - uiData.inningsInfo.ballPlayed,
			" balls"
		});
		// With a target of 0 the chase panel is hidden and FirstInningsDone is skipped; any other
		// target shows the panel and calls FirstInningsDone on every update.
		if (uiData.inningsInfo.target == 0)
		{
			targetPanel.SetActive(false);
			return;
		}
		targetPanel.SetActive(true);
		infoSlider.FirstInningsDone();
	}

	/// <summary>
	/// UpdateUIData must have run before a pause, because uiData.inningsInfo is read here.
	/// </summary>
	void GamePaused()
	{
		minigamePauseMenu.gameObject.SetActive(true);
		transitionCamera.SetActive(false);
		outParticle.SetActive(false);
		minigamePauseMenu.SetUIData(scoreCardInfo, uiData.inningsInfo);
		// guidedCanvas can be left unassigned, hence the null checks here and in GameResumed.
		if (guidedCanvas != null)
		{
			guidedCanvas.SetActive(false);
		}
	}

	void GameResumed()
	{
		minigamePauseMenu.gameObject.SetActive(false);
		if (guidedCanvas != null)
		{
			guidedCanvas.SetActive(true);
		}
	}

	public void SetScorecardData(ScoreCardInfo scoreCardInfo)
	{
		this.scoreCardInfo = scoreCardInfo;
	}

	public void DisplayCurrentTimingStatus(BallTimingState timing)
	{
	}

	/// <summary>
	/// Scales the raw speed by 9 and truncates, so a speed of 15.5 shows "139 km/h".
	/// </summary>
	public void enableSpeedSlider(float speed)
	{
		ballSpeedText.text = ((int)(speed * 9f)) + " km/h";
	}

	public void disableSpeedSlider()
	{
		ballSpeedText.text = string.Empty;
	}

	public void SetCountrySprite(Sprite sprite)
	{
		countryFlag.sprite = sprite;
		minigamePauseMenu.SetCountryFlag(sprite);
	}

	public void SetTeamName(string shortName)
	{
		teamName.text = shortName;
		minigamePauseMenu.SetTeamName(shortName);
	}

	public void playBatHitParticle(Vector3 position)
	{
		hitParticle.transform.position = position;
		hitParticle.gameObject.SetActive(true);
	}

	public void DisableBatHitParticle()
	{
		hitParticle.gameObject.SetActive(false);
	}

	public void disableMinigameUI()
	{
		mainPanel.SetActive(false);
	}

	public void UpdateIndividualSureSixCharge(string playerName, int run, bool isBattingInnings)
	{
		sureSixMeter.RunScored(playerName, run, isBattingInnings);
	}

	public bool isSureSixMeterActivated()
	{
		return sureSixMeter.IsActivated;
	}

	/// <summary>
	/// When bowling, a sure-six meter the gamer activated gives a super ball.
	/// </summary>
	public bool IsSuperActivated()
	{
		return sureSixMeter.IsActivated;
	}

	public void DeactivateSureSixButton()
	{
		sureSixMeter.DeactivateButton();
	}

	public void SureSixPlayed()
	{
		sureSixMeter.ShotPlayed();
	}

	/// <summary>
	/// Resets alpha to 1 in case an earlier fade left it at 0, places the fielder dots and restarts
	/// coin tracking.
	/// </summary>
	public void ActivateMinimap()
	{
		minimapCnvsGrp.alpha = 1f;
		mainPanelAnimator.SetTrigger(showMinimap);
		minimapController.ShowFieldSetup();
		miniMap.ActivateMiniMap();
	}

	public void DeactivateMinimap()
	{
		mainPanelAnimator.SetTrigger(hideMinimap);
		miniMap.DeActivateMiniMap();
	}

	public void EnableEditButton()
	{
		miniMapEditImage.enabled = true;
		minimapEditText.enabled = true;
	}

	public void DisableEditButton()
	{
		miniMapEditImage.enabled = false;
		minimapEditText.enabled = false;
	}

	/// <summary>
	/// Starts the delayed fade that Update handles; calling it again restarts the 0.7 s wait.
	/// </summary>
	public void WaitToDeactivateMinimap()
	{
		waitingToDeactivateMinimap = true;
		waitTime = 0f;
	}

	public void DeactivateTutLoftButton()
	{
		loftedButton.gameObject.SetActive(false);
	}

	public void DeactivateTutSuperSix()
	{
		sureSixMeter.gameObject.SetActive(false);
	}

	public void DeactivateTutStartButton()
	{
		// Hides the image and disables the Button on its parent; ActivateTutStartButton turns both
		// back on.
		startButton.enabled = false;
		startButton.transform.parent.GetComponent<Button>().enabled = false;
	}

	public void ActivateTutLoftButton()
	{
		loftedButton.gameObject.SetActive(true);
		// Restores interactability in case DisableLoftButtonInteraction turned it off.
		loftedButton.GetComponent<Button>().interactable = true;
	}

	/// <summary>
	/// The lofted state is read from the button's animator parameter, not from a field.
	/// </summary>
	public bool IsLoftActive()
	{
		return loftedButton.GetBool(isLoftedHash);
	}

	public void ActivateTutSuperSix()
	{
		sureSixMeter.gameObject.SetActive(true);
	}

	public void FillSureSix(bool isBattingInnings)
	{
		sureSixMeter.ForceFullMeter(isBattingInnings);
	}

	public void ActivateTutStartButton()
	{
		startButton.enabled = true;
		startButton.transform.parent.GetComponent<Button>().enabled = true;
	}

	public void DisableLoftButtonInteraction()
	{
		loftedButton.GetComponent<Button>().interactable = false;
	}

	public void ChangeStartButtonImage(bool isBattingInnings)
	{
		if (isBattingInnings)
		{
			startButton.sprite = battingStart;
			return;
		}
		startButton.sprite = bowlingStart;
	}

	public void DisablePauseButton()
	{
		pauseBtn.interactable = false;
	}

	public void EnablePauseButton()
	{
		pauseBtn.interactable = true;
	}

	public bool IsPauseButton()
	{
		return pauseBtn.interactable;
	}

	/// <summary>
	/// Order matters: an open pause menu resumes first; an open main-menu prompt (isGamePaused
	/// false, mainMenuPressed true) is cancelled back to the pause menu; otherwise the game pauses.
	/// </summary>
	public void BackPressed()
	{
		if (isGamePaused)
		{
			ResumeButtonFunction();
			return;
		}
		if (mainMenuPressed)
		{
			MainMenuCancel();
			return;
		}
		PauseButtonFunction();
	}
}
