using CoreData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One player's row in a squad panel: name, role icon and rating, the captain's and keeper's
/// marks, and during a match his score or his bowling spell. Tapping the row tells the panel.
/// </summary>
public class PlayerInfoRow : MonoBehaviour
{
    private static readonly int ON_PITCH = Animator.StringToHash("onPitch");
    private static readonly int BOWLING = Animator.StringToHash("bowling");
    private static readonly int SHOT = Animator.StringToHash("shot");
    private static readonly int WICKET = Animator.StringToHash("wicket");
    private static readonly int DEFAULT = Animator.StringToHash("default");

    public Text playerName;
    public Text ratingText;
    public Text performanceText;
    public Image playerTypeImage;
    public GameObject captainMark;
    public GameObject keeperMark;
    public GameObject playAsPlayer;
    public Sprite normalSprite, highlightedSprite;

    private Image ownImage;
    private Button button;
    private CanvasGroup canvasGroup;
    private Animator animator;
    private IPlayer player;
    private SquadPanelManager panelManager;
    private SquadPanelType panelType;
    private ScoreCard.BattingSCEntry battingEntry;

    private void Awake()
    {
        ownImage = GetComponent<Image>();
        button = GetComponent<Button>();
        canvasGroup = GetComponent<CanvasGroup>();
        animator = GetComponent<Animator>();
        button.onClick.AddListener(() =>
        {
            if (panelManager != null)
            {
                panelManager.SelectedId(player.PlayerId, panelType);
            }
        });
    }

    public IPlayer Player { get { return player; } }

    /// <summary>
    /// The row of a squad panel: taps go to the panel, as a pick from that panel's list.
    /// </summary>
    public void SetPlayer(IPlayer player, int teamId, SquadPanelManager panelManager, SquadPanelType panelType)
    {
        ShowPlayerInfoOfTeam(player, teamId);
        SetPanel(panelManager, panelType);
    }

    /// <summary>
    /// A row moved to another panel answers for that panel from then on.
    /// </summary>
    public void SetPanel(SquadPanelManager panelManager, SquadPanelType panelType)
    {
        this.panelManager = panelManager;
        this.panelType = panelType;
    }

    public void ShowPlayerInfoOfTeam(IPlayer player, int teamId)
    {
        this.player = player;
        TeamCaptainWK captainWkInfo = GameController.Controller().DataManager.CaptainWkInfo;
        bool isKeeper = captainWkInfo.IsWicketKeeper(teamId, player.PlayerId);
        playerName.text = player.Name;
        ratingText.text = player.PlayerSkill.getOverallRating().ToString();
        performanceText.text = string.Empty;
        if (GameController.Controller().isCaptainWkEnabled && isKeeper)
        {
            playerTypeImage.sprite = SpriteManager.spriteManager.keeperIcon;
        }
        else if (player.isAllRounder())
        {
            playerTypeImage.sprite = SpriteManager.spriteManager.AllRounderIcon;
        }
        else if (player.isBowler())
        {
            playerTypeImage.sprite = SpriteManager.spriteManager.BowlerIcon;
        }
        else
        {
            playerTypeImage.sprite = SpriteManager.spriteManager.BatsmanIcon;
        }
        captainMark.SetActive(captainWkInfo.IsCaptain(teamId, player.PlayerId));
        keeperMark.SetActive(isKeeper);
    }

    /// <summary>
    /// The batsman has come in; his row follows his score card entry from now on.
    /// </summary>
    public void BatsmanOnPitch(ScoreCard.BattingSCEntry battingEntry)
    {
        this.battingEntry = battingEntry;
        animator.SetTrigger(ON_PITCH);
        UpdateRun();
    }

    public void UpdateRun()
    {
        if (battingEntry != null)
        {
            performanceText.text = battingEntry.RunTaken + " (" + battingEntry.BallFaced + ")";
        }
    }

    public void UpdateBowlingSpell()
    {
        playerTypeImage.sprite = SpriteManager.spriteManager.BowlerIcon;
        animator.SetTrigger(BOWLING);
    }

    public void HighlightRow()
    {
        Highlight(null);
    }

    public void Highlight(Sprite custom)
    {
        ownImage.sprite = custom != null ? custom : highlightedSprite;
    }

    public void Deselect(Sprite custom)
    {
        ownImage.sprite = custom != null ? custom : normalSprite;
    }

    /// <summary>
    /// Back to the row before the innings: no score, full opacity, open to taps.
    /// </summary>
    public void ResetRow(Sprite custom)
    {
        battingEntry = null;
        performanceText.text = string.Empty;
        Deselect(custom);
        SetOpacity(1);
        EnableInteraction();
        animator.SetTrigger(DEFAULT);
    }

    public void ShotEffect()
    {
        animator.SetTrigger(SHOT);
    }

    public void wicketEffect()
    {
        animator.SetTrigger(WICKET);
        DisableInteraction();
    }

    public void EnablePlayAsPlayer()
    {
        playAsPlayer.SetActive(true);
    }

    public void DisablePlayAsPlayer()
    {
        playAsPlayer.SetActive(false);
    }

    public void EnableInteraction()
    {
        button.interactable = true;
    }

    public void DisableInteraction()
    {
        button.interactable = false;
    }

    public void SetOpacity(float opacity)
    {
        canvasGroup.alpha = opacity;
    }
}
