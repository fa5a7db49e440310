/*
 * Tracks a goal of reaching a count of one event type, asking an IEventManager for the current
 * count on each call instead of storing progress. Whether the reward was taken is a separate flag
 * set through Collected or IsCollected.
 */
using System;
using UnityEngine;
using CoreData;

[System.Serializable]
public class Quest
{
	[SerializeField] string description;
	[SerializeField] int reward;
	[SerializeField] CoreData.Event eventType;
	[SerializeField] int amount;
	[SerializeField] QuestType questType;
	[SerializeField] bool isCollected;

	public Quest(CoreData.Event e, QuestType questType)
	{
		eventType = e;
		this.questType = questType;
		isCollected = false;
	}

	public string Description { get => description; set => description = value; }
	public int Reward { get => reward; set => reward = value; }
	public int Amount { get => amount; set => amount = value; }
	public bool IsCollected { get => isCollected; set => isCollected = value; }
	public QuestType QuestType { get => questType; }
	
	public bool IsCompleted(IEventManager eventManager)
	{
		// The constructor leaves amount at 0, so until Amount is assigned any count completes the
		// quest; counts above the target also count as done.
		if (eventManager.GetEventCount(eventType)>=amount)
		{
			return true;
		}
		return false;
	}

	public string GetProgressText(IEventManager eventManager)
	{
		int current = eventManager.GetEventCount(eventType);
		// The count is not capped, so a count of 7 against a target of 5 shows as 7/5.
		return current+"/"+amount;
	}

	public void Collected()
	{
		isCollected = true;
	}
}
