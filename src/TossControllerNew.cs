/*
 * Runs the pre-match coin toss: the player taps head or tail, swipes up to flip the coin, and a
 * random result decides who picks the batting order. Awake caches panel children by index and then
 * wires the buttons, so InitializeUI has to run before ButtonInteraction. On a win, the batting or
 * bowling button sets MatchConfig.WillBatFirst and loads the match. On a loss, the opponent
 * chooses at random and the match loads after three seconds. The back key only shows a toast on
 * this screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TossControllerNew : MonoBehaviour,IBackButtonSubscriber {

	public enum CoinSelection{
		HEAD,TAIL
	}

	public GameObject mainPanel;
	private Animator _animator;

	private CoinSelection coin;

	public GameObject swipePanel;
	public GameObject tossPanel;

	private Button headButton;
	private Button tailButton;

	private Vector2 initialPosition;
	private Vector2 lastPosition;

	/// <summary>
	/// Delay before the toss result. CheckTossResult overwrites it with 0.01 after a win and 3
	/// after a loss, and the same field then paces the coroutine it starts next.
	/// </summary>
	private float WAIT_TIME = 1.5f;

	public GameObject coinAnimationPanel;

	public GameObject winPanel;
	public GameObject losePanel;

	private Text loseText;

	private Image tempHead;
	private Image tempTail;

	private Button battingButton;
	private Button bowlingButton;

	GameController controller;

    private IAudioController audioController;

	private Image winCoinImage;
	private Image loseCoinImage;

	private Sprite headSprite;
	private Sprite tailSprite;

	void Awake(){
		controller = GameController.Controller ();
		InitializeUI ();
		ButtonInteraction ();
		_animator = mainPanel.GetComponent <Animator> ();
        this.audioController = AudioController.GetAudioController();
    }

	void Start(){
		BackButtonController.backController.AddSubscriber (this);
	}

	/// <summary>
	/// The listeners read audioController and _animator only when clicked, so assigning those after
	/// this call in Awake still works.
	/// </summary>
	void ButtonInteraction(){

		headButton.onClick.AddListener (()=>{
            audioController.PlayCommonSound(CommonSounds.CoinsSubstracted);
            _animator.SetTrigger ("LeftToRight");
			coin = CoinSelection.HEAD;
		});

		tailButton.onClick.AddListener (()=>{
            audioController.PlayCommonSound(CommonSounds.CoinsSubstracted);
			_animator.SetTrigger ("RightToLeft");
			coin = CoinSelection.TAIL;
		});

		battingButton.onClick.AddListener (()=>{
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            PlayerTeamBatting ();
		});

		bowlingButton.onClick.AddListener (()=>{
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            PlayerTeamBowling ();
		});
	}

	/// <summary>
	/// Every lookup depends on child order: head and tail buttons at 0 and 1 of tossPanel, the lose
	/// text and coin image at 2 and 3 of losePanel, and the coin image and batting and bowling
	/// buttons at 3, 4 and 5 of winPanel.
	/// </summary>
	void InitializeUI(){
		
		headButton = tossPanel.transform.GetChild (0).GetComponent <Button> ();
		tailButton = tossPanel.transform.GetChild (1).GetComponent <Button> ();

		loseText = losePanel.transform.GetChild (2).GetComponent <Text> ();

		tempHead = mainPanel.transform.GetChild (1).GetComponent <Image> ();
		tempTail = mainPanel.transform.GetChild (2).GetComponent <Image> ();

		battingButton = winPanel.transform.GetChild (4).GetComponent <Button> ();
		bowlingButton = winPanel.transform.GetChild (5).GetComponent <Button> ();

		winCoinImage = winPanel.transform.GetChild (3).GetComponent <Image> ();
		loseCoinImage = losePanel.transform.GetChild (3).GetComponent <Image> ();

		// The sprites already shown on mainPanel's head and tail images are reused as the result
		// coin.
		headSprite = tempHead.GetComponent <Image> ().sprite;
		tailSprite = tempTail.GetComponent <Image> ().sprite;
	}

	public void StartDragging(){
		initialPosition = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
		_animator.enabled = false;
	}

	public void EndTossDrag(){
		
		lastPosition = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);

		// Only an upward swipe of more than one pixel in screen y starts the toss, for example y
		// 200 to y 260. Downward or flat swipes are ignored.
		if (lastPosition.y - initialPosition.y > 1f) {
			BeginToss ();
		}
	}

	void BeginToss(){
        audioController.PlayCommonSound(CommonSounds.CoinToss);
        tossPanel.SetActive (false);
		swipePanel.SetActive (false);

		tempHead.gameObject.SetActive (false);
		tempTail.gameObject.SetActive (false);

		coinAnimationPanel.SetActive (true);
		StartCoroutine (TossRunning (WAIT_TIME));
	}
		
	IEnumerator TossRunning(float waitTime){

		yield return new WaitForSeconds (waitTime);
		coinAnimationPanel.SetActive (false);

		// The result is drawn without looking at the player's pick; the pick is compared
		// afterwards in CheckTossResult.
		if (RandomLuck ()) {
			CheckTossResult (CoinSelection.HEAD);
            audioController.PlayPRSounds(PRSounds.PRTap);
		} else {
			CheckTossResult (CoinSelection.TAIL);
            audioController.PlayPRSounds(PRSounds.PRTap);
        }
	}

	bool RandomLuck(){

		// Integer Random.Range excludes the upper bound, so the value is 1 to 99, and 51 to 99 (49
		// of the 99 outcomes) returns true.
		int randomNumber = Random.Range (1, 100);
		if (randomNumber > 50) {
			return true;
		} else
			return false;
	}

	void CheckTossResult(CoinSelection coinSelection){

		// Clears the match settings before either outcome writes WillBatFirst.
		controller.DataManager.MatchConfig.Reset ();

		// The player wins when the random face equals the stored pick.
		if (coin == coinSelection) {

			WAIT_TIME = 0.01f;
			winPanel.SetActive (true);

			if (coin == CoinSelection.HEAD) {
				winCoinImage.sprite = headSprite;
			} else {
				winCoinImage.sprite = tailSprite;
			}

			StartCoroutine (ActiveSelectButton (WAIT_TIME));
		} else {
			losePanel.SetActive (true);

			if (coin == CoinSelection.HEAD) {
				// On a loss, the coin shows the face the player did not pick.
				loseCoinImage.sprite = tailSprite;
			} else {
				loseCoinImage.sprite = headSprite;
			}

			WAIT_TIME = 3f;
			// WillBatFirst refers to the player's team: the opponent batting first sets it false,
			// just as PlayerTeamBatting sets it true.
			if (RandomLuck ()) {
				controller.DataManager.MatchConfig.WillBatFirst = false;
				loseText.text = "Opponent team select to bat first";
				StartCoroutine (GoToPlayerMatch (WAIT_TIME));
			} else {
				loseText.text = "Opponent team select to bowl first";
				controller.DataManager.MatchConfig.WillBatFirst = true;
				StartCoroutine (GoToPlayerMatch (WAIT_TIME));
			}
		}
	}

	IEnumerator GoToPlayerMatch(float waitTime){
		yield return new WaitForSeconds (waitTime);

		StartCoroutine (LoadMatchSim ());
	}

	/// <summary>
	/// Only waits; it changes no state.
	/// </summary>
	IEnumerator ActiveSelectButton(float waitTime){

		yield return new WaitForSeconds (waitTime);	
	}

	IEnumerator LoadMatchSim(){

		tossPanel.SetActive (false);
		winPanel.SetActive (false);
		losePanel.SetActive (false);

		controller.GoToLoadingScene ();
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Reached from the win panel's batting button. It resets the config, makes the player's team
	/// bat first and loads the match.
	/// </summary>
	void PlayerTeamBatting(){
		controller.DataManager.MatchConfig.Reset ();
		controller.DataManager.MatchConfig.WillBatFirst = true;
		StartCoroutine (LoadMatchSim ());
	}

	void PlayerTeamBowling(){
		controller.DataManager.MatchConfig.Reset ();
		controller.DataManager.MatchConfig.WillBatFirst = false;
		StartCoroutine (LoadMatchSim ());
	}


	#region IBackButtonSubscriber implementation

	/// <summary>
	/// Back never leaves this screen; it only shows a toast.
	/// </summary>
	public void BackPressed ()
	{
		ToastMessageScript.toast.showToastOnUiThread ("Back key is disabled on this screen");
	}

	#endregion
}
