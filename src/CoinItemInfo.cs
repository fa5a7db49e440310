/*
 * Runs one shop row that sells a pack of coins or energy, paid in coins or Pechanium.
 * SetCoinItemInfo fills the row, and it needs Awake to have cached the child UI first. A click
 * checks energy capacity for energy rows and then the balance, and opens either the
 * out-of-resource notifier or the confirm panel, with this object as the IConfirmUser.
 * ConfirmPressed takes the price, grants the quantity, shows the congrats popup with the same
 * ConfirmData, refreshes the HUDs, logs analytics and saves the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinItemInfo : MonoBehaviour, IConfirmUser {
	Image itemImage;
	Text itemQuantity;
	Text itemCost;
	Image costType;
	Text itemDescription;
	Button buyButton;
	IAudioController audioController;
	ConfirmData confirmData;
	ItemData coinItemData;
	/// <summary>
	/// coinItemData.isCoin chooses the currency that pays, and isCoinItem chooses what is granted;
	/// the two are set apart and are independent.
	/// </summary>
	bool isCoinItem;
	string appenderText;
    ItemBoughtInfo boughtInfo;
    GameController controller;

	void Awake(){
		InitializeUI ();
		audioController = AudioController.GetAudioController ();
        controller = GameController.Controller();
    }

	void Start(){
		ButtonInteraction ();
	}

	void InitializeUI(){
		// The child layout is fixed: child 0 holds the image, quantity, cost and cost-type icon at
		// indices 0 to 3, child 1 the description and child 2 the buy button.
		itemImage = transform.GetChild (0).GetChild (0).GetComponent<Image> ();
		itemQuantity = transform.GetChild (0).GetChild (1).GetComponent<Text> ();
		itemCost = transform.GetChild (0).GetChild (2).GetComponent<Text> ();
		costType = transform.GetChild (0).GetChild (3).GetComponent<Image> ();
		itemDescription = transform.GetChild (1).GetComponent<Text> ();
		buyButton = transform.GetChild (2).GetComponent<Button> ();
	}

	void ButtonInteraction(){
		buyButton.onClick.AddListener (() => {
			
			// Coin packs skip the capacity check; only energy packs are refused when CanBuyEnergy
			// returns false.
			if(isCoinItem)
				CoinBuyProcessNew();
			else{
				bool canBuyEnergy = GameController.Controller().DataManager.GamePlayer.Energy.CanBuyEnergy();

				if(canBuyEnergy == true)
					CoinBuyProcessNew();
				else
					ToastMessageScript.toast.showToastOnUiThread("Energy Capacity Reached. Upgrade Stadium.");
			}
			});
	}



	/// <summary>
	/// Compares the balance of the paying currency with the price. On a shortfall the notifier
	/// shows the price and is registered with the back button; otherwise the confirm panel opens.
	/// </summary>
	void CoinBuyProcessNew(){
		
		if (coinItemData.isCoin) {
			if (GameController.Controller ().GetPlayerInventory ().TotalCoin < coinItemData.price) {
				NoResourceNotifier.instance.Close ();
				NoResourceNotifier.instance.OutOfCoin ((int)coinItemData.price);
				BackButtonController.backController.AddSubscriber (NoResourceNotifier.instance);
			}else {
				DoPurchaseWithCurrency (SpriteManager.spriteManager.Coin);
			}
				
		} else {
			if (GameController.Controller ().GetPlayerInventory ().TotalPechanium < coinItemData.price) {
				NoResourceNotifier.instance.Close ();
				NoResourceNotifier.instance.OutOfPechanium ((int)coinItemData.price);
				BackButtonController.backController.AddSubscriber (NoResourceNotifier.instance);
			} else {
				DoPurchaseWithCurrency (SpriteManager.spriteManager.Pechanium);
			}
		}
	}

	void DoPurchaseWithCurrency (Sprite currencySprite){
		confirmData = new ConfirmData();
		confirmData.dataSprite = coinItemData.icon;
		confirmData.itemCost = coinItemData.price.ToString();
		confirmData.itemCurrency = currencySprite;
		// For a quantity of 100 on an energy row this reads "+100 Energy".
		confirmData.itemName = "+"+coinItemData.quantity.ToString()+appenderText;
		// confirmData stays in the field because ConfirmPressed hands the same object to the
		// congrats popup.
		ConfirmPanel.instance.ConfirmSetUp(confirmData,this,false);
		BackButtonController.backController.AddSubscriber(ConfirmPanel.instance);
	}

	/// <summary>
	/// The coin tab calls this with true and the energy panel with false.
	/// </summary>
	public void SetCoinItemInfo(ItemData coinItem, bool isCoinItem){
		coinItemData = coinItem;
		this.isCoinItem = isCoinItem;
		if(isCoinItem)
			appenderText = " Coin";
		else
			appenderText = " Energy";
		
		itemImage.sprite = coinItem.icon;
		itemQuantity.text = coinItem.quantity.ToString ();
		itemCost.text = coinItem.price.ToString ();
		itemDescription.text = coinItem.description;
		if (coinItem.isCoin) {
			costType.sprite = SpriteManager.spriteManager.Coin;
		} else {
			costType.sprite = SpriteManager.spriteManager.Pechanium;
		}
	}

	/// <summary>
	/// Runs when the confirm panel is accepted and relies on the balance check made before the
	/// panel opened. Example: a price of 50 coins for 100 energy takes 50 from TotalCoin and adds
	/// 100 to CurrentEnergy.
	/// </summary>
	public void ConfirmPressed(){
		if (coinItemData.isCoin) {
			GameController.Controller().GetPlayerInventory ().TotalCoin -= (int)coinItemData.price;
		} else {
			GameController.Controller().GetPlayerInventory ().TotalPechanium -= (int)coinItemData.price;
		}
		if(isCoinItem){
			audioController.PlayCommonSound (CommonSounds.CoinsAdded);
			GameController.Controller().GetPlayerInventory ().TotalCoin += (int)coinItemData.quantity;
		}else{
			audioController.PlayCommonSound (CommonSounds.EnergyRefill);
			GameController.Controller().GetPlayerEnergy ().CurrentEnergy += (int)coinItemData.quantity;
		}

		NoResourceNotifier.instance.ShowCongratsPopUp (confirmData);

		// Either HUD may be absent in the current scene, so each is refreshed only when it exists.
		if (NewHud.GetHud () != null) {
			NewHud.GetHud ().UpdateInventoryPanel ();
		}

		if (HomeHud.Controller () != null) {
			HomeHud.Controller ().UpdateInventoryPanel ();
		}

        if (coinItemData.isCoin)
        {
            AnalyticsCoins();
        }
        else
        {
            AnalyticsPecha();
        }
        // The save runs after both balance changes, so the stored player holds the deduction and
        // the grant together.
        GameController.Controller().DataManager.SaveGamePlayer ();
	}

    void AnalyticsCoins()
    {
        boughtInfo = new ItemBoughtInfo();
        boughtInfo.itemName = coinItemData.name;
        boughtInfo.currencyId = CurrencyId.Grind;
        boughtInfo.amountSpent = (int)coinItemData.price;
        boughtInfo.accountBalance = controller.DataManager.GamePlayer.Inventory.TotalCoin - (int)coinItemData.price;
        FirebaseAnalytics.ItemBought(boughtInfo, controller.DataManager.GamePlayer.Inventory.TotalCoin);
    }

    void AnalyticsPecha()
    {
        boughtInfo = new ItemBoughtInfo();
        boughtInfo.itemName = coinItemData.name;
        boughtInfo.currencyId = CurrencyId.Premium;
        boughtInfo.amountSpent = (int)coinItemData.price;
        boughtInfo.accountBalance = controller.DataManager.GamePlayer.Inventory.TotalCoin;
        FirebaseAnalytics.ItemBought(boughtInfo, controller.DataManager.GamePlayer.Inventory.TotalCoin);
    }

    /// <summary>
    /// Cancelling only plays a sound, since nothing is deducted before confirmation.
    /// </summary>
    public void CancelPressed(){
		audioController.PlayCommonSound (CommonSounds.BackButton);
	}



}
