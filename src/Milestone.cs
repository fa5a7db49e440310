/*
 * Shows the reward panel object when achieved is called.
 */
using UnityEngine;

public class Milestone : MonoBehaviour
{
    public GameObject RewardPanel;
    public void achieved ()
    {
        RewardPanel.SetActive(true);
    }
}
