/*
 * Pops up the seven-day login reward panel when the last collection was on an earlier calendar
 * day, decides which day's item can be collected, and records the collection. Start measures the
 * gap and SetData fills each DailyLoginItem and picks the active one. The item then calls
 * ButtonPressed, which stores today's date, saves, plays the coin animation and hides the panel a
 * moment later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyLoginController : MonoBehaviour, IBackButtonSubscriber {
	GameController controller;
	DailyRewardTemp dailyReward;
	static readonly int CoinFlyFloat = Animator.StringToHash("coinFlyFloat");
	static readonly int DailyLogIn = Animator.StringToHash("dailyLogIn");
	private const string LAST_REWARD = "LastRewarded";
	private const string SEEN = "Seen";
	private DateTime lastRewarded;
	public Animator coinFly;
	public ParticleSystem coinBurst;
	public List<DailyLoginItem> itemList;
	private int daysCompleted;

	void Awake()
	{
		controller = GameController.Controller();
		dailyReward = controller.DataManager.DailyReward;
	}

	void Start()
	{
		// Both sides are whole dates, so diff.Days counts the calendar days since the last
		// collection; 0 means already collected today, and the panel stays hidden.
		TimeSpan diff = DateTime.Today - GameController.Controller().DataManager.DailyReward.LastCollectionDate;
		if(diff.Days > 0)
		{
			SetData(diff);			
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	void SetData(TimeSpan diff)
	{	
		gameObject.SetActive(true);
		BackButtonController.backController.AddSubscriber(this);
		RGAnalyticsController.DailyRewardsCollectionPop();
		// Every item starts inactive, and the branches below then make at most one item active.
		for(int i=0;i<itemList.Count;i++)
		{
			itemList[i].SetInfos(dailyReward.RewardsOfSevenDays[i],false,this);
		}

		if(diff.Days == 0)
		{
			for(int i=0;i<itemList.Count;i++)
			{
				if(i==0)
				{
					itemList[i].SetInfos(dailyReward.RewardsOfSevenDays[i],true,this);
				}
				else
				{
					itemList[i].SetInfos(dailyReward.RewardsOfSevenDays[i],false,this);
				}
				
			}
			return;
		}
		else if(diff.Days == 1)
		{
			// A one-day gap continues the streak and the first uncollected reward becomes active.
			// For example, with days 1 to 3 collected, daysCompleted is 3 and day 4 is active.
			bool gotTheItem = false;
			daysCompleted=0;
			for(int i=0;i<itemList.Count;i++)
			{
				if(dailyReward.RewardsOfSevenDays[i].IsCollected)
				{
					daysCompleted++;
				}
			}
			if(daysCompleted == 7)
			{
				GameController.Controller().DataManager.UpdateDailyReward();
			}
			// Re-read after the possible UpdateDailyReward so the loop below works on whatever
			// reward set DataManager now holds.
			dailyReward = controller.DataManager.DailyReward;
			for(int i=0;i<itemList.Count;i++)
			{
				if(!dailyReward.RewardsOfSevenDays[i].IsCollected && !gotTheItem)
				{
					
					itemList[i].SetInfos(dailyReward.RewardsOfSevenDays[i],true,this);
					gotTheItem = true;
				}
				else
				{
					itemList[i].SetInfos(dailyReward.RewardsOfSevenDays[i],false,this);
				}
			}
			return;
		}
		else
		{
			// A gap of two or more days breaks the streak: all rewards are marked uncollected, day
			// 1 becomes active and the reset is saved at once.
			for(int i=0;i<itemList.Count;i++)
			{
				dailyReward.RewardsOfSevenDays[i].IsCollected = false;
				if(i==0)
				{
					itemList[i].SetInfos(dailyReward.RewardsOfSevenDays[i],true,this);
				}
				else
				{
					itemList[i].SetInfos(dailyReward.RewardsOfSevenDays[i],false,this);
				}
			}
			GameController.Controller().DataManager.SaveDailyLogin();
			return;
		}
	}

	internal void ButtonPressed(DailyLoginReward reward)
	{
		BackButtonController.backController.AddBackSceneSuscriber();
		lastRewarded = DateTime.Today;
		PlayerPrefs.SetString(LAST_REWARD,lastRewarded.ToString());
		GameController.Controller().DataManager.DailyReward.LastCollectionDate = lastRewarded;
		GameController.Controller().DataManager.SaveDailyLogin();
		GameController.Controller().UpdateInventory();
		CoinFlyAnimation();
		RGAnalyticsController.DailyRewardsCollection(daysCompleted,reward.Name,reward.Value,controller.DataManager.GamePlayer.Inventory.TotalCoin);
		StartCoroutine(DeactivateThisPanel());
	}

	IEnumerator DeactivateThisPanel()
	{
		yield return Waitings.WAIT_ONE;
		gameObject.SetActive(false);
	}

	void CoinFlyAnimation()
	{
		float val = GetAnimFloatValue();
		coinFly.SetFloat(CoinFlyFloat,val);
		coinFly.SetTrigger(DailyLogIn);
		coinBurst.Play();
	}

	/// <summary>
	/// Each value is daysCompleted / 7, e.g. 3 gives 3/7 ≈ 0.4286; any other count gives 0.
	/// </summary>
	float GetAnimFloatValue()
	{
		if(daysCompleted == 0)
		{
			return 0;	
		}
		else if(daysCompleted == 1)
		{
			return 0.14285715f;	
		}
		else if(daysCompleted == 2)
		{
			return 0.2857143f;
		}
		else if(daysCompleted == 3)
		{
			return 0.428571430f;
		}
		else if(daysCompleted == 4)
		{
			return 0.5714286f;
		}
		else if(daysCompleted == 5)
		{
			return 0.714285730f;
		}
		else if(daysCompleted == 6)
		{
			return 0.85714287f;
		}
		return 0;
	}

	public void BackPressed() {
		ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
	}


}
