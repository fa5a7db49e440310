using CoreData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A wing of the home screen that shows the chosen facility: its name, level and description, the
/// time left while it upgrades, and the enter and upgrade buttons for it.
/// </summary>
public class FacilityStateDetails : MonoBehaviour
{
    public Text facilityName;
    public Text facilityLevel;
    public Text description;
    public Text upgradeTimeLeft;
    public Button enter;
    public Button upgrade;

    private Facility facility;
    private ICentralTimer centralTimer;

    void Awake()
    {
        centralTimer = CentralTimer.GetCentralTimer();
        // Both act on the facility the home screen has selected.
        enter.onClick.AddListener(() =>
        {
            HomeSceneController.instance.BUttonClickedEnter();
        });
        upgrade.onClick.AddListener(() =>
        {
            HomeSceneController.instance.BUttonClickedUpgrade();
        });
    }

    public void ShowInfo(Facility facility, FacilityUI facilityUI)
    {
        this.facility = facility;
        facilityName.text = facilityUI.facilityName;
        description.text = facility.Description;
        ShowState();
    }

    void Update()
    {
        if (facility != null)
        {
            ShowState();
        }
    }

    /// <summary>
    /// Kept current while shown, since an upgrade can finish meanwhile.
    /// </summary>
    void ShowState()
    {
        facilityLevel.text = "Level " + facility.GetLevel();
        // A facility at its highest level has no upgrade left.
        upgrade.interactable = facility.IsUpgradeAble();
        if (facility.IsUpgrading(centralTimer))
        {
            upgradeTimeLeft.gameObject.SetActive(true);
            upgradeTimeLeft.text = centralTimer.GetRemainingTime(facility.TimerSubscriberKey);
        }
        else
        {
            upgradeTimeLeft.gameObject.SetActive(false);
        }
    }
}
