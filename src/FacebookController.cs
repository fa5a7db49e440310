/*
 * Runs a Facebook social screen where the player logs in, invites friends, sends or asks for coin,
 * pechanium or energy gifts, and reads an inbox of incoming requests. Awake wires every button and
 * toggle to lambdas that reset the view through DisableAllPanel and tabDefaultSprite and then act
 * through the facebook manager's request and profile handlers. Login and inbox loading are
 * coroutines that trigger a manager call, wait a fixed interval and then read the manager's data,
 * so they rely on that data being ready by then. The send button reads selectedTab and
 * selectedGift, which the tab and gift buttons set earlier. Friend rows and inbox rows are
 * children already placed under their panels, which the code shows, fills and hides by index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FacebookController : MonoBehaviour, IBackButtonSubscriber
{
	private IPGSFacebook facebook;
	private List<Request> myRequests;
	private CoreData.Inventory inventory;
	private CoreData.Energy energy;
	private IAudioController audioController;
	private Tab selectedTab;
	/// <summary>
	/// Fixed amounts attached to gifts sent from the send-gift tab; ask requests made from this
	/// screen pass no amount.
	/// </summary>
	int GIFT_COIN_VALUE = 30;
	int GIFT_PECHANIUM_VALUE = 1;
	int GIFT_ENERGY_VALUE = 20;

	public GameObject tabPanel;

	public GameObject inboxPanel;
	public GameObject selectFriendsPanel;
	public GameObject connectToFacebookPanel;
	public GameObject loggedInPanel;
	public GameObject sendGiftPanel;

	public Button facebookLoginButton;
	public Button sendInviteButton;
	public Button sendGiftButton;
	public Toggle selectAllButton;
	public Button selectGiftButton;

	public GameObject notification;
	public Animator slide;

	public Button inviteTabButton;
	public Button sendGiftTabButton;
	public Button askForGiftTabButton;
	public Button inboxTabButton;
	public Image inboxTabNoti;

	public Button coinGiftButton;
	public Button pechaGiftButton;
	public Button energyGiftButton;

	/// <summary>
	/// Profile ids of the latest targets, overwritten both by the send button and by accepting an
	/// ask request, which sets it to the asker alone.
	/// </summary>
	private List<string> recepients;
	public GameObject singleFriendPrefab;
	public Image profilePic;
	public Text profileName;
	public Text noMsg;

	/// <summary>
	/// Compared against the GiftType values when sending; if it matches none, no send or ask call
	/// is made but the analytics events still fire with this value.
	/// </summary>
	public string selectedGift;

	public Sprite defaultSprite;
	public Sprite pressedSprite;

	public Text debugConsole;


	private GameController controller;

	public Button fbLogin;

	void Awake()
	{
		myRequests = new List<Request>();
		controller = GameController.Controller();
		facebook = FacebookManager.instance;
		audioController = AudioController.GetAudioController();
		energy = controller.DataManager.GamePlayer.Energy;

		// When the manager already holds login data, the logged-in view is shown at once instead
		// of waiting for a login button press.
		if (facebook.IsDataReady())
		{
			showLoggedInUser();
		}

		fbLogin.onClick.AddListener(() => { StartCoroutine(ConnectToFacebook()); });
		facebookLoginButton.onClick.AddListener(() => { StartCoroutine(ConnectToFacebook()); });

		inviteTabButton.onClick.AddListener(() =>
			{
				DisableAllPanel();
				tabDefaultSprite();
				inviteTabButton.GetComponent<Image>().sprite = pressedSprite;
				loggedInPanel.SetActive(true);
				facebook.RequestHandler().InviteFrineds(null);
			});

		/* Send gift tab button onclick*/

		sendGiftTabButton.onClick.AddListener(() =>
			{
				DisableAllPanel();
				tabDefaultSprite();
				sendGiftTabButton.GetComponent<Image>().sprite = pressedSprite;
				selectGiftButton.gameObject.SetActive(true);
				sendGiftPanel.SetActive(true);
				selectedTab = Tab.SEND_GIFT;
				// Disabling and re-enabling the Animator resets it to its default state, so the
				// slide animation replays every time this tab is chosen.
				slide.enabled = false;
				slide.enabled = true;
			});

		/*Ask for gift tab onclick*/
		askForGiftTabButton.onClick.AddListener(() =>
			{
				DisableAllPanel();
				tabDefaultSprite();
				askForGiftTabButton.GetComponent<Image>().sprite = pressedSprite;
				selectGiftButton.gameObject.SetActive(true);
				sendGiftPanel.SetActive(true);
				selectedTab = Tab.ASK_FOR_GIFT;
				slide.enabled = false;
				slide.enabled = true;
			});

		inboxTabButton.onClick.AddListener(() =>
			{
				DisableAllPanel();
				tabDefaultSprite();
				inboxTabButton.GetComponent<Image>().sprite = pressedSprite;
				inboxTabNoti.gameObject.SetActive(false);
				// Tab buttons stay disabled until RetrieveInbox re-enables them after its wait, so
				// the player cannot switch tabs while the inbox loads.
				DisableAllTabButton();
				StartCoroutine(RetrieveInbox());
			});

		selectAllButton.onValueChanged.AddListener((bool a) =>
			{
				if (selectAllButton.isOn)
				{
					// The label is taken from the toggle's second child, so the toggle's hierarchy
					// must keep its text at index 1.
					selectAllButton.transform.GetChild(1).GetComponent<Text>().text = "DeSelect All";
					selectAllFriends();
				}
				else
				{
					selectAllButton.transform.GetChild(1).GetComponent<Text>().text = "Select All";
					deSelectAllFriends();
				}
			});

		sendInviteButton.onClick.AddListener(() =>
			{
				recepients = getListOfSelectedFriends();
				facebook.RequestHandler().InviteFrineds(null);

				RGAnalyticsController.FBEvents("Connect", "Invite_friends");
			});

		coinGiftButton.onClick.AddListener(() =>
			{
				selectedGift = GiftType.COIN;
			});

		pechaGiftButton.onClick.AddListener(() =>
			{
				selectedGift = GiftType.PECHANIUM;
			});

		energyGiftButton.onClick.AddListener(() =>
			{
				selectedGift = GiftType.ENERGY;
			});

		// Moves from choosing a gift to choosing friends, refilling the friend rows from the
		// manager's current co-player list.
		selectGiftButton.onClick.AddListener(() =>
			{
				DisableAllPanel();
				selectFriendsPanel.SetActive(true);
				selectAllButton.gameObject.SetActive(true);
				sendGiftButton.gameObject.SetActive(true);
				PopulateSelectFriendsUI(facebook.ProfileHandler().GetCoPlayers());
			});

		/* Send gift button onclick */
		sendGiftButton.onClick.AddListener(() =>
			{
				// Recipients are gathered from the row toggles at the moment of the click, not
				// when rows were filled.
				recepients = getListOfSelectedFriends();

				if (selectedTab == Tab.SEND_GIFT)
				{
					if (selectedGift == GiftType.COIN)
					{
						facebook.RequestHandler().SendCoinGift(recepients, GIFT_COIN_VALUE);
					}
					else if (selectedGift == GiftType.PECHANIUM)
					{
						facebook.RequestHandler().SendPechaniumGift(recepients, GIFT_PECHANIUM_VALUE);
					}
					else if (selectedGift == GiftType.ENERGY)
					{
						facebook.RequestHandler().SendEnergyGift(recepients, GIFT_ENERGY_VALUE);
					}

					RGAnalyticsController.FBEvents("Send_gift", selectedGift);
					RGAnalyticsController.FBEvents("Connect", "Send_gift");

					// Re-running the tab's own click handler returns the view to the gift-choice
					// step while keeping selectedTab, so the player can send again.
					sendGiftTabButton.onClick.Invoke();
				}

				else if (selectedTab == Tab.ASK_FOR_GIFT)
				{
					if (selectedGift == GiftType.COIN)
					{
						facebook.RequestHandler().AskCoinGift(recepients);
					}
					else if (selectedGift == GiftType.PECHANIUM)
					{
						facebook.RequestHandler().AskPechaniumGift(recepients);
					}
					else if (selectedGift == GiftType.ENERGY)
					{
						facebook.RequestHandler().AskEnergyGift(recepients);
					}

					RGAnalyticsController.FBEvents("Ask_gift", selectedGift);
					RGAnalyticsController.FBEvents("Connect", "Ask_gift");

					askForGiftTabButton.onClick.Invoke();
				}

			});
	}

	void Start()
	{
		// Clearing other listeners first leaves going home as the HUD back button's only action on
		// this screen.
		NewHud.GetHud().BackButton.onClick.RemoveAllListeners();
		NewHud.GetHud().BackButton.onClick.AddListener(GoToHomeScene);
		BackButtonController.backController.AddSubscriber(this);
	}

	/// <summary>
	/// Hides every content panel and action button but not the tab panel; each caller then turns on
	/// only what its step needs.
	/// </summary>
	void DisableAllPanel()
	{
		connectToFacebookPanel.SetActive(false);
		loggedInPanel.SetActive(false);
		selectFriendsPanel.SetActive(false);
		inboxPanel.SetActive(false);
		sendGiftPanel.SetActive(false);
		selectAllButton.gameObject.SetActive(false);
		sendGiftButton.gameObject.SetActive(false);
		selectGiftButton.gameObject.SetActive(false);
		noMsg.gameObject.SetActive(false);
	}

	void tabDefaultSprite()
	{
		inviteTabButton.GetComponent<Image>().sprite = defaultSprite;
		sendGiftTabButton.GetComponent<Image>().sprite = defaultSprite;
		askForGiftTabButton.GetComponent<Image>().sprite = defaultSprite;
		inboxTabButton.GetComponent<Image>().sprite = defaultSprite;
	}

	/// <summary>
	/// Starts login, waits WAIT_THREE, and gives up quietly if the data is still not ready, so the
	/// player must press login again. On success it marks the inbox tab when requests exist,
	/// otherwise shows the no-message label, and then shows the profile.
	/// </summary>
	IEnumerator ConnectToFacebook()
	{
		facebook.ConnectToFacebook();
		yield return Waitings.WAIT_THREE;
		if (!facebook.IsDataReady())
		{
			yield break;
		}
		if (facebook.ProfileHandler().GetRequests().Count > 0)
		{
			inboxTabNoti.gameObject.SetActive(true);
		}
		else
		{
			noMsg.gameObject.SetActive(true);
		}
		showLoggedInUser();
	}

	private void showLoggedInUser()
	{
		connectToFacebookPanel.SetActive(false);
		loggedInPanel.SetActive(true);
		tabPanel.SetActive(true);
		// Two spaces follow "as" in the label text.
		profileName.text = "Logged in as  " + facebook.ProfileHandler().getMyProfile().Name;
		profilePic.sprite = facebook.ProfileHandler().getMyProfilePicture();

		RGAnalyticsController.FBEvents("Login", facebook.ProfileHandler().getMyProfile().Name);
	}

	IEnumerator RetrieveInbox()
	{
		// Asks the manager to rebuild its request list, then waits WAIT_ONE before Inbox reads it
		// with GetRequests.
		facebook.ProfileHandler().constructAppRequests();
		yield return Waitings.WAIT_ONE;
		inboxPanel.SetActive(true);
		EnableAllTabButton();
		Inbox();
	}

	/// <summary>
	/// Each friend row must have its Toggle on child index 1; setting isOn also fires each toggle's
	/// own change listeners.
	/// </summary>
	void selectAllFriends()
	{
		for (int i = 0; i < selectFriendsPanel.transform.childCount; i++)
		{
			selectFriendsPanel.transform.GetChild(i).GetChild(1).GetComponent<Toggle>().isOn = true;
		}
	}

	void deSelectAllFriends()
	{
		for (int i = 0; i < selectFriendsPanel.transform.childCount; i++)
		{
			selectFriendsPanel.transform.GetChild(i).GetChild(1).GetComponent<Toggle>().isOn = false;
		}
	}

	/// <summary>
	/// Hides every row, then shows and fills the first friends.Count rows in list order; the panel
	/// needs at least as many rows as friends, since row i is fetched by index.
	/// </summary>
	void PopulateSelectFriendsUI(List<IProfile> friends)
	{
		for (int i = 0; i < selectFriendsPanel.transform.childCount; i++)
		{
			selectFriendsPanel.transform.GetChild(i).gameObject.SetActive(false);
		}

		for (int i = 0; i < friends.Count; i++)
		{
			selectFriendsPanel.transform.GetChild(i).gameObject.SetActive(true);
			SingleFriend singleFriend = selectFriendsPanel.transform.GetChild(i).GetComponent<SingleFriend>();
			singleFriend.id = friends[i].ProfileId;
			singleFriend.name.text = friends[i].Name;
			singleFriend.profilePic.sprite = friends[i].ProfilePic;
		}
	}

	/// <summary>
	/// Returns ids in row order for each row whose toggle is on; with nothing selected the list is
	/// empty.
	/// </summary>
	List<string> getListOfSelectedFriends()
	{
		List<string> result = new List<string>();
		for (int i = 0; i < selectFriendsPanel.transform.childCount; i++)
		{
			SingleFriend singleFriend = selectFriendsPanel.transform.GetChild(i).GetComponent<SingleFriend>();
			if (singleFriend.selected.isOn)
			{
				result.Add(singleFriend.id);
			}
		}
		return result;
	}

	/// <summary>
	/// Rebuilds the inbox from the manager's request list, using rows by index in the same way as
	/// the friend list.
	/// </summary>
	void Inbox()
	{
		myRequests = facebook.ProfileHandler().GetRequests();
		if (myRequests.Count > 0)
		{
			noMsg.gameObject.SetActive(false);
		}
		else
		{
			noMsg.gameObject.SetActive(true);
		}
		for (int i = 0; i < inboxPanel.transform.childCount; i++)
		{
			inboxPanel.transform.GetChild(i).gameObject.SetActive(false);
		}

		for (int i = 0; i < myRequests.Count; i++)
		{
			inboxPanel.transform.GetChild(i).gameObject.SetActive(true);
			Request request = myRequests[i];
			MyRequest myRequest = inboxPanel.transform.GetChild(i).GetComponent<MyRequest>();
			myRequest.senderPic.sprite = request.Sender.ProfilePic;
			myRequest.senderName.text = request.Sender.Name;
			myRequest.notification.text = makeNotification(request);
			// The format gives a 12-hour clock with an AM/PM marker, for example 03:05:09 PM for
			// the time part.
			myRequest.createdTime.text = request.CreatedTime.ToString("yyyy-MM-dd hh:mm:ss tt");
			Button accept = myRequest.accept;
			// Rows are reused between loads, so old listeners are removed first; otherwise one
			// click would also run the handlers of requests shown earlier. Accept is made
			// clickable again because its handler disables it.
			accept.onClick.RemoveAllListeners();
			accept.interactable = true;
			AddListenerAccept(accept, request);
			Button cancel = myRequest.cancel;
			cancel.onClick.RemoveAllListeners();
			AddListenerCancel(cancel, i, request.RequestId);
		}
	}

	/// <summary>
	/// "TURN" marks a sent gift and "ASKFOR" a request; any other action type is shown as an
	/// invite. For example, Amount "30" with Currency "COIN" on a TURN request gives "Sent you 30
	/// COIN".
	/// </summary>
	string makeNotification(Request request)
	{
		if (request.RequestData.ActionType == "TURN")
		{
			return "Sent you " + request.RequestData.Amount + " " + request.RequestData.Currency;
		}
		else if (request.RequestData.ActionType == "ASKFOR")
		{
			return "Asked For " + request.RequestData.Amount + " " + request.RequestData.Currency;
		}
		return "Invited you!";
	}

	/// <summary>
	/// The button disables itself first so one request cannot be accepted twice. A TURN request
	/// credits the player's own coins, pechanium or energy with the parsed Amount; an ASKFOR
	/// request sends a gift of that same Amount back to the sender. The action code given to
	/// analytics is "1" for coin, "2" for energy and "3" for pechanium. A non-numeric Amount makes
	/// int.Parse throw, which ends the handler before the request is deleted.
	/// </summary>
	void AddListenerAccept(Button b, Request request)
	{
		b.onClick.AddListener(() =>
			{
				string action = "1";

				b.interactable = false;
				debugConsole.text += request.RequestData.ActionType;
				if (request.RequestData.ActionType == "TURN")
				{
					debugConsole.text += "this is a gift";
					if (request.RequestData.Currency == Currency.COIN.ToString())
					{

						// Only coin gifts are also recorded as social media earnings in the season
						// report.
						GameController.Controller().GetPlayerInventory().TotalCoin += int.Parse(request.RequestData.Amount);
						GameController.Controller().DataManager.GamePlayer.SeasonStat.EarningReport.AddSocialMediaEarning(int.Parse(request.RequestData.Amount));
						NewHud.GetHud().UpdateInventoryPanel();
						debugConsole.text += "this is a coin gift";
						action = "1";
					}
					else if (request.RequestData.Currency == Currency.PECHANIUM.ToString())
					{
						GameController.Controller().GetPlayerInventory().TotalPechanium += int.Parse(request.RequestData.Amount);
						NewHud.GetHud().UpdateInventoryPanel();
						debugConsole.text += "this is pecha gift";
						action = "3";
					}
					else if (request.RequestData.Currency == Currency.ENERGY.ToString())
					{
						GameController.Controller().GetPlayerEnergy().CurrentEnergy += int.Parse(request.RequestData.Amount);
						NewHud.GetHud().UpdateInventoryPanel();
						debugConsole.text += "this is energy gift";
						action = "2";
					}

				}
				else if (request.RequestData.ActionType == "ASKFOR")
				{
					debugConsole.text += "this is a ask";
					recepients = new List<string>(new string[]
					{
						request.Sender.ProfileId
					});
					if (request.RequestData.Currency == Currency.COIN.ToString())
					{
						NewHud.GetHud().UpdateInventoryPanel();
						debugConsole.text += "this is coin ask added " + (int.Parse(request.RequestData.Amount) * 0.5f) + " sending " + int.Parse(request.RequestData.Amount);
						facebook.RequestHandler().SendCoinGift(recepients, int.Parse(request.RequestData.Amount));
						action = "1";
					}
					else if (request.RequestData.Currency == Currency.PECHANIUM.ToString())
					{
						NewHud.GetHud().UpdateInventoryPanel();
						debugConsole.text += "this is pecha ask added " + (int.Parse(request.RequestData.Amount) * 0.5f) + " sending " + int.Parse(request.RequestData.Amount);
						facebook.RequestHandler().SendPechaniumGift(recepients, int.Parse(request.RequestData.Amount));
						action = "3";
					}
					else if (request.RequestData.Currency == Currency.ENERGY.ToString())
					{
						NewHud.GetHud().UpdateInventoryPanel();
						debugConsole.text += "this is energy ask added " + (int.Parse(request.RequestData.Amount) * 0.5f) + " sending " + int.Parse(request.RequestData.Amount);
						facebook.RequestHandler().SendEnergyGift(recepients, int.Parse(request.RequestData.Amount));
						action = "2";
					}
				}

				// The coin total logged here is read after any coin credit above, so for a coin
				// gift it already includes the gift.
				RGAnalyticsController.FBReceievs(action, int.Parse(request.RequestData.Amount), controller.DataManager.GamePlayer.Inventory.TotalCoin);

				// The request is removed from the manager after handling, whichever branch ran.
				StartCoroutine(RequestDelete(request.RequestId));
			});
	}


	/// <summary>
	/// Declining only deletes the request; nothing is credited or sent.
	/// </summary>
	void AddListenerCancel(Button b, int i, string requestId)
	{
		b.onClick.AddListener(() =>
			{
				debugConsole.text = requestId;
				StartCoroutine(RequestDelete(requestId));
			});
	}


	void DisableAllTabButton()
	{
		inviteTabButton.interactable = false;
		sendGiftTabButton.interactable = false;
		askForGiftTabButton.interactable = false;
		inboxTabButton.interactable = false;
	}

	void EnableAllTabButton()
	{
		inviteTabButton.interactable = true;
		sendGiftTabButton.interactable = true;
		askForGiftTabButton.interactable = true;
		inboxTabButton.interactable = true;
	}

	/// <summary>
	/// The removal call runs at once; the coroutine then only waits, and the inbox rows are not
	/// redrawn by it.
	/// </summary>
	IEnumerator RequestDelete(string requestId)
	{
		facebook.ProfileHandler().RemoveRequest(requestId);
		yield return Waitings.WAIT_TWO;
	}

	void GoToHomeScene()
	{
		GameController.Controller().GoToHomeScene();
	}

	/// <summary>
	/// Called by the back button controller after Start subscribes this object; unlike the HUD
	/// button path it also plays the back sound before going home.
	/// </summary>
	public void BackPressed()
	{
		audioController.PlayCommonSound(CommonSounds.BackButton);
		controller.GoToHomeScene();
	}
}
