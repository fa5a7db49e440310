/*
 * A confirmation pop-up for purchases and Pechanium use. A setup call fills in the pop-up and
 * stores the IConfirmUser, and the confirm, cancel and back actions then report to that user.
 * Confirm hides the pop-up at once. Cancel first fires the animator's "Off" trigger, then hides
 * the pop-up after a 0.8 second coroutine. A setup call must come before any button press, because
 * both handlers call into the stored user.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ConfirmPanel : MonoBehaviour, IBackButtonSubscriber {

	public Image dataImage;
	public Text quantity;
	public Text itemCost;
	public Image itemCurrency;
	public Button confirmButton, cancelButton;
	public GameObject confirmPopUp;
	public Text headerText;
	public Text itemQuantity;
	
	/// <summary>
	/// Assigned in Awake, so it refers to whichever panel ran Awake last.
	/// </summary>
	public static ConfirmPanel instance;

	private IConfirmUser user;
	private IAudioController audioController;
	private Animator _animator;

	//Bool check for common pannel data confirmation UI
	private bool isFromCommonPanel;
	public bool IsFromCommonPanel{
		get{ return isFromCommonPanel; }
		set{ isFromCommonPanel = value; }
	}

	void Awake()
	{
		instance = this;		
		_animator = confirmPopUp.GetComponent<Animator>(); 
		audioController = AudioController.GetAudioController();
		// The steps run in order: the purchase sound plays, then the user is told through
		// ConfirmPressed, then the HUD inventory refreshes if a HUD exists.
		confirmButton.onClick.AddListener(delegate {
			audioController.PlayCommonSound(CommonSounds.Purchase);
			ConfirmPressed();
			if(NewHud.GetHud() != null)
				NewHud.GetHud().UpdateInventoryPanel();
		});
		cancelButton.onClick.AddListener(delegate { 
			audioController.PlayCommonSound(CommonSounds.BackButton);
			CancelPressed();
		});
	}

	public void ConfirmSetUp(ConfirmData confirmData, IConfirmUser user, bool isPackQuantity)
	{
		this.user = user;
		confirmPopUp.SetActive(true);
		dataImage.sprite = confirmData.dataSprite;
		quantity.text = confirmData.itemName;
		itemCost.text = confirmData.itemCost;
		itemCurrency.sprite = confirmData.itemCurrency;
		// The quantity label is shown only for pack purchases and is hidden otherwise.
		if(isPackQuantity)
		{
			itemQuantity.gameObject.SetActive(true);
			itemQuantity.text = confirmData.itemQuantity+"";
		}
		else
		{
			itemQuantity.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// This sets headerText and hides the quantity label, and ConfirmSetUp changes neither, so both
	/// stay that way for later setups.
	/// </summary>
	public void ConfirmPechanium(int pechaValue,IConfirmUser user)
	{

		this.user = user;
		confirmPopUp.SetActive(true);
		headerText.text = "ARE YOU SURE WANT TO USE PECHANIUM?";
		itemCost.text = pechaValue+"";
		quantity.gameObject.SetActive(false);
		dataImage.sprite = SpriteManager.spriteManager.Pechanium;

	}

	public void ConfirmPressed()
	{
		confirmPopUp.SetActive(false);
		itemQuantity.gameObject.SetActive(false);
		user.ConfirmPressed();
	}

	/// <summary>
	/// The "Off" animation plays first, and Reset hides the pop-up 0.8 s later. Clearing
	/// IsFromCommonPanel makes the next back press take the default path.
	/// </summary>
	public void CancelPressed()
	{
		_animator.SetTrigger("Off");
		StartCoroutine(Reset());
		user.CancelPressed();
		this.IsFromCommonPanel = false;
	}

	IEnumerator Reset()
	{
		yield return new WaitForSeconds(0.8f);
		confirmPopUp.SetActive (false);
		itemQuantity.gameObject.SetActive(false);
	}

	public void DeactivePopup()
	{
		confirmPopUp.SetActive(false);
	}

	public void BackPressed ()
	{
		// This path plays no sound itself and puts NoResourceNotifier back on the back-button
		// stack.
		if(!this.IsFromCommonPanel)
		{
			CancelPressed();
			BackButtonController.backController.AddSubscriber(NoResourceNotifier.instance);
		}
		else
		{
			audioController.PlayCommonSound(CommonSounds.BackButton);
			CancelPressed();
		}
	}
}
