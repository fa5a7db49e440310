/*
 * Runs the public relations scene, where the player pays an agent to call a press conference and
 * then taps a button against a timer to earn coins. Start picks the entry path: after a match with
 * a free ride it goes straight to the agent panel with a win or loss line, and otherwise it shows
 * the activity panel with the agent fee. Ringing, agent and sorry steps are driven by
 * RingPanelController and SorryPanelController calling back into StartAgent, ShowSorryPanel and
 * StartRinging. Accepting starts a three second countdown, then the timed tapping window in
 * Update, and finally the payout on the congrats panel. Every tap also raises the shared
 * PublicRelations.TotalTapCount that VaultController reads for the vault meter.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using CoreData;

public class PublicRelation : MonoBehaviour, IBackButtonSubscriber
{
	GameController gameController;
	private int completedMilestone = -1;
	private Inventory inventory;
	private ICentralTimer centralTimer;
	private ITimerSubscriber startTimer;
	private int agentCalled = 0;
	private string activityTextHeadline = "PR Activity";
	private string activityText = "Hey Champ! \nWould you like me to call a press conference?";
	private string agentHeadline = string.Empty;
	public string agentText = "Get ready Champ. The conference is about to start." +
								"There are quite a few Journalists out there.";
	private string[] win = new string[]{"What a great win! The press is waiting for you. Go get them!",
		"Well earned victory! <b>Energy On</b> wants to know how you pulled it off!",
		"What a great match! Everyone is waiting for you at the press conference. Make us proud!"
	};
	private string[] lose = new string[]{"Dont worry, we will win next time for sure! Dont let the media intimidate you!",
			"Dont be sad, We tried our best! But you still have to handle the questions",
		"Ah Better luck next time! Lets get this press conference over with."
	};

	public GameObject clickerPanel;
	public GameObject startCountdownPanel;
	public GameObject ringPanel;
	public GameObject activityPanel;
	public GameObject sorryPanel;
	public GameObject agentPanel;
	public GameObject congratsPanel;
	public GameObject vaultPanel;
	public GameObject coinGO;
	public Button acceptButton;
	public Button vaultButton;
	public Button waitButton;
	public Button tapButton;
	public Button vaultLargeButton;
	public Button closeButton;

	public Text congratsEarnedCoinText;
	public Text congratsTimeText;
	public Text congratsNoOfTapText;
	public Text timerText;
	public Text scoreText;
	public Text tapText;
	public Text startCountdownText;
	public Text howMuchTimeText;

	public GameObject activityBubble;
	public GameObject agentBubble;
	public Animator holyMissile;

	private TextBubbleScript activityBubbleScript;
	private TextBubbleScript agentBubbleScript;
	private Animator activityTextBubbleAnimator;
	private Animator ringTextBubbleAnimator;
	private Animator agentTextBubbleAnimator;

	private Animator agentPanelMariaAnimator;
	private Animator callButtonAnimator;
	private Animator acceptButtonAnimator;

	private NoResourceNotifier noResourceNotifier;
	public GameObject confirmationPopUp;
	private Button confirm;
	private Button cancel;
	bool vaultPanelActive;
	bool confirmationActive;

	bool isCountDownTimerRunning;
	bool isStartTimerRunning;
	private const string COUNTDOWN = "COUNTDOWN";

	private IAudioController audioController;

	private int tapCount;
	private int earnedCoins;
	private float time;
	private float timeLeft;
	private float countdownTime;
	private string remainingTime;
	private string remainingCountDownTime;
	private int earningperTap;
	bool hasInterview;
	bool countdownRunning;
	PublicRelations pr;
	PRLvlInfo currentLvl;
	ActivityPanelController activityPanelController;
	RingPanelController ringPanelController;
	SorryPanelController sorryPanelController;
	VaultController vaultController;

	/// <summary>
	/// Caches singletons, the current PR level and the panel controllers before any Start runs,
	/// because Start and Init read currentLvl and vaultController right away.
	/// </summary>
	void Awake()
	{
		agentCalled = 0;

		// Initialize the reference
		gameController = GameController.Controller();

		audioController = AudioController.GetAudioController();
		inventory = GameController.Controller().DataManager.GamePlayer.Inventory;

		centralTimer = CentralTimer.GetCentralTimer();

		pr = gameController.DataManager.PublicRelations;
		currentLvl = pr.GetCurrentPRLvlInfo();

		activityPanelController = activityPanel.GetComponent<ActivityPanelController>();
		ringPanelController = ringPanel.GetComponent<RingPanelController>();
		sorryPanelController = sorryPanel.GetComponent<SorryPanelController>();
		vaultController = GetComponent<VaultController>();

		initializeUI();
		// The confirm and cancel buttons are found by child index 1 and 2 of the popup, so
		// reordering its children breaks these lookups.
		confirm = confirmationPopUp.transform.GetChild(1).GetComponent<Button>();
		cancel = confirmationPopUp.transform.GetChild(2).GetComponent<Button>();
	}

	void Start()
	{
		Init();
		// Reports the scene entry with the current PR level as text.
		FirebaseAnalytics.EntryPR(gameController.DataManager.PublicRelations.GetLevel().ToString());

		vaultButton.onClick.AddListener(() =>
		{
			vaultPanelActive = true;
			vaultPanel.gameObject.SetActive(true);
			vaultController.fillVaultInfo();
		});

		vaultLargeButton.onClick.AddListener(() =>
		{
			vaultPanelActive = true;
			vaultController.checkForMilestone();
			vaultController.fillVaultInfo();
			vaultPanel.gameObject.SetActive(true);
		});

		closeButton.onClick.AddListener(() =>
		{
			gameController.GoToPublicRelation();
		});

		waitButton.onClick.AddListener(() =>
		{
			// Invoke looks the method up by its name string, so renaming GoToHomeScene stops this
			// button from leaving the scene; the delay is two seconds.
			Invoke("GoToHomeScene", 2);
		});

		acceptButton.onClick.AddListener(() =>
		{
			acceptButtonPressed();
		});

		tapButton.onClick.AddListener(() =>
		{
			tapText.gameObject.SetActive(false);
			audioController.PlayPRSounds(PRSounds.PRTap);
			tapCount++;
			// Taps add to tapCount for this round's coins and to the saved lifetime total that
			// fills the vault meter.
			pr.TotalTapCount += 1;
		});

		confirm.onClick.AddListener(() =>
		{
			BackButtonPopUpConfirm();
		});

		cancel.onClick.AddListener(() =>
		{
			BackButtonPopUpCanel();
		});

		// Clears the HUD back button's listeners so it only opens this scene's confirmation popup.
		NewHud.GetHud().BackButton.onClick.RemoveAllListeners();
		NewHud.GetHud().BackButton.onClick.AddListener(() =>
		{
			audioController.PlayCommonSound(CommonSounds.BackButton);
			confirmationPopUp.SetActive(true);
		});

		// FreePrRide is cleared inside startFreeRide, so the free path is taken once per match.
		if (gameController.DataManager.MatchConfig.FreePrRide)
		{
			startFreeRide();
		}
		else
		{
			activityPanelController.StartActivityPanel(currentLvl.agentFee);

		}
		vaultPanelActive = false;
		confirmationActive = false;
		BackButtonController.backController.AddSubscriber(this);
		BackButtonController.backController.AddBackSceneSuscriber();
	}

	void initializeUI()
	{
		// The animator is found by a fixed child path inside the agent panel; changing that
		// hierarchy breaks the lookup.
		agentPanelMariaAnimator = agentPanel.transform.GetChild(2).GetChild(0).GetComponent<Animator>();
		acceptButtonAnimator = acceptButton.GetComponent<Animator>();

		activityBubbleScript = activityBubble.GetComponent<TextBubbleScript>();
		agentBubbleScript = agentBubble.GetComponent<TextBubbleScript>();
	}

	void Init()
	{
		tapCount = 0;
		isCountDownTimerRunning = isStartTimerRunning = false;

		agentHeadline = "Hi " + gameController.DataManager.GamePlayer.Name + ",";
		activityBubbleScript.showBubble(activityTextHeadline, activityText);

		System.Random rand = new System.Random();
		// The tapping time is a random value in the range from tappingDuration up to, but not
		// including, tappingDuration plus one; with a duration of 10 it lands somewhere between
		// 10.00 and 10.99 seconds. time keeps it for display and timeLeft is counted down.
		time = timeLeft = (float)(rand.NextDouble() * ((currentLvl.tappingDuration + 1f) - (currentLvl.tappingDuration)) + (currentLvl.tappingDuration));

		earningperTap = getRandomEarningPertap();
		howMuchTimeText.text = time.ToString("F2");
		timerText.text = time.ToString("F2") + " sec";
		countdownRunning = false;

		vaultController.fillPRMeter();
		vaultController.fillVaultInfo();
		vaultController.checkForMilestone();
	}

	/// <summary>
	/// Only arms the three second start countdown; Update counts it down and opens the tapping
	/// phase.
	/// </summary>
	void startClickerGame()
	{
		audioController.PlayCommonSound(CommonSounds.ButtonTap);
		startCountdownPanel.SetActive(true);
		countdownTime = 3f;
		isStartTimerRunning = true;
	}

	void UpdateUI()
	{
		// The same product as earnedCoins in CountDownTimerCompleted: 42 taps at 3 coins per tap
		// shows 126.
		congratsEarnedCoinText.text = string.Empty + (tapCount * earningperTap).ToString();
		congratsNoOfTapText.text = tapCount.ToString();
		congratsTimeText.text = time.ToString("F2") + "  sec";
	}

	int getRandomEarningPertap()
	{
		// Random.value below 0.7 returns the level's base rate and anything else returns one more,
		// so roughly 70 percent of rounds pay the base rate and 30 percent pay base plus one.
		float chance = 0.7f;
		float randomValue = Random.value;
		if (randomValue < chance)
		{
			return currentLvl.earningPerTap;
		}
		else
		{
			return (currentLvl.earningPerTap + 1);
		}
	}

	void Update()
	{
		// While tapping runs, the timer and score text and the vault meter are refreshed every
		// frame; the round ends on the first frame timeLeft goes below zero.
		if (countdownRunning)
		{
			timeLeft -= Time.deltaTime;
			remainingTime = timeLeft.ToString("F2");
			timerText.text = remainingTime;
			scoreText.text = tapCount.ToString();

			vaultController.fillPRMeter();
			vaultController.checkForMilestone();

			if (timeLeft < 0)
			{
				CountDownTimerCompleted();
			}
		}

		if (isStartTimerRunning)
		{
			countdownTime -= Time.deltaTime;
			// CeilToInt turns 2.4 seconds into 3, so the text reads 3, 2, 1; on the frame the
			// value drops below zero it reads 0 and the countdown ends in the same frame.
			if (Mathf.CeilToInt(countdownTime) >= 0)
			{
				startCountdownText.text = Mathf.CeilToInt(countdownTime).ToString();
			}
			if (countdownTime < 0)
			{
				BackButtonController.backController.AddSubscriber(this);
				isStartTimerRunning = false;
				clickerPanel.SetActive(true);
				// The clicker panel is opened here and again in activeTapping after half a second,
				// when the timed window actually starts.
				startCountdownPanel.transform.GetComponent<Animator>().enabled = true;
				StartCoroutine(activeTapping());
			}
		}

	}

	/// <summary>
	/// Consumes the free ride flag and shows the agent with a random line from the win or lose
	/// list, depending on the last match result.
	/// </summary>
	public void startFreeRide()
	{
		gameController.DataManager.MatchConfig.FreePrRide = false;
		activityPanel.SetActive(false);
		howMuchTimeText.text = time.ToString("F2");
		if (gameController.DataManager.MatchConfig.matchReward.isWon)
		{
			agentBubbleScript.showBubble(string.Empty, win[Random.Range(0, win.Length)]);
		}
		else
		{
			agentBubbleScript.showBubble(string.Empty, lose[Random.Range(0, lose.Length)]);
		}
		agentPanel.SetActive(true);
		agentPanelMariaAnimator.enabled = true;
	}

	/// <summary>
	/// Accepting hides every dialogue panel before starting the countdown, so none of them stays
	/// over the clicker game.
	/// </summary>
	void acceptButtonPressed()
	{
		RGAnalyticsController.PublicRelations("Accept", "Accept", "1", false, "0");
		hasInterview = true;
		activityPanel.SetActive(false);
		ringPanel.SetActive(false);
		agentPanel.SetActive(false);
		startClickerGame();
	}

	IEnumerator activateSorryPanel()
	{
		yield return new WaitForEndOfFrame();
		ringPanel.SetActive(false);
		sorryPanel.SetActive(true);
		sorryPanelController.SetSorryPanel(currentLvl.agentFee);
	}

	IEnumerator activateAgentPanel()
	{
		if (acceptButton.isActiveAndEnabled)
		{
			acceptButtonAnimator.SetTrigger("ButtonDown");
		}
		yield return new WaitForEndOfFrame();
		BackButtonController.backController.AddSubscriber(this);
		ringPanel.SetActive(false);
		agentPanel.SetActive(true);

		agentBubbleScript.showBubble(agentHeadline, agentText);
	}

	/// <summary>
	/// Pays out first and saves through updateInventory, then after one second plays the missile
	/// trigger and three coin effects 0.2 seconds apart toward the HUD coin panel.
	/// </summary>
	IEnumerator activateCongratsPanel()
	{
		congratsPanel.SetActive(true);

		inventory.TotalCoin += earnedCoins;
		//INFO: For Daily Quest
		gameController.DataManager.QuestCollection.DailyQuestEarning += earnedCoins;
		updateInventory();
		RGAnalyticsController.PublicRelationsTappingGame(currentLvl.tappingDuration, tapCount, earnedCoins, gameController.DataManager.GamePlayer.Inventory.TotalCoin);

		yield return new WaitForSeconds(1f);
		holyMissile.SetTrigger("pr");
		for (int i = 0; i < 3; i++)
		{
			CurrencyEffect.instance.CoinEffect(coinGO, NewHud.GetHud().CoinPanel);
			yield return new WaitForSeconds(0.2f);
		}
	}

	IEnumerator activeTapping()
	{
		yield return new WaitForSeconds(0.5f);
		clickerPanel.SetActive(true);

		if (!isCountDownTimerRunning)
		{
			startCountDown();
		}
	}

	void startCountDown()
	{
		// tapCount is reset when the timed window opens, so only taps made inside the window earn
		// coins, while earlier taps stay in TotalTapCount.
		tapCount = 0;
		countdownRunning = true;
	}

	void CountDownTimerCompleted()
	{
		countdownRunning = false;
		// Freezes the payout as taps times rate, then records it in the season earnings report and
		// as one completed interview event before the congrats panel shows it.
		earnedCoins = tapCount * earningperTap;
		gameController.DataManager.GamePlayer.SeasonStat.EarningReport.AddPrEarning(earnedCoins);
		GameController.Controller().DataManager.EventManager.EventCompleted(CoreData.Event.InterviewCount, 1);
		isCountDownTimerRunning = false;

		UpdateUI();
		StartCoroutine(activateCongratsPanel());
	}

	void updateInventory()
	{
		NewHud.GetHud().UpdateInventoryPanel();
		GameController.Controller().DataManager.SaveGamePlayer();
		audioController.PlayCommonSound(CommonSounds.ButtonTap);
	}

	void GoToHomeScene()
	{
		GameController.Controller().DataManager.TutorialController.PublicRelationsDone();
		gameController.GoToHomeScene();
	}

	/// <summary>
	/// Handles the back key in priority order: an open vault reloads the PR scene, an open popup is
	/// closed, the key is refused while tapping runs, and otherwise the confirmation popup opens.
	/// </summary>
	public void BackPressed()
	{
		if (vaultPanelActive == true)
		{
			gameController.GoToPublicRelation();
			return;
		}
		if (confirmationActive == true)
		{
			confirmationActive = false;
			audioController.PlayCommonSound(CommonSounds.BackButton);
			confirmationPopUp.SetActive(false);
			return;
		}
		if (countdownRunning == true)
		{
			ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
		}
		else
		{
			confirmationActive = true;
			audioController.PlayCommonSound(CommonSounds.BackButton);
			confirmationPopUp.SetActive(true);
		}
	}

	/// <summary>
	/// Hides the activity and sorry panels and starts the ring panel's draw with the level's agent
	/// chance converted to an int; that coroutine then calls StartAgent or ShowSorryPanel.
	/// </summary>
	public void StartRinging()
	{
		activityPanel.SetActive(false);
		sorryPanel.SetActive(false);
		ringPanel.SetActive(true);
		StartCoroutine(ringPanelController.TakeDecision((int)currentLvl.agentChance));
	}

	public void StartAgent()
	{
		StartCoroutine(activateAgentPanel());
	}

	public void ShowSorryPanel()
	{
		StartCoroutine(activateSorryPanel());
	}

	private void BackButtonPopUpConfirm()
	{
		audioController.PlayCommonSound(CommonSounds.ButtonTap);
		GoToHomeScene();
	}

	/// <summary>
	/// Cancelling is refused while the start countdown runs, so the popup stays open until tapping
	/// begins.
	/// </summary>
	private void BackButtonPopUpCanel()
	{
		if (isStartTimerRunning)
		{
			ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
			return;
		}
		confirmationActive = false;
		audioController.PlayCommonSound(CommonSounds.BackButton);
		confirmationPopUp.SetActive(false);
	}
}
