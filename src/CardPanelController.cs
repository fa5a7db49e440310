/*
 * Shows the shop's card packs on three pages switched by left and right arrows. Start passes each
 * pack from shopItem to its CardItemInfo and then leaves only the first page and the right arrow
 * visible. ChangePanel maps the page counter to which holder and arrows are shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardPanelController : MonoBehaviour
{
    private GameObject cardHolder;
    private GameObject cardHolder1;
    private GameObject cardHolder2;
    private Button rightButton;
    private Button leftButton;
    private IAudioController audioController;

    public ShopItemData shopItem;
    public List<CardItemInfo> cardItems;
    private int counter;

    // Use this for initialization
    private void Awake()
    {
        InitializeUI();
        ButtonInteraction();
        audioController = AudioController.GetAudioController();
        counter = 0;
    }
    /// <summary>
    /// All three holders are switched on first so that every CardItemInfo under them runs Awake and
    /// caches its UI before SetCard is called. Afterwards only the first page stays visible.
    /// </summary>
    void Start()
    {
        cardHolder.SetActive(true);
        cardHolder1.SetActive(true);
        cardHolder2.SetActive(true);

        InitializeCardPack();

        cardHolder1.SetActive(false);
        cardHolder2.SetActive(false);
        leftButton.gameObject.SetActive(false);
    }

    private void InitializeCardPack()
    {
        // cardItems[i] receives gameCardItem[i], so cardItems needs at least as many entries as
        // the shop data.
        for (int i = 0; i < shopItem.gameCardItem.Count; i++)
        {
            cardItems[i].SetCard(shopItem.gameCardItem[i]);
        }
    }

    private void ButtonInteraction()
    {
        leftButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            if (counter >= 0)
            {
                counter--;
                ChangePanel(counter);
            }
        });

        rightButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            if (counter <= 2)
            {
                counter++;
                ChangePanel(counter);
            }
        });
    }

    private void ChangePanel(int counter)
    {
        // Only counters 0 to 2 change the view. The left arrow is hidden on page 0 and the right
        // arrow on page 2, so normal taps stay in that range.
        switch (counter)
        {
            case 0:
                rightButton.gameObject.SetActive(true);
                leftButton.gameObject.SetActive(false);
                cardHolder.SetActive(true);
                cardHolder1.SetActive(false);
                cardHolder2.SetActive(false);
                break;
            case 1:
                rightButton.gameObject.SetActive(true);
                leftButton.gameObject.SetActive(true);
                cardHolder.SetActive(false);
                cardHolder1.SetActive(true);
                cardHolder2.SetActive(false);
                break;
            case 2:
                rightButton.gameObject.SetActive(false);
                leftButton.gameObject.SetActive(true);
                cardHolder.SetActive(false);
                cardHolder1.SetActive(false);
                cardHolder2.SetActive(true);
                break;
        }
    }

    private void InitializeUI()
    {
        // Fixed child order: holders 0 to 2, then the right button at 3 and the left button at 4.
        cardHolder = transform.GetChild(0).gameObject;
        cardHolder1 = transform.GetChild(1).gameObject;
        cardHolder2 = transform.GetChild(2).gameObject;
        rightButton = transform.GetChild(3).GetComponent<Button>();
        leftButton = transform.GetChild(4).GetComponent<Button>();
    }
}
