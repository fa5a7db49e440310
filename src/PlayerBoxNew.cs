/*
 * One clickable player box in the selection panel. SetPlayerData fills in the name, rating,
 * optional performance text and a role icon, and sets the animator state from availability. A
 * click passes the stored player to NewNextPlayerSelection.SelectPlayer.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerBoxNew : MonoBehaviour
{
    public Text nameText;
    public Text ratingText;
    public Text performanceText;
    public Image image;
    public Sprite helmet;
    public Sprite ball;
    public Sprite allrounderSprite;
    public Sprite wicketKeeperSprite;

    /// <summary>
    /// Trigger hashes are computed once and shared by every box.
    /// </summary>
    private static int selectAnim = Animator.StringToHash("selected");
    private static int defaultAnim = Animator.StringToHash("default");
    private static int disabledAnim = Animator.StringToHash("disabled");
    private Animator anim;
    private UIPlayer uiPlayer;
    private Button button;

    private NewNextPlayerSelection nextPlayerSelection;
    private void Awake()
    {
        anim = GetComponent<Animator>();
        button = GetComponent<Button>();
        // The listener is added once, so a click always uses whatever player SetPlayerData stored
        // last.
        button.onClick.AddListener(() => ButtonClicked());
    }

    private void ButtonClicked()
    {
        nextPlayerSelection.SelectPlayer(uiPlayer);
    }

    /// <summary>
    /// Must be called before the box is clicked, since ButtonClicked relies on the stored selection
    /// object.
    /// </summary>
    public void SetPlayerData(UIPlayer uiPlayer, NewNextPlayerSelection nextPlayerSelection)
    {
        this.nextPlayerSelection = nextPlayerSelection;
        this.uiPlayer = uiPlayer;
        button.interactable = uiPlayer.isAvailable;
        nameText.text = uiPlayer.player.Name;
        ratingText.text = uiPlayer.player.PlayerSkill.getOverallRating().ToString();
        PlayerSprite(uiPlayer);

        // Performance text is optional, and boxes without it skip this step.
        if (performanceText != null)
        {
            performanceText.text = uiPlayer.performanceText;
        }

        // Available players get the default look; unavailable players who are not out get the
        // selected look, and the rest get the disabled look. The button stays disabled for every
        // unavailable player.
        if (uiPlayer.isAvailable)
        {
            DefaultAnim();
        }
        else
        {
            if (uiPlayer.isNotOut)
            {
                SelectedAnimation();
            }
            else
            {
                UnavailableAnim();
            }
        }
    }

    /// <summary>
    /// The first match wins: wicketkeeper (only when the captain and wicketkeeper feature is on and
    /// the player keeps wicket for the game player's team), then all-rounder, then bowler, else the
    /// helmet. overrideSprite leaves the base sprite untouched.
    /// </summary>
    private void PlayerSprite(UIPlayer uiPlayer)
    {
        if (image != null)
        {
            if (GameController.Controller().isCaptainWkEnabled && GameController.Controller().DataManager.CaptainWkInfo.IsWicketKeeper(GameController.Controller().DataManager.GamePlayer.TeamId, uiPlayer.player.PlayerId))
            {
                image.overrideSprite = wicketKeeperSprite;
            }
            else if (uiPlayer.player.isAllRounder())
            {
                image.overrideSprite = allrounderSprite;
            }
            else if (uiPlayer.player.isBowler())
            {
                image.overrideSprite = ball;
            }
            else
            {
                image.overrideSprite = helmet;
            }
        }
    }

    public void SelectedAnimation()
    {
        anim.SetTrigger(selectAnim);
    }

    public void DefaultAnim()
    {
        anim.SetTrigger(defaultAnim);
    }

    public void UnavailableAnim()
    {
        anim.SetTrigger(disabledAnim);
    }

    public UIPlayer GetUIPlayer()
    {
        return uiPlayer;
    }
}
