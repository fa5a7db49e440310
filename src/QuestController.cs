using UnityEngine;

/// <summary>
/// The daily quests panel.
/// </summary>
public class QuestController : MonoBehaviour, IBackButtonSubscriber
{
    public void Refresh() { throw new System.NotImplementedException(); }
    public void BackPressed() { throw new System.NotImplementedException(); }
}
