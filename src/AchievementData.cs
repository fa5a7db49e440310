using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The achievements the game offers, edited as an asset.
/// </summary>
[CreateAssetMenu(fileName = "AchievementData", menuName = "Data/AchievementData", order = 1)]
public class AchievementData : ScriptableObject
{
    public List<Achievement> achievementsDef;
}
