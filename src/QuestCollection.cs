/*
 * Holds the current set of daily quests, the date they were drawn and an earning value. Either
 * PopulateDailyQuests overload picks three quest definitions, clears the old list, builds a new
 * Quest from each definition's event type, quest type, amount, description and reward, and then
 * records today's date. The two overloads differ only in how the three definitions are chosen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class QuestCollection {
	[SerializeField]
	private List<Quest> dailyQuests;

	[SerializeField]
	private int dailyQuestEarning;
	
	[SerializeField]
	private DateTime questDay;

	public QuestCollection()
	{
		dailyQuests = new List<Quest>();
		dailyQuestEarning = 0; //0 mean not-earned
	}

	/// <summary>
	/// Takes one random definition from each of the easy, medium and hard sets, in that order. Each
	/// set needs at least one definition, or the index lookup throws.
	/// </summary>
	public void PopulateDailyQuests(QuestData questDataEasy, QuestData questDataMedium, QuestData questDataHard)
	{

		List<QuestDef> candidates = new List<QuestDef>();


		// UnityEngine.Random.Range with int arguments excludes the upper bound, so the index
		// always falls within the list.
		candidates.Add(questDataEasy.questDefs[UnityEngine.Random.Range(0, questDataEasy.questDefs.Count)]);
		candidates.Add(questDataMedium.questDefs[UnityEngine.Random.Range(0, questDataMedium.questDefs.Count)]);
		candidates.Add(questDataHard.questDefs[UnityEngine.Random.Range(0, questDataHard.questDefs.Count)]);
		dailyQuests.Clear ();
		
		for(int i = 0 ; i < 3; i++)
		{
			var _quest = new Quest(candidates[i].eventType, candidates[i].questType);
			_quest.Amount = candidates[i].amount;
			_quest.Description = candidates[i].description;
			_quest.Reward = candidates[i].reward;
			dailyQuests.Add(_quest);
		}

		// DateTime.Today holds the date with the time set to midnight.
		questDay = DateTime.Today;
	}
	
	/// <summary>
	/// Draws three distinct indices from a single set, retrying whenever an index is already taken.
	/// The set must hold at least three definitions, or the while loop never finishes.
	/// </summary>
	public void PopulateDailyQuests(QuestData questData)
	{

		System.Random r = new System.Random();

		List <int> candidateIndices = new List<int>();
		while (candidateIndices.Count < 3) {
			int idx = r.Next (0, questData.questDefs.Count);
			if (!candidateIndices.Contains (idx)) {
				candidateIndices.Add (idx);
			}
		}

        List<QuestDef> candidates = new List<QuestDef>();

        candidates.Add(questData.questDefs[candidateIndices[0]]);
        candidates.Add(questData.questDefs[candidateIndices[1]]);
        candidates.Add(questData.questDefs[candidateIndices[2]]); 
		dailyQuests.Clear ();
		
		for(int i = 0 ; i < 3; i++)
		{
			var _quest = new Quest(candidates[i].eventType, candidates[i].questType);
			_quest.Amount = candidates[i].amount;
			_quest.Description = candidates[i].description;
			_quest.Reward = candidates[i].reward;
			dailyQuests.Add(_quest);
		}

		questDay = DateTime.Today;
	}

	public List<Quest> DailyQuests {
		get {
			return dailyQuests;
		}
	}
	
	public DateTime QuestDay {
		get {
			return questDay;
		}
	}

	public int DailyQuestEarning {
		get {
			return dailyQuestEarning;
		}
		set {
			dailyQuestEarning = value;
		}
	}
}
