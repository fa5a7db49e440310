/*
 * Fills one player row in a selling list from an IPlayer, showing name, role icon, rating and a
 * star sprite banded by rating. When the row is clicked, it reports its player id to the
 * SellTeamController and widens itself as the highlighted row. DeselectRow restores the normal
 * width and sprite, so the highlight shows only while the controller leaves it set.
 */
using UnityEngine;
using UnityEngine.UI;


public class SellPlayerInfo : MonoBehaviour
{
    /*
     Description: Manage the selling player row
     Components: Player_square_detail
     Pre-requisites: None
     @Created: 2019-01-06
     */

    #region PUBLIC_MEMBER_VARIABLES
    public Text playerName;
    public Sprite highlightedSprite;
    public Sprite normalSprite;

    /// <summary>
    /// Star sprites for the rating bands chosen in SetStar, from lowest (cClassStar) to highest
    /// (sClassStar).
    /// </summary>
    public Sprite cClassStar, bClassStar, aClassStar, sClassStar;
    public Image starImage;
    #endregion

    #region PRIVATE_MEMBER_VARAIBLES
    private Image playerIcon;
    private Text playerClass;
    private Image barImage;
    private LayoutElement layoutElement;
    private Button button;
    /// <summary>
    /// preferredWidth values for the LayoutElement, in layout units. A highlighted row grows by 40.
    /// </summary>
    private int normalWidth = 450;
    private int highlightedWidth = 490;
    private int playerId;
    private SellTeamController controller;
    #endregion

    /* Description: Initialize player detail components
    Pre-requisites: None
    */
    void Awake()
    {
        // Awake replaces the inspector values of playerName and starImage with children found by
        // position (0 and 3), so the prefab's child order decides them.
        playerName = this.transform.GetChild(0).GetComponent<Text>();
        playerIcon = this.transform.GetChild(1).GetComponent<Image>();
        playerClass = this.transform.GetChild(2).GetComponent<Text>();
        barImage = this.GetComponent<Image>();
        layoutElement = this.GetComponent<LayoutElement>();
        button = GetComponent<Button>();
        starImage = this.transform.GetChild(3).GetComponent<Image>();
        ButtonInteraction();
    }

    /* Description: Button interaction to haighlight the player row
        Pre-requisites: None
    */
    private void ButtonInteraction()
    {
        button.onClick.AddListener(() =>
        {
            // controller is assigned only in SetPlayerInfo, so a click before that call throws
            // NullReferenceException.
            controller.GetIdFromRow(playerId);
            HighlightRow();
        });

    }

    /* Description: Sets the player detail in the UI components
        Pre-requisites: None
    */
    public void SetPlayerInfo(CoreData.IPlayer player, SellTeamController controller)
    {
        // Stores the id and controller that the click handler needs later.
        playerId = player.PlayerId;
        this.controller = controller;
        playerName.text = player.Name;

        if (player.isBowler())
        {
            playerIcon.sprite = SpriteManager.spriteManager.BowlerIcon;
        }
        else
        {
            playerIcon.sprite = SpriteManager.spriteManager.BatsmanIcon;
        }

        playerClass.text = player.PlayerSkill.getOverallRating().ToString();
        SetStar(player.PlayerSkill.getOverallRating());
    }

    /// <summary>
    /// The ranges do not overlap, so exactly one sprite is set. For example, 30 gives cClassStar,
    /// 50 gives bClassStar, 51 gives aClassStar and 71 gives sClassStar.
    /// </summary>
    private void SetStar(int playerRating)
    {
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

    /* Description: Highlights the player row
        Pre-requisites: None
    */
    public void HighlightRow()
    {
        layoutElement.preferredWidth = highlightedWidth;

        // A null sprite leaves the current one in place, so only the width changes.
        if (highlightedSprite != null)
        {
            barImage.sprite = highlightedSprite;
        }
    }

    /* Description: Deselect the row
        Pre-requisites: None
    */
    public void DeselectRow()
    {
        layoutElement.preferredWidth = normalWidth;

        if (normalSprite != null)
        {
            barImage.sprite = normalSprite;
        }
    }

    /// <summary>
    /// Read-only; the id can change only through SetPlayerInfo.
    /// </summary>
    public int PlayerId
    {
        get
        {
            return playerId;
        }
    }
}
