using CoreData;
using UnityEngine;

/// <summary>
/// The home screen's timer boxes, one over each facility. A box's first child is its timer bar,
/// shown only while that facility upgrades.
/// </summary>
public class UpgradeTimerController : MonoBehaviour
{
    public GameObject stadiumBox;
    public GameObject trainingBox;
    public GameObject merchandiseBox;
    public GameObject prBox;
    public GameObject clubHouseBox;

    private GameController controller;

    void Awake()
    {
        controller = GameController.Controller();
        // The bars start hidden; showUpgradeBoxes gives each its facility before showing it.
        stadiumBox.transform.GetChild(0).gameObject.SetActive(false);
        trainingBox.transform.GetChild(0).gameObject.SetActive(false);
        merchandiseBox.transform.GetChild(0).gameObject.SetActive(false);
        prBox.transform.GetChild(0).gameObject.SetActive(false);
        clubHouseBox.transform.GetChild(0).gameObject.SetActive(false);
    }

    public void showUpgradeBoxes()
    {
        ShowBox(stadiumBox, controller.DataManager.Stadium);
        ShowBox(trainingBox, controller.DataManager.TrainingFacility);
        ShowBox(merchandiseBox, controller.DataManager.Merchandise);
        ShowBox(prBox, controller.DataManager.PublicRelations);
        ShowBox(clubHouseBox, controller.DataManager.ClubHouse);
    }

    /// <summary>
    /// The bar hides itself when the facility is not upgrading.
    /// </summary>
    void ShowBox(GameObject box, Facility facility)
    {
        GameObject timerBar = box.transform.GetChild(0).gameObject;
        timerBar.GetComponent<UpgradeTimer>().setUpgradeBarInfo(facility, true);
        if (facility.IsUpgrading(CentralTimer.GetCentralTimer()))
        {
            timerBar.SetActive(true);
        }
    }
}
