/*
 * Sells a player from one of four class packs. Start builds parallel lists in C, B, A, S order,
 * and unlockLevels and DrawGrade's shares use the same index. A pack tap goes to ClassSelected,
 * which stores the grade and distribution. Buy runs BuyPressed, which checks squad room and funds
 * and only swaps panels. Confirm runs OpenPack, which pays, draws a class, makes and registers the
 * player, saves, and shows the card. Add-to-squad shows a panel for two seconds and then returns
 * to the buy panel.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;
using UnityEngine;

/// <summary>
/// Buying a player: pick a class pack, pay its cost (coins, pechanium for the S pack) and open it
/// for a player whose class is drawn from the pack's distribution at the club house's level.
/// </summary>
public class BuyPlayerController : MonoBehaviour, IBackButtonSubscriber
{
	public BuySegmentUI buySegmentUI;

	/// <summary>
	/// The club house level each class pack needs, in C, B, A, S order.
	/// </summary>
	private static readonly int[] unlockLevels = { 1, 2, 3, 4 };

	private GameController controller;
	private ClubHouse clubHouse;
	private ITeam team;
	private IAudioController audioController;
	/// <summary>
	/// Index i means the same class in grades, classPacks and unlockLevels.
	/// </summary>
	private List<PlayerGrade> grades;
	private List<ClassPackInfoNew> classPacks;
	/// <summary>
	/// Holds the last unlocked pack picked. BuyPressed and OpenPack both read it.
	/// </summary>
	private PlayerGrade selectedGrade;
	private PlayerGradeDistribution selectedDistribution;

	void Awake()
	{
		controller = GameController.Controller();
		clubHouse = controller.DataManager.ClubHouse;
		team = controller.DataManager.TeamManager.getTeam(controller.DataManager.GamePlayer.TeamId);
		audioController = AudioController.GetAudioController();
	}

	void Start()
	{
		RGAnalyticsController.ClubHouseTabs("BuyPlayer");
		grades = new List<PlayerGrade> { GradeSet.instance.GradeC, GradeSet.instance.GradeB, GradeSet.instance.GradeA, GradeSet.instance.GradeS };
		classPacks = new List<ClassPackInfoNew> {
			buySegmentUI.c.GetComponent<ClassPackInfoNew>(),
			buySegmentUI.b.GetComponent<ClassPackInfoNew>(),
			buySegmentUI.a.GetComponent<ClassPackInfoNew>(),
			buySegmentUI.s.GetComponent<ClassPackInfoNew>()
		};
		for (int i = 0; i < classPacks.Count; i++)
		{
			// Every pack gets its distribution, locked or not. Only unlocked packs are unlocked on
			// screen.
			classPacks[i].SetInfo(clubHouse.GetPlayerDistribution(grades[i]), this, grades[i]);
			if (IsUnlocked(grades[i]))
				classPacks[i].UnlockClass();
		}
		ButtonInteraction();
		ShowBuyPanel();
		// Picks the C pack first so a price and a selection exist before the first Buy tap.
		ClassSelected(classPacks[0], true, grades[0]);

		// Clears listeners left on the shared HUD back button, so a tap runs only this screen's
		// BackPressed.
		NewHud.GetHud().BackButton.onClick.RemoveAllListeners();
		NewHud.GetHud().BackButton.onClick.AddListener(() => { BackPressed(); });
		BackButtonController.backController.AddSubscriber(this);
	}

	void ButtonInteraction()
	{
		buySegmentUI.buyPanelBuy.onClick.AddListener(() => {
			audioController.PlayCommonSound(CommonSounds.ButtonTap);
			BuyPressed();
		});
		buySegmentUI.confirmButton.onClick.AddListener(() => {
			audioController.PlayClubHouseSounds(ClubHouseSounds.playerBuy);
			OpenPack();
		});
		buySegmentUI.addSquad.onClick.AddListener(() => {
			audioController.PlayCommonSound(CommonSounds.ButtonTap);
			StartCoroutine(ShowSquadAdded());
		});
		buySegmentUI.buyAgain.onClick.AddListener(() => {
			audioController.PlayCommonSound(CommonSounds.ButtonTap);
			ShowBuyPanel();
		});
		buySegmentUI.homeButton.onClick.AddListener(() => {
			audioController.PlayCommonSound(CommonSounds.BackButton);
			controller.GoToHomeScene();
		});
	}

	bool IsUnlocked(PlayerGrade grade)
	{
		// The grade must be one of the four in grades, or IndexOf gives -1 and the array read
		// throws. Club house level 2 unlocks C (1) and B (2), but not A (3).
		return clubHouse.GetLevel() >= unlockLevels[grades.IndexOf(grade)];
	}

	/// <summary>
	/// The S pack is paid in pechanium, every other pack in coins.
	/// </summary>
	bool IsPaidInPechanium(PlayerGrade grade)
	{
		return grade.Grade == Grade.S;
	}

	/// <summary>
	/// A pack's tap from ClassPackInfoNew; a locked pack only tells how to unlock it.
	/// </summary>
	public void ClassSelected(ClassPackInfoNew pack, bool isSelected, PlayerGrade grade)
	{
		// A locked pack leaves the earlier selection and price untouched.
		if (!IsUnlocked(grade))
		{
			ShowLockedInfo(grade);
			return;
		}
		for (int i = 0; i < classPacks.Count; i++)
		{
			if (classPacks[i] != pack)
			{
				classPacks[i].OutlineReset();
				classPacks[i].HideInfo();
			}
		}
		selectedGrade = grade;
		selectedDistribution = pack.distribution;
		buySegmentUI.classPrice.text = selectedDistribution.cost.ToString();
	}

	public void ShowLockedInfo(PlayerGrade grade)
	{
		audioController.PlayCommonSound(CommonSounds.Notification);
		// The level comes from unlockLevels by the same index, e.g. "Upgrade the Club House to
		// level 3 to unlock Class A players."
		ToastMessageScript.toast.showToastOnUiThread("Upgrade the Club House to level " + unlockLevels[grades.IndexOf(grade)] +
			" to unlock Class " + grade.Grade + " players.");
	}

	/// <summary>
	/// Opens the pack's card when the squad has room and the player can pay.
	/// </summary>
	void BuyPressed()
	{
		// With 18 players the squad is full and the purchase stops here.
		if (team.AllPlayers.Count >= ClubHouseMainController.MAX_SQUAD_SIZE)
		{
			ToastMessageScript.toast.showToastOnUiThread("Your squad is full. Sell a player to make room.");
			return;
		}
		// Funds are checked in the currency the pack uses, but nothing is spent until OpenPack.
		if (IsPaidInPechanium(selectedGrade))
		{
			if (controller.GetPlayerInventory().TotalPechanium < selectedDistribution.cost)
			{
				NoResourceNotifier.instance.Close();
				NoResourceNotifier.instance.OutOfPechanium(selectedDistribution.cost);
				BackButtonController.backController.AddSubscriber(NoResourceNotifier.instance);
				return;
			}
		}
		else if (controller.GetPlayerInventory().TotalCoin < selectedDistribution.cost)
		{
			NoResourceNotifier.instance.Close();
			NoResourceNotifier.instance.OutOfCoin(selectedDistribution.cost);
			BackButtonController.backController.AddSubscriber(NoResourceNotifier.instance);
			return;
		}
		buySegmentUI.buyPanel.SetActive(false);
		buySegmentUI.cardPanel.SetActive(true);
	}

	/// <summary>
	/// Pays for the pack, makes the player and adds him to the squad's substitutes.
	/// </summary>
	void OpenPack()
	{
		// Funds are not checked again here. This relies on BuyPressed having passed for the same
		// selection.
		if (IsPaidInPechanium(selectedGrade))
			controller.GetPlayerInventory().TotalPechanium -= selectedDistribution.cost;
		else
			controller.GetPlayerInventory().TotalCoin -= selectedDistribution.cost;
		NewHud.GetHud().UpdateInventoryPanel();

		// The drawn class can differ from the pack's grade. The board and achievements count the
		// drawn class, while the analytics call logs the pack's grade.
		IPlayer player = GeneratePlayer(DrawGrade(selectedDistribution));
		controller.DataManager.PlayerManager.AddPlayer(player);
		team.AddPlayerId(player.PlayerId);
		team.Substitute.Add(player.PlayerId);

		controller.DataManager.BoardOfDirectors.PlayerBought(player.Grade.Grade);
		controller.DataManager.AchievementController.BoughtPlayer();
		if (player.Grade.Grade == Grade.S)
			controller.DataManager.AchievementController.BoughtSClassPlayer();
		controller.DataManager.EventManager.EventCompleted(CoreData.Event.BuyPlayer, 1);
		RGAnalyticsController.Buyplayer(selectedGrade.Grade.ToString(), selectedDistribution.cost, controller.GetPlayerInventory().TotalCoin);
		// Saves after every change, so the payment and the new player are stored together.
		controller.DataManager.SaveData();

		buySegmentUI.cardPanel.SetActive(false);
		buySegmentUI.successPanel.SetActive(true);
		buySegmentUI.cardHolder.GetComponent<PlayerCardInfo>().SetPlayerInfo(player, null);
	}

	/// <summary>
	/// Draws the player's class from the pack's percentages, e.g. 98 C and 2 B: 0-97 gives C.
	/// </summary>
	PlayerGrade DrawGrade(PlayerGradeDistribution distribution)
	{
		// The upper bound is exclusive, so the roll is 0 to 99.
		int roll = Random.Range(0, 100);
		int[] shares = { distribution.classC, distribution.classB, distribution.classA, distribution.classS };
		// Shares are walked cumulatively. With 70, 20, 8, 2 and a roll of 93: 93 is past 70,
		// leaving 23; 23 is past 20, leaving 3; 3 is under 8, giving A.
		for (int i = 0; i < shares.Length; i++)
		{
			if (roll < shares[i])
				return grades[i];
			roll -= shares[i];
		}
		// When the shares sum to less than 100, a roll past them all gives the last grade, S. With
		// a sum of 95, a roll of 97 lands here.
		return grades[grades.Count - 1];
	}

	IPlayer GeneratePlayer(PlayerGrade grade)
	{
		PlayerType[] types = { PlayerType.AGGRESSIVE, PlayerType.TECHNICAL, PlayerType.PACER, PlayerType.SPINNER };
		PlayerType playerType = types[Random.Range(0, types.Length)];
		// Skills are built from the club house's rating for the drawn grade and the random type.
		PlayerSkillType skillType = new PlayerGenerator().GeneratePlayerSkillSet(clubHouse.GetPlayerRating(grade), playerType, grade);

		IPlayerManager playerManager = controller.DataManager.PlayerManager;
		Player player = Factory.getPlayer(controller.DataManager.CountryManager.GetRandomName(team.CountryName), playerManager.GetPlayerIdToAssign());
		player.UpdatePlayer(skillType);
		// An even chance of either hand; the player bowls with the same hand.
		player.PlayerHand = Random.Range(0f, 1f) < 0.5f ? PlayerHand.LEFT_HAND : PlayerHand.RIGHT_HAND;
		player.BowlingHand = player.PlayerHand;
		// Spinners get spin bowling and every other type pace. The batting role then follows
		// isBowler.
		player.BowlerType = playerType == PlayerType.SPINNER ? CoreBowlerType.SPINNER : CoreBowlerType.PACER;
		player.BatsmanType = player.isBowler() ? CoreBatsmanType.ALL_ROUNDER : CoreBatsmanType.SPECIALIST_BATSMAN;
		return player;
	}

	IEnumerator ShowSquadAdded()
	{
		buySegmentUI.successPanel.SetActive(false);
		buySegmentUI.squadAddedPanel.SetActive(true);
		// WaitForSeconds counts scaled time.
		yield return new WaitForSeconds(2f);
		ShowBuyPanel();
	}

	/// <summary>
	/// Resets all four panels, so only the buy panel shows.
	/// </summary>
	void ShowBuyPanel()
	{
		buySegmentUI.buyPanel.SetActive(true);
		buySegmentUI.cardPanel.SetActive(false);
		buySegmentUI.successPanel.SetActive(false);
		buySegmentUI.squadAddedPanel.SetActive(false);
	}

	public void BackPressed()
	{
		audioController.PlayCommonSound(CommonSounds.BackButton);
		controller.GoToClubHouse();
	}
}
