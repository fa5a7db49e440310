/*
 * Shows the upgrade-finished screen for one facility. Each Show coroutine writes the current and
 * next level, fills that facility's info panel, hides the other panels and shows its own. It then
 * waits five seconds, hides itself and calls UpgradeCompleted on the given UpgradeController. The
 * levels are read from the facility when the coroutine starts, so the caller must start it before
 * raising the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreData;

public class UpgradeCompletePanel : MonoBehaviour
{
    public Text facilityName;
    public Text prevLevel;
    public Text nextLevel;
    public GameObject pr;
    public GameObject training;
    public GameObject clubhouse;
    public GameObject merchandise;
    public GameObject stadium;
    public PublicRelationUpgrade prUpgrade;
    public TrainingUpgradeNew trainingUpgrade;
    public ClubHouseUpgrade clubHouseUpgrade;
    public MerchandiseUpgrade merchandiseUpgrade;
    public StadiumUpgradeNew stadiumUpgrade;
   
    private GameController controller;
    /// <summary>
    /// Seconds each completion view stays up; WaitForSeconds uses scaled time, so a Time.timeScale
    /// of 0 keeps the view open.
    /// </summary>
    private const float WAIT_TIME = 5f;

    void Awake()
    {
        controller = GameController.Controller();
    }

    private void SetLevel(Facility facility) {
        facilityName.text = "facility : "+facility.Name;
        prevLevel.text = facility.GetLevel().ToString();
        // The next level is derived, not read: a facility at level 2 shows 2 and 3.
        nextLevel.text = (facility.GetLevel()+1).ToString();
    }

    public IEnumerator ShowPr(Facility facility, UpgradeController upgradeController) {
        SetLevel(facility);
        prUpgrade.ShowInfo(controller.DataManager.PublicRelations);
        DeselectAllPanel();
        pr.SetActive(true);
        yield return new WaitForSeconds(WAIT_TIME);
        pr.SetActive(false);
        // Deactivating this object does not stop the coroutine, because UpgradeController starts
        // it on itself, so the callback on the next line still runs.
        gameObject.SetActive(false);
        upgradeController.UpgradeCompleted();
    }

    public IEnumerator ShowTraining(Facility facility, UpgradeController upgradeController) {
        SetLevel(facility);
        trainingUpgrade.ShowInfo(controller.DataManager.TrainingFacility);
        DeselectAllPanel();
        training.SetActive(true);
        yield return new WaitForSeconds(WAIT_TIME);
        training.SetActive(false);
        gameObject.SetActive(false);
        upgradeController.UpgradeCompleted();
    }

    public IEnumerator showClubHouse(Facility facility,UpgradeController upgradeController) {
        SetLevel(facility);
        clubHouseUpgrade.SetInfos(controller.DataManager.ClubHouse);
        DeselectAllPanel();
        clubhouse.SetActive(true);
        yield return new WaitForSeconds(WAIT_TIME);
        clubhouse.SetActive(false);
        gameObject.SetActive(false);
        upgradeController.UpgradeCompleted();
    }

    public IEnumerator showMerchadise(Facility facility,UpgradeController upgradeController) {
        SetLevel(facility);
        merchandiseUpgrade.SetInfos(controller.DataManager.Merchandise);
        DeselectAllPanel();
        merchandise.SetActive(true);
        yield return new WaitForSeconds(WAIT_TIME);
        merchandise.SetActive(false);
        gameObject.SetActive(false);
        upgradeController.UpgradeCompleted();
    }

    public IEnumerator ShowStadium(Facility facility, UpgradeController upgradeController) {
        SetLevel(facility);
        stadiumUpgrade.ShowInfo(controller.DataManager.Stadium);
        DeselectAllPanel();
        stadium.SetActive(true);
        yield return new WaitForSeconds(WAIT_TIME);
        stadium.SetActive(false);
        gameObject.SetActive(false);
        upgradeController.UpgradeCompleted();
    }

    /// <summary>
    /// Hides all five info views so that only the one turned on afterwards is visible.
    /// </summary>
    private void DeselectAllPanel() {
        pr.SetActive(false);
        training.SetActive(false);
        clubhouse.SetActive(false);
        merchandise.SetActive(false);
        stadium.SetActive(false);
    }
}
