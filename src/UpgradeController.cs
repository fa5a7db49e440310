/*
 * Opens and closes the facility upgrade screen. Each facility entry point activates this object
 * and its background and hides every panel. It then shows the shared CommonPanelController panel
 * and that facility's info panel, and hands the facility to CommonPanelController.Set. The common
 * panel calls back here: UpdateUI to refresh the HUD, ResponseFromCommonPanel when closed, and
 * ShowCompletePanel when an upgrade finishes, which starts the matching completion coroutine and
 * then applies the level increase. homeSceneController is set only by SetHomeSceneController, so
 * that call must come before any of these callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreData;

public class UpgradeController : MonoBehaviour
{
    private UpgradeUI uiController;
    private GameController controller;
    private CommonPanelController commonPanelController;
    private StadiumUpgradeNew stadiumUpgrade;
    private PublicRelationUpgrade publlicRelationUpgrade;
    private MerchandiseUpgrade merchandiseUpgrade;
    private ClubHouseUpgrade clubHouseUpgrade;
    private TrainingUpgradeNew trainingUpgrade;
    private Image backgroundImage;
    private HomeSceneController homeSceneController;
    private UpgradeCompletePanel completePanel;
    private UpgradeTimerController timerController;

    void Awake()
    {
        controller = GameController.Controller();
        uiController = GetComponent<UpgradeUI>();
        // The common panel's controller is fetched in Awake, while the facility info components
        // are fetched in Start.
        commonPanelController = uiController.commonUpgradePanel.GetComponent<CommonPanelController>();
        backgroundImage = GetComponent<Image>();
        timerController = GetComponent<UpgradeTimerController>();
    }

    // Start is called before the first frame update
    void Start()
    {
        stadiumUpgrade = uiController.stadiumPanel.GetComponent<StadiumUpgradeNew>();
        publlicRelationUpgrade = uiController.prPanel.GetComponent<PublicRelationUpgrade>();
        merchandiseUpgrade = uiController.merchandisePanel.GetComponent<MerchandiseUpgrade>();
        clubHouseUpgrade = uiController.clubhousePanel.GetComponent<ClubHouseUpgrade>();
        trainingUpgrade = uiController.trainingPanel.GetComponent<TrainingUpgradeNew>();
        // The background stays hidden until a facility entry point opens the screen.
        backgroundImage.enabled = false;
        completePanel = uiController.upgradeComplete.GetComponent<UpgradeCompletePanel>();
    }

    public void SetHomeSceneController(HomeSceneController homeController) {
       homeSceneController = homeController;
       // Once the home scene is known, the upgrade boxes are refreshed straight away.
       timerController.showUpgradeBoxes();

    }

    public void SetStadiumUpgrade(HomeSceneController homeController) {
        gameObject.SetActive(true);
        backgroundImage.enabled = true;
        // Everything is hidden first and only the common panel and this facility's panel are
        // re-enabled; Set runs last, once its panel is active.
        DeactiveAllPanel();
        uiController.commonUpgradePanel.SetActive(true);
        uiController.stadiumPanel.SetActive(true);
        stadiumUpgrade.ShowInfo(controller.DataManager.Stadium);
        commonPanelController.Set(controller.DataManager.Stadium,this);
    }

    public void ClubHouseUpgrade(HomeSceneController homeController) {
        gameObject.SetActive(true);
        backgroundImage.enabled = true;
        DeactiveAllPanel();
        uiController.commonUpgradePanel.SetActive(true);
        uiController.clubhousePanel.SetActive(true);
        clubHouseUpgrade.SetInfos(controller.DataManager.ClubHouse);
        commonPanelController.Set(controller.DataManager.ClubHouse,this);
    }

    public void TrainingUpgrade(HomeSceneController homeController) {
        gameObject.SetActive(true);
        backgroundImage.enabled = true;
        DeactiveAllPanel();
        uiController.trainingPanel.SetActive(true);
        uiController.commonUpgradePanel.SetActive(true);
        trainingUpgrade.ShowInfo(controller.DataManager.TrainingFacility);
        commonPanelController.Set(controller.DataManager.TrainingFacility,this);
    }

    public void MerchandiseUpgrade(HomeSceneController homeController) {
        gameObject.SetActive(true);
        backgroundImage.enabled = true;
        DeactiveAllPanel();
        uiController.commonUpgradePanel.SetActive(true);
        uiController.merchandisePanel.SetActive(true);
        merchandiseUpgrade.SetInfos(controller.DataManager.Merchandise);
        commonPanelController.Set(controller.DataManager.Merchandise,this);
    }

    public void PrUpgrade(HomeSceneController homeController) {
        gameObject.SetActive(true);
        backgroundImage.enabled = true;
        DeactiveAllPanel();
        uiController.commonUpgradePanel.SetActive(true);
        uiController.prPanel.SetActive(true);
        publlicRelationUpgrade.ShowInfo(controller.DataManager.PublicRelations);
        commonPanelController.Set(controller.DataManager.PublicRelations,this);
    }

    private void DeactiveAllPanel() {
        uiController.commonUpgradePanel.SetActive(false);
        uiController.stadiumPanel.SetActive(false);
        uiController.clubhousePanel.SetActive(false);
        uiController.prPanel.SetActive(false);
        uiController.merchandisePanel.SetActive(false);
        uiController.trainingPanel.SetActive(false);

    }

    public void ResponseFromCommonPanel(Facility facility) {
        backgroundImage.enabled = false;
        DeactiveAllPanel();
        // Hides this screen's background and panels, then refreshes the home scene and the upgrade
        // boxes so the finished or started upgrade shows there.
        homeSceneController.refreshHomeScene();
        timerController.showUpgradeBoxes();

    }

    public void UpdateUI() {
        homeSceneController.UpdateHud();
    }

    public void ShowCompletePanel(Facility facility) {
        DeactiveAllPanel();
        uiController.upgradeComplete.SetActive(true);
        timerController.showUpgradeBoxes();
        
        // StartCoroutine runs a Show coroutine up to its first yield at once, so the levels and
        // info are written before UpgradeFacility below; the names differ, so at most one branch
        // starts.
        if(facility.Name == FacilityName.STADIUM) {
            StartCoroutine(completePanel.ShowStadium(facility,this));
        }

        if(facility.Name == FacilityName.TRAINING) {
            StartCoroutine(completePanel.ShowTraining(facility,this));
        }

        if(facility.Name == FacilityName.PUBLIC_RELATION) {
            StartCoroutine(completePanel.ShowPr(facility,this));
        }

        if(facility.Name == FacilityName.MERCHANDISE) {
            StartCoroutine(completePanel.showMerchadise(facility, this));
        }

        if(facility.Name == FacilityName.CLUB_HOUSE) {
            StartCoroutine(completePanel.showClubHouse(facility,this));
        }

        // The panel has read the old level; the upgrade now takes effect and its finished timer
        // goes, so the facility can be upgraded again.
        CentralTimer.GetCentralTimer().RemoveSubscriber(facility.TimerSubscriberKey);
        facility.UpgradeFacility();
    }

    public void UpgradeCompleted() {
        // Called by the completion panel after its wait, by which time the level has already been
        // raised, so the board check and the home refresh see the new level.
        controller.DataManager.BoardOfDirectors.CheckCompletion();
        homeSceneController.refreshHomeScene();
        backgroundImage.enabled = false;
    }

    public void CheckUpgradeBoxs() {
        // Lets CommonPanelController refresh the boxes after a video finishes an upgrade.
        timerController.showUpgradeBoxes();
    }
}
