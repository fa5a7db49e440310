using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pop-up that says the player lacks coins, pechanium or energy, and the congratulations
/// pop-up after a purchase. This object is the pop-up: it is active only while one shows. It is
/// made once with the game's first scene and kept across scenes.
/// </summary>
public class NoResourceNotifier : MonoBehaviour, IBackButtonSubscriber
{
    public static NoResourceNotifier instance;

    public Text headerText;
    public Text messageText;
    public Image itemImage;
    public Button okButton;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        okButton.onClick.AddListener(() =>
        {
            AudioController.GetAudioController().PlayCommonSound(CommonSounds.BackButton);
            Close();
        });
        gameObject.SetActive(false);
    }

    public void OutOfCoin(int required)
    {
        Show("NOT ENOUGH COINS", "You need " + required + " coins. You have " +
            GameController.Controller().GetPlayerInventory().TotalCoin + ".", SpriteManager.spriteManager.Coin);
    }

    public void OutOfPechanium(int required)
    {
        Show("NOT ENOUGH PECHANIUM", "You need " + required + " pechanium. You have " +
            GameController.Controller().GetPlayerInventory().TotalPechanium + ".", SpriteManager.spriteManager.Pechanium);
    }

    public void OutOfEnergy(int required)
    {
        Show("NOT ENOUGH ENERGY", "You need " + required + " energy. You have " +
            GameController.Controller().GetPlayerEnergy().CurrentEnergy + ".", null);
    }

    /// <summary>
    /// What was bought, as the confirm panel showed it, e.g. "+500 Coin".
    /// </summary>
    public void ShowCongratsPopUp(ConfirmData confirmData)
    {
        Show("CONGRATULATIONS", "You got " + confirmData.itemName + ".", confirmData.dataSprite);
    }

    void Show(string header, string message, Sprite sprite)
    {
        headerText.text = header;
        messageText.text = message;
        itemImage.sprite = sprite;
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Closes the pop-up and gives the back key back to the screen.
    /// </summary>
    public void BackPressed()
    {
        Close();
        BackButtonController.backController.AddBackSceneSuscriber();
    }
}
