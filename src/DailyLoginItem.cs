/*
 * Shows one daily login reward slot: SetInfos, called by the controller, fills in the amount,
 * picks a coin or Pechanium icon by size, and sets the slot to collected, ready or locked. A tap
 * on a ready slot consumes the reward, disables the button and passes the reward back to the
 * controller's ButtonPressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyLoginItem : MonoBehaviour
{
    public Image itemImage;
    public Text itemQuantity;
    public GameObject tapGo;

    private Button button;
    public Animator animator;
    public Image changeImage;
    public Sprite grayImage, yellowImage;

    [Space()]
    public Sprite smallCoin;
    public Sprite bigCoin;
    public Sprite bigBigCoin;

    public Sprite smallPecha;
    public Sprite bigPecha;
    public Sprite bigBigPecha;

    private DailyLoginReward reward;

    private DailyLoginController controller;

    private void Awake()
    {
        // SetInfos and the click handler both use this cached Button, so the prefab needs a Button
        // component on the same object.
        button = GetComponent<Button>();
    }

    private void Start()
    {
        // The handler uses the reward and controller stored by SetInfos, so SetInfos must run
        // before the slot can be tapped.
        button.onClick.AddListener(() =>
        {
            reward.Consume();
            // The button is disabled right after Consume so a second tap cannot consume the same
            // reward again.
            button.interactable = false;
            controller.ButtonPressed(reward);
        });
    }

    public void SetInfos(DailyLoginReward reward, bool collectionReady, DailyLoginController controller)
    {
        this.reward = reward;
        this.controller = controller;

        itemQuantity.text = "+" + reward.Value.ToString();
        // Coin icon by amount: 250 gives smallCoin, 400 gives bigCoin, 800 gives bigBigCoin.
        if (reward.Name == "Coin")
        {
            if (reward.Value > 300 && reward.Value <= 500)
            {
                itemImage.sprite = bigCoin;
            }
            if (reward.Value >= 700)
            {
                itemImage.sprite = bigBigCoin;
            }
            if (reward.Value < 300)
            {
                itemImage.sprite = smallCoin;
            }
        }
        // Pechanium icon by amount: 1 gives smallPecha, 2 or 3 gives bigPecha, 4 or more gives
        // bigBigPecha.
        if (reward.Name == "Pechanium")
        {
            if (reward.Value >= 2 && reward.Value <= 3)
            {
                itemImage.sprite = bigPecha;
            }
            if (reward.Value > 3)
            {
                itemImage.sprite = bigBigPecha;
            }
            if (reward.Value < 2)
            {
                itemImage.sprite = smallPecha;
            }
        }
        // A collected reward shows as gray and locked whatever collectionReady says.
        if (reward.IsCollected)
        {
            changeImage.gameObject.SetActive(true);
            changeImage.sprite = grayImage;
            animator.enabled = false;
            button.interactable = false;
            tapGo.SetActive(false);
        }
        else
        if (collectionReady)
        {
            changeImage.gameObject.SetActive(true);
            changeImage.sprite = yellowImage;
            animator.enabled = true;
            button.interactable = true;
            tapGo.SetActive(true);
        }
        else
        if (!collectionReady)
        {
            changeImage.gameObject.SetActive(false);
            animator.enabled = false;
            button.interactable = false;
            tapGo.SetActive(false);
        }
    }
}
