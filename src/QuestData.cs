/*
 * Editor-created asset holding a list of quest definitions for QuestCollection to draw from.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "QuestData", menuName = "QuestData", order = 1)]
public class QuestData : ScriptableObject
{
	public List<QuestDef> questDefs = new List<QuestDef>();
}
