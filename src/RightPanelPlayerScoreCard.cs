/*
 * Shows one player's live entry on the right panel: their name, a performance value in the given
 * colour, and the animator trigger named in the data, or the hide trigger. Child order is fixed:
 * child 0 is the image, child 1 the name and child 2 the score.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreData;

public class RightPanelPlayerScoreCard : MonoBehaviour {
	/// <summary>
	/// Trigger hashes shared by every instance; HidePlayer uses ANIM_HIDE.
	/// </summary>
	public static readonly int ANIM_DEFAULT = Animator.StringToHash("default");
	public static readonly int ANIM_IN_ACTION  = Animator.StringToHash("inAction");
	public static readonly int ANIM_SUCCESS  = Animator.StringToHash("success");
	public static readonly int ANIM_FAILURE  = Animator.StringToHash("failure");
	public static readonly int ANIM_HIDE  = Animator.StringToHash("gone");
	private Image image;
	private Text playerName;
	private Text score;
	private Animator anim;

	private GameController controller;
	private PlayerManager manager;


	private void Awake()
	{
		image = transform.GetChild(0).GetComponent<Image>();
		playerName = transform.GetChild(1).GetComponent<Text>();
		score = transform.GetChild(2).GetComponent<Text>();
		controller = GameController.Controller();
		manager = controller.DataManager.PlayerManager;
		anim = GetComponent<Animator>();
	}

    public void UpdatePlayerScoreCard(ScoreCardSinglePlayer player)
    {
        playerName.text = player.name;
		score.text = player.performance.ToString ();
		score.color = player.textColor;
		// The data chooses the animation state, so colour and animation both come from the caller.
		anim.SetTrigger (player.animName);
    }

    public void HidePlayer()
    {
		anim.SetTrigger (ANIM_HIDE);
    }

    public GameObject GetImage()
    {
        return image.gameObject;
    }
}
