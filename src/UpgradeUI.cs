using UnityEngine;

/// <summary>
/// The upgrade screen's panels: the common panel, one for each facility and the completion panel.
/// </summary>
public class UpgradeUI : MonoBehaviour
{
    public GameObject commonUpgradePanel;
    public GameObject stadiumPanel;
    public GameObject trainingPanel;
    public GameObject merchandisePanel;
    public GameObject prPanel;
    public GameObject clubhousePanel;
    public GameObject upgradeComplete;
}
