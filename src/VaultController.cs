/*
 * Runs the PR vault, a meter filled by lifetime taps that pays a reward at each milestone.
 * PublicRelation calls fillPRMeter and checkForMilestone every frame while tapping, and calls
 * fillVaultInfo when the vault opens. The bar fills at 0.001 per tap, so 1000 taps fill it.
 * Collecting a reward removes that milestone's taps from the total, credits the reward and returns
 * to the home scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using CoreData;

public class VaultController : MonoBehaviour
{
	public GameObject rewardNoti;
	public GameObject meterPanel;
	public Image vaultReawrdImage;
	public Text vaultRewardAmount;
	public Text vaultRewardType;
	public Sprite[] currencySprites;
	public Image fillBar;
	public Image vaultFillbar;
	public Button collectButton;
	public Animator[] textAnim;
	/// <summary>
	/// Index into pr.Milestones of the highest milestone reached, or -1 when none has been found
	/// yet.
	/// </summary>
	private int completedMilestone = -1;

	PublicRelations pr;
	public Text totalTapCount;
	public ParticleSystem particle;
	void Awake()
	{
		pr = GameController.Controller().DataManager.PublicRelations;
	}

	void Start()
	{
		collectButton.onClick.AddListener(() =>
		{
			particle.Play();
			CollectVaultReward();
		});
	}

	/// <summary>
	/// Animates the vault bar up in steps of 0.01 per frame; a fill of 0.25 takes 25 frames and
	/// triggers the milestone text animations it passes.
	/// </summary>
	IEnumerator VaultFillBarIncreament(float fill)
	{
		for (float i = 0; i < fill; i += 0.01f)
		{
			vaultFillbar.fillAmount = i;
			CheckMilestonePopAnim(i);
			yield return Waitings.END_OF_FRAME;
		}
	}

	public void fillVaultInfo()
	{
		checkForMilestone();
		float fill = 0.001f * (pr.TotalTapCount * 1f);
		totalTapCount.text = pr.TotalTapCount.ToString();
		StartCoroutine(VaultFillBarIncreament(fill));

		RectTransform rewardNotiRect = rewardNoti.transform.GetComponent<RectTransform>();
		// Moves the reward marker to match the fill: 250 taps gives a fill of 0.25 and a height of
		// 34 + 546 × 0.25 = 170.5.
		rewardNotiRect.anchoredPosition = new Vector2(rewardNotiRect.anchoredPosition.x, 34 + 546 * fill);

		// The reward is shown only for a reached milestone; the currency type picks sprite 0, 1 or
		// 2 and the label.
		if (completedMilestone != -1)
		{
			collectButton.interactable = true;
			if (pr.MilestoneRewardType[completedMilestone] == Currency.COIN)
			{
				vaultReawrdImage.gameObject.SetActive(true);
				vaultReawrdImage.sprite = currencySprites[0];
				vaultRewardAmount.text = pr.MilestoneReward[completedMilestone].ToString();
				vaultRewardType.text = "Coin";
			}
			if (pr.MilestoneRewardType[completedMilestone] == Currency.PECHANIUM)
			{
				vaultReawrdImage.gameObject.SetActive(true);
				vaultReawrdImage.sprite = currencySprites[1];
				vaultRewardAmount.text = pr.MilestoneReward[completedMilestone].ToString();
				vaultRewardType.text = "Pechanium";
			}
			if (pr.MilestoneRewardType[completedMilestone] == Currency.ENERGY)
			{
				vaultReawrdImage.gameObject.SetActive(true);
				vaultReawrdImage.sprite = currencySprites[2];
				vaultRewardAmount.text = pr.MilestoneReward[completedMilestone].ToString();
				vaultRewardType.text = "Energy";
			}
		}
		else
		{
			vaultReawrdImage.gameObject.SetActive(false);
			collectButton.interactable = false;

			vaultRewardAmount.text = "No";
			vaultRewardType.text = "Reward";
		}
	}


	/// <summary>
	/// Each threshold the fill has passed fires its trigger again on every frame of the animation,
	/// so textAnim needs at least ten entries once the fill goes above 1.
	/// </summary>
	private void CheckMilestonePopAnim(float fill)
	{
		if (fill > 0.1f)
		{
			textAnim[0].SetTrigger("play");
		}
		if (fill > 0.15f)
		{
			textAnim[1].SetTrigger("play");
		}
		if (fill > 0.2f)
		{
			textAnim[2].SetTrigger("play");
		}
		if (fill > 0.25f)
		{
			textAnim[3].SetTrigger("play");
		}
		if (fill > 0.3f)
		{
			textAnim[4].SetTrigger("play");
		}
		if (fill > 0.35f)
		{
			textAnim[5].SetTrigger("play");
		}
		if (fill > 0.4f)
		{
			textAnim[6].SetTrigger("play");
		}
		if (fill > 0.5f)
		{
			textAnim[7].SetTrigger("play");
		}
		if (fill > 0.75f)
		{
			textAnim[8].SetTrigger("play");
		}
		if (fill > 1f)
		{
			textAnim[9].SetTrigger("play");
		}
	}

	/// <summary>
	/// Scans adjacent milestone pairs, and the last match wins. With milestones {100, 250, 500} and
	/// 300 taps, i = 0 sets index 1 because 300 ≥ 250, then i = 1 shows marker child 3 and keeps
	/// index 1. At 500 or more taps the index becomes the last milestone. Below the first milestone
	/// nothing is set, so any earlier value is kept.
	/// </summary>
	public void checkForMilestone()
	{
		for (int i = 0; i < pr.Milestones.Length - 1; i++)
		{
			if (pr.TotalTapCount >= pr.Milestones[i] && pr.TotalTapCount < pr.Milestones[i + 1])
			{
				meterPanel.transform.GetChild(i + 2).GetChild(2).gameObject.SetActive(true);
				completedMilestone = i;
			}
			else if (pr.TotalTapCount >= pr.Milestones[i + 1])
			{
				completedMilestone = i + 1;
			}
		}
	}

	void MilestoneReset()
	{
		for (int i = 0; i < pr.Milestones.Length - 1; i++)
		{
			meterPanel.transform.GetChild(i + 2).GetChild(2).gameObject.SetActive(false);
		}
	}

	public void fillPRMeter()
	{
		float fill = 0.001f * (pr.TotalTapCount * 1f);
		fillBar.fillAmount = fill;
	}

	void CollectVaultReward()
	{
		if (completedMilestone != -1)
		{
			// Spends only the collected milestone's taps: 300 taps at a 250 milestone leaves 50
			// toward the next one.
			pr.TotalTapCount = pr.TotalTapCount - pr.Milestones[completedMilestone];
			if (pr.MilestoneRewardType[completedMilestone] == Currency.COIN)
			{
				GameController.Controller().GetPlayerInventory().TotalCoin += pr.MilestoneReward[completedMilestone];
				// The analytics type code is "1" for coins, "3" for pechanium and "2" for energy,
				// and each call reports the coin balance.
				RGAnalyticsController.PublicRelations("Vault_Rewards", pr.MilestoneReward[completedMilestone].ToString(), "1", true, GameController.Controller().GetPlayerInventory().TotalCoin.ToString());
			}
			if (pr.MilestoneRewardType[completedMilestone] == Currency.PECHANIUM)
			{
				GameController.Controller().GetPlayerInventory().TotalPechanium += pr.MilestoneReward[completedMilestone];

				RGAnalyticsController.PublicRelations("Vault_Rewards", pr.MilestoneReward[completedMilestone].ToString(), "3", true, GameController.Controller().GetPlayerInventory().TotalCoin.ToString());
			}
			if (pr.MilestoneRewardType[completedMilestone] == Currency.ENERGY)
			{
				GameController.Controller().GetPlayerEnergy().CurrentEnergy += pr.MilestoneReward[completedMilestone];
				RGAnalyticsController.PublicRelations("Vault_Rewards", pr.MilestoneReward[completedMilestone].ToString(), "2", true, GameController.Controller().GetPlayerInventory().TotalCoin.ToString());
			}
		}
		NewHud.GetHud().UpdateInventoryPanel();
		StartCoroutine(GoToHomeScene());
	}

	IEnumerator GoToHomeScene()
	{
		// The collect button is disabled before the half second wait, so the reward cannot be
		// collected again before the scene changes.
		collectButton.interactable = false;
		yield return new WaitForSeconds(0.5f);
		GameController.Controller().GoToHomeScene();
	}
}
