/*
 * One roster row in the training squad. SetInfo fills the name, role icon, overall rating and
 * star, then looks up any running training timer. While that timer runs, Update shows its
 * countdown in place of the rating and reverts once the timer is done or gone. Clicking calls
 * SelectedPlayer on the squad with the row's player and index, and highlights the row.
 */
using UnityEngine;
using CoreData;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TrainingInfoRow : MonoBehaviour {
 
	Text playerName;
	Image playerTypeImage;
	Text playerClass;
	Text timerText;
	int teamId;
	/// <summary>
	/// Preferred layout widths for the normal and highlighted looks.
	/// </summary>
	int normalWidth = 450;
	int highlightedWidth = 490;

	Button button;

	TrainingSquad controller;
	IPlayer player;
	int index;

	public Sprite normalSprite, highlightedSprite;

	Image ownImage;
	LayoutElement layoutElement;

	public Sprite timerNormalSprite, timerHightlighSprite;

	ICentralTimer centralTimer;
	ITimerSubscriber timerSubscriber;

	public Sprite cClassStar,bClassStar,aClassStar,sClassStar;
	public Image starImage;
	// Use this for initialization

	void Awake () 
	{
		timerSubscriber = null;
		// The team id is read once and used for captain and keeper checks.
		teamId = GameController.Controller ().DataManager.GamePlayer.TeamId;
		player = null;
		playerName = transform.GetChild (0).GetComponent<Text> ();
		playerTypeImage = transform.GetChild (1).GetComponent<Image> ();
		playerClass = transform.GetChild (2).GetComponent<Text> ();
		timerText = transform.GetChild (4).GetComponent<Text> ();
		ownImage = GetComponent<Image> ();
		button = GetComponent<Button> ();
		starImage = transform.GetChild (3).GetComponent<Image> ();
		layoutElement = GetComponent<LayoutElement> ();
		centralTimer = CentralTimer.GetCentralTimer ();

		// Added once in Awake; it uses the controller, player and index stored later by SetInfo,
		// so SetInfo must run before a click.
		button.onClick.AddListener (delegate {
			controller.SelectedPlayer (player, index);
			HighlightRow ();
		});
	}




	public void SetInfo(IPlayer player,TrainingSquad controller, int index )
	{
		this.controller = controller;
		this.player = player;
		this.index = index;
		playerName.text = player.Name;

		SetPlayerName (player, teamId,"yellow");
		// With the captain and keeper feature on, keeper status wins. After that, all-rounder is
		// checked before bowler, and batsman is the fallback.
		if (GameController.Controller ().isCaptainWkEnabled) {
			if (GameController.Controller ().DataManager.CaptainWkInfo.IsWicketKeeper (teamId, player.PlayerId)) {
				playerTypeImage.sprite = SpriteManager.spriteManager.keeperIcon;
			} else if (player.isAllRounder ()) {
				playerTypeImage.sprite = SpriteManager.spriteManager.AllRounderIcon;
			} else if (player.isBowler ()) {
				playerTypeImage.sprite = SpriteManager.spriteManager.BowlerIcon;
			} else {
				playerTypeImage.sprite = SpriteManager.spriteManager.BatsmanIcon;
			}
		} else {
			if (player.isAllRounder ()) {
				playerTypeImage.sprite = SpriteManager.spriteManager.AllRounderIcon;
			} else if (player.isBowler ()) {
				playerTypeImage.sprite = SpriteManager.spriteManager.BowlerIcon;
			} else {
				playerTypeImage.sprite = SpriteManager.spriteManager.BatsmanIcon;
			}
		}
		playerClass.text = player.PlayerSkill.getOverallRating ().ToString ();

		// SetTimer may highlight the row, but NormalState then resets the sprite, width and name
		// color, so a training row ends in the normal timer look.
		SetTimer (player);
		NormalState ();

		SetStar (player.PlayerSkill.getOverallRating());
	}

	void SetPlayerName(IPlayer player, int teamId, string color = "yellow")
	{
		string nameToDisplay = string.Empty;
		string name = string.Empty;
		// Names under 13 characters stay whole. Longer names with at least two words become the
		// first initial plus the second word, and any later words are dropped. For example,
		// "Aaaaaa Bbbbbbbb Cc" becomes "A. Bbbbbbbb".
		if (player.Name.Length < 13) {
			nameToDisplay = player.Name;
		} else {
			string[] splittedName = player.Name.Split (' ');
			if (splittedName.Length > 1 && splittedName [0].Length > 0) {
				string name2 = splittedName [0].ToCharArray () [0] + ". " + splittedName [1];
				nameToDisplay = name2;
			} else {
				nameToDisplay = player.Name;
			}
		}


		playerName.text = nameToDisplay;



		// Appends " (c)" for the captain inside a color tag: "yellow" in the normal look and "red"
		// when highlighted. Without the feature, the plain name stays.
		if (GameController.Controller ().isCaptainWkEnabled) 
		{
			name = string.Empty;
			if (GameController.Controller ().DataManager.CaptainWkInfo.IsCaptain (teamId, player.PlayerId)) {
				name += " (c)";

			}
			playerName.text = nameToDisplay + "<color="+color+">" + name + "</color>";

		}
	}

	void SetStar(int playerRating)
	{
		// Bands: 30 or less, 31 to 50, 51 to 70, above 70. For example, 50 gets bClassStar and 51
		// gets aClassStar.
		if (playerRating <= 30) 
		{
			starImage.sprite = cClassStar;
		}
		if (playerRating > 30 && playerRating <= 50) 
		{
			starImage.sprite = bClassStar;
		}
		if (playerRating > 50 && playerRating <= 70) 
		{
			starImage.sprite = aClassStar;
		}
		if (playerRating > 70) 
		{
			starImage.sprite = sClassStar;
		}


	}

	public void NormalState()
	{
		
		// The timer look hides the rating and star and shows the countdown.
		if (timerSubscriber == null) 
		{
			ownImage.sprite = normalSprite;
		} else {
			ownImage.sprite = timerNormalSprite;
			playerClass.gameObject.SetActive (false);
			timerText.gameObject.SetActive (true);
			starImage.gameObject.SetActive (false);
		}
		layoutElement.preferredWidth = normalWidth;
		SetPlayerName (player, teamId, "yellow");
	}

	public void NormalHighLightState()
	{
		if (timerSubscriber == null) 
		{
			ownImage.sprite = highlightedSprite;
		} else {
			ownImage.sprite = timerHightlighSprite;
			playerClass.gameObject.SetActive (false);
			timerText.gameObject.SetActive (true);
			starImage.gameObject.SetActive (false);
		}
		layoutElement.preferredWidth = highlightedWidth;
		SetPlayerName (player, teamId, "red");
	}

	public void HighlightRow()
	{
		NormalHighLightState ();
	}

	public void SetTimer(IPlayer player)
	{
		// If both flags were set, the bowling lookup runs second and wins. The row is highlighted
		// when a timer is found.
		if (player != null && (player.PlayerSkill.IsBattingTraining || player.PlayerSkill.IsBowlingTraining)) {

			string name = string.Empty;
			if (player.PlayerSkill.IsBattingTraining) {
				name = "Batting" + player.PlayerId;
				timerSubscriber = centralTimer.GetSubscriber (name);
			}

			if (player.PlayerSkill.IsBowlingTraining) {
				name = "Bowling" + player.PlayerId;
				timerSubscriber = centralTimer.GetSubscriber (name);
			}

			HighlightRow ();

		}
	}

	void Update()
	{
		if (timerSubscriber != null) 
		{
			// Counts down only while the timer is unfinished and still registered, so removal by
			// the completion panel also reverts the row to its rating.
			if (!timerSubscriber.IsDone () && centralTimer.HasExistingSubscriber(timerSubscriber.GetName ())) 
			{
				timerText.text = centralTimer.GetHourMinuteFormat (timerSubscriber.GetName());

			} 
			else 
			{
				
				timerText.gameObject.SetActive(false);
				playerClass.gameObject.SetActive (true);
				timerSubscriber = null;

			}
		}
	}

	/// <summary>
	/// Timer look with the highlighted sprite; SetTrainedNormalState below is the same with the
	/// normal sprite.
	/// </summary>
	void SetTrainedState()
	{
		timerText.gameObject.SetActive (true);
		ownImage.sprite = timerHightlighSprite;
		playerClass.gameObject.SetActive (false);
		starImage.gameObject.SetActive (false);


	}

	void SetTrainedNormalState()
	{
		timerText.gameObject.SetActive (true);
		ownImage.sprite = timerNormalSprite;
		playerClass.gameObject.SetActive (false);
		starImage.gameObject.SetActive (false);
	}

	public IPlayer getPlayer()
	{
		return player;
	}


	public void ActiveGameObject()
	{
		gameObject.SetActive (true);
	}


}
