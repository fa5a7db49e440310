/*
 * Runs the shop screen. Each of the five landing buttons logs an analytics event, plays a tap
 * sound and opens its panel, and the first panel shown comes from the stored ShopState. Every
 * panel opener hides all panels and resets the tab images before it shows one panel and marks its
 * tab. Only the inventory panel sets isCommonPanelInitilization and rewires the HUD back button,
 * so from there both the HUD button and BackPressed return to the coin panel, while from any other
 * panel they leave the shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour, IBackButtonSubscriber {


	[Header("Landing Panel Buttons")]
	public Button energyBtn;
	public Button pechaniumBtn;
	public Button coinBtn;
	public Button cardBtn;
	public Button inventoryBtn;


	[Header("Panels")]
	public GameObject rootPanel;
	public GameObject coinPanel;
	public GameObject pechaniumPanel;
	public GameObject energyPanel;
	public GameObject cardPanel;
	public GameObject inventoryPanel;

	/// <summary>
	/// Set in Awake, so GetInstance returns the most recently woken ShopManager, or null before any
	/// has woken.
	/// </summary>
	static ShopManager instance;
	GameController controller;
	IAudioController audioController;
	/// <summary>
	/// True only while the inventory panel is open; BackPressed reads it to choose between the coin
	/// panel and leaving the scene.
	/// </summary>
	bool isCommonPanelInitilization;
	public Image energyImage;
	public Image pechaImage;
	public Image coinImage;
	public Image cardImage;
	public Sprite normalButton;
	public Sprite selectedButton;

	void Awake(){
		instance = this;
		controller = GameController.Controller ();
		audioController = AudioController.GetAudioController ();
	}

	public static ShopManager GetInstance(){
		return instance;
	}

	void Start () {
		FirebaseAnalytics.EntryShop ("0");
		IronSourceAdsController.AdsController.RequestOrShowAdStore ();
		energyBtn.onClick.AddListener (() => {
			FirebaseAnalytics.StoreEntryEnergy();
			
			audioController.PlayCommonSound(CommonSounds.ButtonTap);
			OpenEnergyPanel();
		});
		pechaniumBtn.onClick.AddListener (() => {
			FirebaseAnalytics.StoreEntryPechanium();
			audioController.PlayCommonSound(CommonSounds.ButtonTap);
			OpenPechaniumPanel();
		});
		coinBtn.onClick.AddListener (() => {
			FirebaseAnalytics.StoreEntryCoins();
			audioController.PlayCommonSound(CommonSounds.ButtonTap);
			OpenCoinPanel();
		});
		cardBtn.onClick.AddListener (() => {
			FirebaseAnalytics.StoreEntryCards();
			audioController.PlayCommonSound(CommonSounds.ButtonTap);
			OpenCardPanel();
		});
		inventoryBtn.onClick.AddListener (() => {
			FirebaseAnalytics.StoreEntryInventory();
			audioController.PlayCommonSound(CommonSounds.ButtonTap);
			OpenInventoryPanel ();
		});
		// The first HUD back listener marks the shop tutorial done when it is pending, then leaves
		// for the stored reference scene.
		NewHud.GetHud ().BackButton.onClick.AddListener (()=>{
			audioController.PlayCommonSound(CommonSounds.BackButton);
			if(controller.DataManager.TutorialController.WillShowShopTutorial()){
				controller.DataManager.TutorialController.ShopTutorialDone();
			}
			controller.GoToShopReferenceScene(controller.DataManager.ShopCollection.ShopReference);
		});
		UpdateStartingState ();
		BackButtonController.backController.AddSubscriber (this);
		BackButtonController.backController.AddBackSceneSuscriber ();
		isCommonPanelInitilization = false;
	}

	/// <summary>
	/// Any state other than COIN, CARD, ENERGY or PECHANIUM falls back to the coin panel.
	/// </summary>
	void UpdateStartingState(){
		ShopState state = GameController.Controller().DataManager.ShopCollection.ShopState;
		if(state == ShopState.COIN)
			OpenCoinPanel();
		else if(state == ShopState.CARD)
			OpenCardPanel();
		else if(state == ShopState.ENERGY)
			OpenEnergyPanel();
		else if(state == ShopState.PECHANIUM)
			OpenPechaniumPanel();
		else
			OpenCoinPanel();

	}

	void OpenEnergyPanel(){
		CommonPanelInitialization();
		energyPanel.SetActive (true);
		energyImage.sprite = selectedButton;
	}

	void OpenPechaniumPanel(){
		CommonPanelInitialization();
		pechaniumPanel.SetActive (true);
		pechaImage.sprite = selectedButton;
	}

	void OpenCoinPanel(){
		CommonPanelInitialization();
		coinPanel.SetActive (true);
		coinImage.sprite = selectedButton;
	}

	void OpenCardPanel(){
		CommonPanelInitialization();
		cardPanel.SetActive (true);
		cardImage.sprite = selectedButton;
	}

	public void OpenInventoryPanel(){
		CommonPanelInitialization();
		isCommonPanelInitilization = true;
		inventoryPanel.SetActive (true);
		// The existing listeners are removed so that the back button returns to the coin panel
		// instead of leaving the shop.
		NewHud.GetHud ().BackButton.onClick.RemoveAllListeners ();
		NewHud.GetHud ().BackButton.onClick.AddListener(()=>{
			audioController.PlayCommonSound(CommonSounds.BackButton);
			GoToRootPanel();
		});
		inventoryPanel.transform.GetChild (0).GetComponent<InventoryController> ().ShowInventoryInfo ();
	}

	/// <summary>
	/// Undoes OpenInventoryPanel: it shows the coin panel, restores a back listener that leaves the
	/// shop, registers with the back button again and clears the inventory flag.
	/// </summary>
	void GoToRootPanel(){
		Debug.Log ("in root panel");
		rootPanel.SetActive (true);
		DeactivateAll ();
		OpenCoinPanel ();
		NewHud.GetHud ().BackButton.onClick.RemoveAllListeners ();
		NewHud.GetHud ().BackButton.onClick.AddListener (()=>{
			audioController.PlayCommonSound(CommonSounds.BackButton);
			controller.GoToShopReferenceScene(controller.DataManager.ShopCollection.ShopReference);
		});
		BackButtonController.backController.AddSubscriber (this);
		isCommonPanelInitilization = false;
	}

	void ResetAllImage(){
		energyImage.sprite = normalButton;
		coinImage.sprite = normalButton;
		pechaImage.sprite = normalButton;
		cardImage.sprite = normalButton;
	}

	void DeactivateAll(){
		coinPanel.SetActive (false);
		pechaniumPanel.SetActive (false);
		energyPanel.SetActive (false);
		cardPanel.SetActive (false);
		inventoryPanel.SetActive (false);
	}

	/// <summary>
	/// Every panel opener calls this first, so only one panel and at most one selected tab image
	/// show at a time.
	/// </summary>
	void CommonPanelInitialization(){
		DeactivateAll();
		ResetAllImage();
	}

	public void BackPressed(){
		if(isCommonPanelInitilization == true){
			audioController.PlayCommonSound(CommonSounds.BackButton);
			GoToRootPanel ();
		}
		else
		{
			audioController.PlayCommonSound(CommonSounds.BackButton);
			controller.GoToShopReferenceScene(controller.DataManager.ShopCollection.ShopReference);
		}
	}
}
