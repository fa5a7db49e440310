/*
 * Drives a three-slot card picker for either a batting or a bowling phase. ShowBattingCards or
 * ShowBowlingCards fetches the current cards from the sibling AvailAbleCards, draws each slot or
 * an empty-card sprite, and plays the panel's visible trigger. isBatting then decides which array
 * the card clicks and the use button read. Clicking a slot stores its index, shows that card's
 * description and tier sprite, and highlights only that slot. Pressing use reports and consumes
 * the selected card, plays the selected animation, blanks the slot and hides the panel three
 * seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CardSelectionUIController : MonoBehaviour
{
    public CardSpriteRef cardSpriteRef;

    /// <summary>
    /// Each array holds three slots, and a null entry means the slot is empty; Start and every Show
    /// call replace them with the arrays AvailAbleCards returns.
    /// </summary>
    Card[] battingCards;
    Card[] bowlingCards;
    AvailAbleCards availableCards;

    public Button use;
    public Button card1;
    public Button card2;
    public Button card3;

    public Image card1image;
    public Image card2image;
    public Image card3image;

    public Image card1highlight;
    public Image card2highlight;
    public Image card3highlight;

    public Image cardType;
    public Text description;
    public Text animatedDescription;
    public GameObject cardSelectionPanel;

    public Sprite goldCard;
    public Sprite silverCard;
    public Sprite bronzeCard;
    public Sprite emptyCard;
    public Image startButton;

    public BattingMinigameController battingMiniGame;
    Animator animations;
    Image animationImage;
    GameObject descriptionPanel;

    int selectedCardIndex;
    bool isBatting = false;
    /// <summary>
    /// Gates whether the panel may be switched on; it is cleared when a Show call finds all three
    /// slots empty.
    /// </summary>
    bool isCardPanelActive = true;
    public bool IsCardPanelActive
    {
        get { return isCardPanelActive; }
        set { isCardPanelActive = value; }
    }
    /// <summary>
    /// The trigger names are hashed once here, so SetTrigger calls do not hash the strings again.
    /// </summary>
    private static readonly int hidden = Animator.StringToHash("hidden");
    private static readonly int visible = Animator.StringToHash("visible");
    private static readonly int selected = Animator.StringToHash("selected");

    // Use this for initialization
    void Awake()
    {
        description.text = " ";
        battingCards = new Card[3];
        bowlingCards = new Card[3];
        animations = cardSelectionPanel.GetComponent<Animator>();
        // The panel's third child carries the image that shows the card being played.
        animationImage = cardSelectionPanel.transform.GetChild(2).GetComponent<Image>();
        availableCards = GetComponent<AvailAbleCards>();
        // The use button's parent is treated as the description panel, so the button shows and
        // hides with it.
        descriptionPanel = use.transform.parent.gameObject;
    }

    void Start()
    {
        battingCards = availableCards.GetBattingCards();
        bowlingCards = availableCards.GetBowlingCards();
        InitListeners();
    }

    public void ShowBattingCards()
    {
        // An inactive panel is switched back on only while the flag still allows it; the flag
        // itself is not changed here.
        if (!cardSelectionPanel.activeInHierarchy && IsCardPanelActive)
        {
            cardSelectionPanel.SetActive(true);
        }
        isBatting = true;
        battingCards = availableCards.GetBattingCards();
        if (battingCards[0] != null || battingCards[1] != null || battingCards[2] != null)
        {
            // Forces the panel on after it was switched off for being empty, without setting the
            // flag back to true.
            if (!IsCardPanelActive)
            {
                cardSelectionPanel.SetActive(true);
            }
            description.text = string.Empty;
            // Each slot shows the sprite looked up by the card's Name, or emptyCard when the slot
            // is null, so art left over from an earlier call is overwritten.
            if (battingCards[0] != null)
            {
                card1image.overrideSprite = cardSpriteRef.GetSprite(battingCards[0].Name);
            }
            else
            {
                card1image.overrideSprite = emptyCard;
            }
            if (battingCards[1] != null)
            {
                card2image.overrideSprite = cardSpriteRef.GetSprite(battingCards[1].Name);
            }
            else
            {
                card2image.overrideSprite = emptyCard;
            }
            if (battingCards[2] != null)
            {
                card3image.overrideSprite = cardSpriteRef.GetSprite(battingCards[2].Name);
            }
            else
            {
                card3image.overrideSprite = emptyCard;
            }
            animations.SetTrigger(visible);
        }
        else
        {
            // All three slots are null: the panel is switched off once and the flag is cleared, so
            // later calls skip the first activation.
            if (IsCardPanelActive)
            {
                cardSelectionPanel.SetActive(false);
                IsCardPanelActive = false;
            }
        }
    }

    /// <summary>
    /// Mirrors ShowBattingCards for the bowling array and sets isBatting to false, so later clicks
    /// and use read bowlingCards.
    /// </summary>
    public void ShowBowlingCards()
    {
        if (!cardSelectionPanel.activeInHierarchy && IsCardPanelActive)
        {
            cardSelectionPanel.SetActive(true);
        }
        isBatting = false;
        bowlingCards = availableCards.GetBowlingCards();
        if (bowlingCards[0] != null || bowlingCards[1] != null || bowlingCards[2] != null)
        {
            description.text = string.Empty;
            if (bowlingCards[0] != null)
            {
                card1image.overrideSprite = cardSpriteRef.GetSprite(bowlingCards[0].Name);
            }
            else
            {
                card1image.overrideSprite = emptyCard;
            }
            if (bowlingCards[1] != null)
            {
                card2image.overrideSprite = cardSpriteRef.GetSprite(bowlingCards[1].Name);
            }
            else
            {
                card2image.overrideSprite = emptyCard;
            }
            if (bowlingCards[2] != null)
            {
                card3image.overrideSprite = cardSpriteRef.GetSprite(bowlingCards[2].Name);
            }
            else
            {
                card3image.overrideSprite = emptyCard;
            }
            animations.SetTrigger(visible);
        }
        else
        {
            if (IsCardPanelActive)
            {
                cardSelectionPanel.SetActive(false);
                IsCardPanelActive = false;
            }
        }
    }

    public void HideCards()
    {
        animations.SetTrigger(hidden);
    }

    void InitListeners()
    {
        // Each button records its slot index and description first, then highlights its own frame;
        // that index is what UseCards acts on.
        card1.onClick.AddListener(() => { cardsClicked(0); HighlightButton(card1highlight); });
        card2.onClick.AddListener(() => { cardsClicked(1); HighlightButton(card2highlight); });
        card3.onClick.AddListener(() => { cardsClicked(2); HighlightButton(card3highlight); });
        use.onClick.AddListener(() => { UseCards(); });
        descriptionPanel.SetActive(false);
    }

    void cardsClicked(int cardIndex)
    {
        selectedCardIndex = cardIndex;
        if (isBatting)
        {
            SetDescription(battingCards[cardIndex]);
        }
        else
        {
            SetDescription(bowlingCards[cardIndex]);
        }
    }

    void HighlightButton(Image highlighted)
    {
        // All three frames are turned off first, so exactly one highlight stays on, even when the
        // same slot is clicked twice.
        card1highlight.enabled = false;
        card2highlight.enabled = false;
        card3highlight.enabled = false;
        highlighted.enabled = true;
    }

    void SetDescription(Card card)
    {
        if (card != null)
        {
            descriptionPanel.SetActive(true);
            description.text = card.Description;
            // The tier sprite depends on the last character of the card's Name: 'd' gives gold,
            // 'r' silver and 'e' bronze. Any other ending leaves cardType showing its previous
            // sprite.
            string lastChar = card.Name;
            if (lastChar.Substring(lastChar.Length - 1) == "d")
            {
                cardType.overrideSprite = goldCard;
            }
            else if (lastChar.Substring(lastChar.Length - 1) == "r")
            {
                cardType.overrideSprite = silverCard;
            }
            else if (lastChar.Substring(lastChar.Length - 1) == "e")
            {
                cardType.overrideSprite = bronzeCard;
            }
        }
        else
        {
            // A null card clears the text, shows the empty tier sprite and hides the description
            // panel, which also hides the use button.
            description.text = " ";
            cardType.overrideSprite = emptyCard;
            descriptionPanel.SetActive(false);
        }
    }

    IEnumerator HideCardsAfter(float seconds)
    {
        // The start button image stays disabled through the delay and the wait after the hide
        // trigger, so it reappears only after the hide animation has had time to play.
        startButton.enabled = false;
        yield return new WaitForSeconds(seconds);
        HideCards();
        yield return Waitings.WAIT_POINT_FOUR;
        startButton.enabled = true;
    }

    void UseCards()
    {
        // selectedCardIndex starts at 0 and is kept after a card is used. Pressing use before any
        // click acts on the first slot, and pressing it again on a used slot only logs.
        if (isBatting)
        {
            if (battingCards[selectedCardIndex] != null)
            {
                // The card is reported and consumed while the slot still holds it.
                availableCards.CardConsumed(selectedCardIndex);
                battingCards[selectedCardIndex].Consume();
                // The description is copied to the animated text before it is cleared below, so
                // the play animation shows the card's text.
                animatedDescription.text = description.text;
                animations.SetTrigger(selected);
                // The sprite must be read before the next line nulls the slot; swapping these
                // steps would dereference null.
                animationImage.overrideSprite = cardSpriteRef.GetSprite(battingCards[selectedCardIndex].Name);
                battingCards[selectedCardIndex] = null;
                description.text = string.Empty;
                cardType.overrideSprite = emptyCard;
                // Only the used slot is blanked; the other two keep their art until the panel
                // hides.
                if (selectedCardIndex == 0)
                {
                    card1image.overrideSprite = emptyCard;
                }
                else if (selectedCardIndex == 1)
                {
                    card2image.overrideSprite = emptyCard;
                }
                else if (selectedCardIndex == 2)
                {
                    card3image.overrideSprite = emptyCard;
                }
                StartCoroutine(HideCardsAfter(3f));
            }
            else
            {
                Debug.Log("Card Empty");
            }
        }
        else
        {
            // The bowling branch repeats the same steps, in the same order, on bowlingCards.
            if (bowlingCards[selectedCardIndex] != null)
            {
                availableCards.CardConsumed(selectedCardIndex);
                bowlingCards[selectedCardIndex].Consume();
                animatedDescription.text = description.text;
                animations.SetTrigger(selected);
                animationImage.overrideSprite = cardSpriteRef.GetSprite(bowlingCards[selectedCardIndex].Name);
                bowlingCards[selectedCardIndex] = null;
                description.text = string.Empty;
                cardType.overrideSprite = emptyCard;
                if (selectedCardIndex == 0)
                {
                    card1image.overrideSprite = emptyCard;
                }
                else if (selectedCardIndex == 1)
                {
                    card2image.overrideSprite = emptyCard;
                }
                else if (selectedCardIndex == 2)
                {
                    card3image.overrideSprite = emptyCard;
                }
                StartCoroutine(HideCardsAfter(3f));
            }
            else
            {
                Debug.Log("Card Empty");
            }
        }
    }
}
