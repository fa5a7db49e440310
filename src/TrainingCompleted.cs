/*
 * Applies and shows the result of a finished training. CompleteTraining reloads the player by id
 * and raises either the two batting skills or the two bowling skills by one random amount. It then
 * shows the old and new rating, clears the training flag, removes the "Batting" or "Bowling" plus
 * id timer, counts the training and the event, and saves. Closing refreshes the shared card and,
 * when this panel and that card are both active, returns to the training scene after a wait. It
 * shows a fully-trained badge first if the player can no longer train.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreData;

public class TrainingCompleted : MonoBehaviour,IBackButtonSubscriber
{
	public TrainingState trainingState;
	public PlayerCardInfo playerCard;

	Button closeButton;
	Text fromText, toText,trainedText;
	Image fromBar, toBar, fullyTrained;
	ICentralTimer centralTimer;
	IAudioController audioController;
	IEventManager eventManager;

	public Text trainingLabelTxt,trainingUpperLabel;
	public PlayerCardInfo commonCard;

	IPlayer player;
	IVipController vipController;
	bool isBatting;
	ITeam team;
	GamePlayer gamePlayer;
	/// <summary>
	/// Set to the team's own list in Awake; SaveSkill walks it to find the trained player.
	/// </summary>
	List<int> playerIdList;
	public TrainingSquad traingingSquad;

	void Awake () 
	{
		gamePlayer = GameController.Controller().DataManager.GamePlayer;
		team = GameController.Controller().DataManager.TeamManager.getTeam(gamePlayer.TeamId);
		playerIdList = new List<int>();
		playerIdList = team.AllPlayers;

		// Child indexes must match the panel's prefab layout.
		closeButton = transform.GetChild (1).GetChild(0).GetComponent<Button>();
		fromText = transform.GetChild (1).GetChild (6).GetChild(1).GetComponent<Text> ();
		toText = transform.GetChild (1).GetChild (6).GetChild(2).GetComponent<Text> ();
		trainedText = transform.GetChild (1).GetChild (5).GetComponent<Text> ();
		fullyTrained = transform.GetChild (1).GetChild (8).GetComponent<Image> ();

		audioController = AudioController.GetAudioController ();
		// The close handler clears the training flag and timer through RemovePlayer before leaving
		// for the training scene.
		closeButton.onClick.AddListener (delegate {
			audioController.PlayCommonSound(CommonSounds.BackButton);
			RemovePlayer ();
			BackButtonController.backController.AddBackSceneSuscriber();
			GameController.Controller ().DataManager.IsTrainingNotify = false;
			GameController.Controller ().GoToTraining ();
		});

		centralTimer = CentralTimer.GetCentralTimer ();
		eventManager = GameController.Controller().DataManager.EventManager;
		vipController = GameController.Controller().DataManager.VipController;

	}

	void Start()
	{
		BackButtonController.backController.AddSubscriber (this);
	}
		
	public void CompleteTraining(IPlayer player,bool isBatting=true)
	{
		// Reloads by id so the changes land on the instance the player manager returns, which is
		// the one saved below.
		this.player = GameController.Controller ().DataManager.PlayerManager.getPlayer (player.PlayerId);
		this.isBatting = isBatting;

		Debug.Log ("PLayer batting rating "+this.player.PlayerSkill.getBattingRating ());


		int before = 0;

		if (isBatting) {
			

			before = this.player.PlayerSkill.getBattingRating ();
			trainingLabelTxt.text = "Batting";
			trainingUpperLabel.text = "Batting Training";
		} else {
			
			before = this.player.PlayerSkill.getBowlingRating ();
			trainingLabelTxt.text = "Bowling";
			trainingUpperLabel.text = "Bowling Training";

		}


		// Unity's integer Random.Range excludes the max, so the gain is 5 to 9. For example, with
		// a rating of 42 and a gain of 7, the panel shows 42, 49 and 7.
		int incrVal = Random.Range (5, 10);

		if (isBatting) {
			this.player.PlayerSkill.Power.UpgradeSkill(incrVal);
			this.player.PlayerSkill.Contact.UpgradeSkill(incrVal);
		} else {
			this.player.PlayerSkill.Accuracy.UpgradeSkill(incrVal);
			this.player.PlayerSkill.Stamina.UpgradeSkill(incrVal);
		}

	

		fromText.text = before.ToString();
		// The new value is computed as before plus the gain, not reread from the skills.
		toText.text = (before + incrVal).ToString();
		trainedText.text = incrVal.ToString ();


		playerCard.SetPlayerInfo (this.player, null);

		if (isBatting) 
		{
			this.player.PlayerSkill.IsBattingTraining = false;
			CentralTimer.GetCentralTimer ().RemoveSubscriber ("Batting" + player.PlayerId);
		} else 
		{
			this.player.PlayerSkill.IsBowlingTraining = false;
			CentralTimer.GetCentralTimer ().RemoveSubscriber ("Bowling" + player.PlayerId);
		}

		// Incremented once per completion, whichever path ended the training.
		this.player.NoOfTimesTrained += 1;


		GameController.Controller ().DataManager.EventManager.EventCompleted (CoreData.Event.TrainPlayer, 1);
		GameController.Controller().DataManager.SaveEventManager ();
		// Clears both training flags on the matching team entry before the full save.
		SaveSkill (this.player);
		GameController.Controller ().DataManager.SaveData ();

		Debug.Log ("training complete, player id "+ this.player.PlayerId);

		Closing (this.player);



	}

	/// <summary>
	/// Walks the team's ids and clears both flags on the player with the same id. A player not on
	/// the team is left untouched.
	/// </summary>
	void SaveSkill(IPlayer player)
	{
		for (int i = 0; i < playerIdList.Count; i++) 
		{
			IPlayer p = GameController.Controller ().DataManager.PlayerManager.getPlayer (playerIdList [i]);
			if (p.PlayerId == player.PlayerId) {
				p.PlayerSkill.IsBattingTraining = false;
				p.PlayerSkill.IsBowlingTraining = false;
			}
		}
	}

	void Closing(IPlayer player)
	{
		trainingState.SetPlayer (player);
		// The return coroutines need an active object; if either object is inactive, the panel
		// stays until closed manually.
		if(gameObject.activeInHierarchy && commonCard.gameObject.activeInHierarchy)
		{
			commonCard.SetPlayerInfo(player, null);

			if(player.isTrainable())
			{
				// A trainable player returns after 3 seconds, updating the squad first if it is
				// visible.
				StartCoroutine(WaitForSecond(3,player));
			}
			else
			{
				StartCoroutine(FullyTrainedAndGo());
			}
		}

		SaveSkill (player);
	}

	IEnumerator FullyTrainedAndGo()
	{

		fullyTrained.gameObject.SetActive(true);
		yield return Waitings.WAIT_THREE;
		GameController.Controller ().GoToTraining ();
	}

	IEnumerator WaitForSecond(float sec,IPlayer player)
	{

		yield return new WaitForSeconds(sec);

		ITeam team = GameController.Controller().DataManager.TeamManager.getTeam(gamePlayer.TeamId);

		if (traingingSquad.gameObject.activeInHierarchy) 
		{
			traingingSquad.UpdateSquad (team, player);
		}
		GameController.Controller ().GoToTraining ();

	}

	/// <summary>
	/// Relies on isBatting from the last CompleteTraining to pick the flag and timer key, then
	/// drops the stored player.
	/// </summary>
	void RemovePlayer()
	{

		if (isBatting) 
		{

			player.PlayerSkill.IsBattingTraining = false;
			CentralTimer.GetCentralTimer ().RemoveSubscriber ("Batting" + player.PlayerId);
		} 
		else {
			player.PlayerSkill.IsBowlingTraining = false;
			CentralTimer.GetCentralTimer ().RemoveSubscriber ("Bowling" + player.PlayerId);
		}

		player = null;
	}

	/// <summary>
	/// Hides the panel and refreshes the shared card with the stored player.
	/// </summary>
	public void BackPressed()
	{
		
		audioController.PlayCommonSound(CommonSounds.BackButton);
		gameObject.SetActive (false);
		commonCard.SetPlayerInfo (player, null);
	}
}
