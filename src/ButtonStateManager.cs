/*
 * Drives which buttons on the home scene are clickable. Awake finds six FacilityUI components and
 * the shop and social buttons by child position under homeScenePanel and binds each facility UI to
 * its DataManager facility. Initiate must then supply the upgrade controller and side panels. The
 * state methods switch whole sets of buttons on or off for each tutorial step or for normal play.
 * A facility click opens the overlay and records the selection; the overlay's own click calls
 * ResetScene, and EnterFacility and UpgradeFacility act on the recorded selection.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class ButtonStateManager: MonoBehaviour, IButtonCallbackHandler
{
    /// <summary>
    /// Filled in Awake from fixed child positions under homeScenePanel's first child's second
    /// child; reordering that hierarchy breaks these lookups.
    /// </summary>
    FacilityUI uiStadium;
    FacilityUI uiClubHouse;
    FacilityUI uiMerchandise;
    FacilityUI uiPublicRelation;
    FacilityUI uiTraining;
    /// <summary>
    /// Bound to the same TrainingFacility data as uiTraining, and every state method below turns it
    /// on or off together with uiTraining.
    /// </summary>
    FacilityUI uiTrainingInvisible;
    
    Button shop;
    Button btnFb;

    /// <summary>
    /// Set only by FacilityClicked; EnterFacility and UpgradeFacility dereference it, so they need
    /// a prior facility click.
    /// </summary>
    FacilityUI selectedFacilityUI;

    public GameObject homeScenePanel;
    public Button overlayBtn;
    public GameObject fbLoginBtn;

    /// <summary>
    /// Read once in Awake; nothing in this class updates it afterwards.
    /// </summary>
    int seasonNumber;
    int matchPlayed;

    UpgradeController upgradeController;

    GameController gameController;

    void Awake()
    {
        gameController = GameController.Controller();
        // Child indices map as 0 stadium, 1 club house, 2 training, 3 merchandise, 4 public
        // relations, 5 shop, 6 hidden training and 8 social button; index 7 is not read.
        uiStadium = homeScenePanel.transform.GetChild(0).transform.GetChild(1).GetChild(0).GetComponent<FacilityUI>();
        uiClubHouse = homeScenePanel.transform.GetChild(0).transform.GetChild(1).GetChild(1).GetComponent<FacilityUI>();
        uiTraining = homeScenePanel.transform.GetChild(0).transform.GetChild(1).GetChild(2).GetComponent<FacilityUI>();
        uiTrainingInvisible = homeScenePanel.transform.GetChild(0).transform.GetChild(1).GetChild(6).GetComponent<FacilityUI>();
        uiMerchandise = homeScenePanel.transform.GetChild(0).transform.GetChild(1).GetChild(3).GetComponent<FacilityUI>();
        uiPublicRelation = homeScenePanel.transform.GetChild(0).transform.GetChild(1).GetChild(4).GetComponent<FacilityUI>();
        uiStadium.Initiate(this, GameController.Controller().DataManager.Stadium);
        uiClubHouse.Initiate(this, GameController.Controller().DataManager.ClubHouse);
        uiTraining.Initiate(this, GameController.Controller().DataManager.TrainingFacility);
        uiTrainingInvisible.Initiate(this, GameController.Controller().DataManager.TrainingFacility);
        uiMerchandise.Initiate(this, GameController.Controller().DataManager.Merchandise);
        uiPublicRelation.Initiate(this, GameController.Controller().DataManager.PublicRelations);
        shop = homeScenePanel.transform.GetChild(0).transform.GetChild(1).GetChild(5).GetComponent<Button>();
        btnFb = homeScenePanel.transform.GetChild(0).transform.GetChild(1).GetChild(8).GetComponent<Button>();
        this.seasonNumber = GameController.Controller().DataManager.GamePlayer.Year;
        this.matchPlayed = GameController.Controller().DataManager.TeamManager.getTeam(GameController.Controller().DataManager.GamePlayer.TeamId).NumberOfMatches;

        // Clicking the overlay undoes the panel opened by FacilityClicked.
        overlayBtn.onClick.AddListener(() => {
            ResetScene();
        });
        
    }

    /// <summary>
    /// Repeats the Awake bindings against whatever facility objects DataManager holds at the time
    /// of the call.
    /// </summary>
    public void Reinitiate()
    {
        uiStadium.Initiate(this, GameController.Controller().DataManager.Stadium);
        uiClubHouse.Initiate(this, GameController.Controller().DataManager.ClubHouse);
        uiTraining.Initiate(this, GameController.Controller().DataManager.TrainingFacility);
        uiTrainingInvisible.Initiate(this, GameController.Controller().DataManager.TrainingFacility);
        uiMerchandise.Initiate(this, GameController.Controller().DataManager.Merchandise);
        uiPublicRelation.Initiate(this, GameController.Controller().DataManager.PublicRelations);
    }

    public void ResetScene()
    {
        overlayBtn.gameObject.SetActive(false);
        HomeSceneController.instance.PanelReverse();
        // If the team management tutorial is still due, buttons keep their current tutorial state;
        // otherwise the tutorial is marked done and the default state is restored.
        if (!gameController.DataManager.TutorialController.WillShowTeamMangementTutorial())
        {
            gameController.DataManager.TutorialController.TeamMangementTutorialDone();
            UpdateStartingButtonStates();
        }
    }

    /// <summary>
    /// Must run before any Upgrade* coroutine, because those call upgradeController. Stadium,
    /// merchandise and PR get the right panel; training, hidden training and club house get the
    /// left panel.
    /// </summary>
    public void Initiate(StateManagerData stateManagerData)
    {
        this.upgradeController = stateManagerData.upgradeController;
        
        uiStadium.SetData(stateManagerData.rightPanel.gameObject, stateManagerData.stadiumTextList);
        uiTraining.SetData(stateManagerData.leftPanel.gameObject, stateManagerData.trainingTextList);
        uiTrainingInvisible.SetData(stateManagerData.leftPanel.gameObject, stateManagerData.trainingTextList);
        uiMerchandise.SetData(stateManagerData.rightPanel.gameObject, stateManagerData.merchandiseTextList);
        uiPublicRelation.SetData(stateManagerData.rightPanel.gameObject, stateManagerData.prTextList);
        uiClubHouse.SetData(stateManagerData.leftPanel.gameObject, stateManagerData.clubHouseTextList);
    }

    /// <summary>
    /// Shows the overlay so its click can later call ResetScene, and remembers the facility for
    /// EnterFacility and UpgradeFacility.
    /// </summary>
    public void FacilityClicked(FacilityUI facility)
    {
        overlayBtn.gameObject.SetActive(true);
        selectedFacilityUI = facility;
        HomeSceneController.instance.FacilityClicked(facility.facilityName, facility.textList);
    }

    /// <summary>
    /// Each ActiveOnly method turns on exactly one facility and makes the shop and social buttons
    /// non-interactable, so only that facility can be used.
    /// </summary>
    public void ActiveOnlyStadium()
    {
        uiStadium.ButtonOn();
        uiTraining.ButtonOff();
        uiTrainingInvisible.ButtonOff();
        uiMerchandise.ButtonOff();
        uiClubHouse.ButtonOff();
        uiPublicRelation.ButtonOff();
        shop.interactable = false;
        btnFb.interactable = false;
    }
    
    public void ActiveOnlyClubHouse()
    {
        uiStadium.ButtonOff();
        uiTraining.ButtonOff();
        uiTrainingInvisible.ButtonOff();
        uiMerchandise.ButtonOff();
        uiClubHouse.ButtonOn();
        uiPublicRelation.ButtonOff();
        shop.interactable = false;
        btnFb.interactable = false;
    }

    public void ActiveOnlyPR()
    {
        uiStadium.ButtonOff();
        uiTraining.ButtonOff();
        uiTrainingInvisible.ButtonOff();
        uiMerchandise.ButtonOff();
        uiClubHouse.ButtonOff();
        uiPublicRelation.ButtonOn();
        shop.interactable = false;
        btnFb.interactable = false;
    }
    
    public void ActiveOnlyMerchandise()
    {
        uiStadium.ButtonOff();
        uiTraining.ButtonOff();
        uiTrainingInvisible.ButtonOff();
        uiMerchandise.ButtonOn();
        uiClubHouse.ButtonOff();
        uiPublicRelation.ButtonOff();
        shop.interactable = false;
        btnFb.interactable = false;
    }
    
    public void ActiveOnlyTraining()
    {
        uiStadium.ButtonOff();
        uiTraining.ButtonOn();
        uiTrainingInvisible.ButtonOn();
        uiMerchandise.ButtonOff();
        uiClubHouse.ButtonOff();
        uiPublicRelation.ButtonOff();
        shop.interactable = false;
        btnFb.interactable = false;
    }


    /// <summary>
    /// Unlike DefaultState, this does not hide fbLoginBtn.
    /// </summary>
    public void AllButtonsActive()
    {
        uiStadium.ButtonOn();
        uiTraining.ButtonOn();
        uiTrainingInvisible.ButtonOn();
        uiMerchandise.ButtonOn();
        uiClubHouse.ButtonOn();
        uiPublicRelation.ButtonOn();
        shop.interactable = true;
        btnFb.interactable = true;
    }

    public void StadiumTutorialState()
    {
        ActiveOnlyStadium();
    }

    /// <summary>
    /// Only the shop is usable here; every facility button is off.
    /// </summary>
    public void ShopTutorialState()
    {
        uiStadium.ButtonOff();
        uiTraining.ButtonOff();
        uiTrainingInvisible.ButtonOff();
        uiMerchandise.ButtonOff();
        uiClubHouse.ButtonOff();
        uiPublicRelation.ButtonOff();
        shop.interactable = true;
        btnFb.interactable = false;
    }

    /// <summary>
    /// Each *DoneState enables a growing set of facilities plus the shop, with the social button
    /// still off. This one enables the stadium; TrainingTutorialDoneState adds training,
    /// MerchandiseTutorialDoneState adds merchandise, PRTutorialDoneState adds PR, and
    /// ClubHouseTutorialDoneState falls through to DefaultState.
    /// </summary>
    public void ShopTutorialDoneState()
    {
        uiStadium.ButtonOn();
        uiTraining.ButtonOff();
        uiTrainingInvisible.ButtonOff();
        uiMerchandise.ButtonOff();
        uiClubHouse.ButtonOff();
        uiPublicRelation.ButtonOff();
        shop.interactable = true;
        btnFb.interactable = false;
    }

    public void TrainingTutorialState()
    {
        ActiveOnlyTraining();
    }

    public void TrainingTutorialDoneState()
    {
        uiStadium.ButtonOn();
        uiTraining.ButtonOn();
        uiTrainingInvisible.ButtonOn();
        uiMerchandise.ButtonOff();
        uiClubHouse.ButtonOff();
        uiPublicRelation.ButtonOff();
        shop.interactable = true;
        btnFb.interactable = false;
    }

    public void MerchandiseTutorialState()
    {
        ActiveOnlyMerchandise();
    }

    public void MerchandiseTutorialDoneState()
    {
        uiStadium.ButtonOn();
        uiTraining.ButtonOn();
        uiTrainingInvisible.ButtonOn();
        uiMerchandise.ButtonOn();
        uiClubHouse.ButtonOff();
        uiPublicRelation.ButtonOff();
        shop.interactable = true;
        btnFb.interactable = false;
    }

    public void ClubHouseTutorialState()
    {
        ActiveOnlyClubHouse();
    }

    public void ClubHouseTutorialDoneState()
    {
        DefaultState();
    }

    public void PRTutorialState()
    {
        ActiveOnlyPR();
    }

    public void PRTutorialDoneState()
    {
        uiStadium.ButtonOn();
        uiTraining.ButtonOn();
        uiTrainingInvisible.ButtonOn();
        uiMerchandise.ButtonOn();
        uiClubHouse.ButtonOff();
        uiPublicRelation.ButtonOn();
        shop.interactable = true;
        btnFb.interactable = false;
    }

    /// <summary>
    /// Full play state: everything is interactable, and the login button object is hidden.
    /// </summary>
    public void DefaultState()
    {
        uiStadium.ButtonOn();
        uiTraining.ButtonOn();
        uiTrainingInvisible.ButtonOn();
        uiMerchandise.ButtonOn();
        uiClubHouse.ButtonOn();
        uiPublicRelation.ButtonOn();
        shop.interactable = true;
        btnFb.interactable = true;
        fbLoginBtn.SetActive(false);
    }

    /// <summary>
    /// Leaves btnFb's interactable flag as it was.
    /// </summary>
    public void AllButtonsDeactive()
    {
        uiStadium.ButtonOff();
        uiTraining.ButtonOff();
        uiTrainingInvisible.ButtonOff();
        uiMerchandise.ButtonOff();
        uiClubHouse.ButtonOff();
        uiPublicRelation.ButtonOff();
        shop.interactable = false;
    }


    /// <summary>
    /// Clears any open overlay along with restoring the default buttons; ResetScene reaches this
    /// once the team management tutorial is no longer due.
    /// </summary>
    public void UpdateStartingButtonStates()
    {
        DefaultState();
        overlayBtn.gameObject.SetActive(false);
    }

    public void EnterFacility()
    {
        selectedFacilityUI.ActionEnter();
    }

    public void UpgradeFacility()
    {
        selectedFacilityUI.ActionUpgrade(this);
    }

    /// <summary>
    /// Each Upgrade* call starts its own coroutine, so two quick calls queue two upgrade requests.
    /// </summary>
    public void UpgradeStadium()
    {
        StartCoroutine(stadiumUpgrade());
    }

    public void UpgradeTraining()
    {
        StartCoroutine(trainingUpgrade());
    }

    public void UpgradeMerchandise()
    {
        StartCoroutine(merchandiseUpgrade());
    }

    public void UpgradePr()
    {
        StartCoroutine(prUpgrade());
    }

    public void UpgradeClubHouse()
    {
        StartCoroutine(clubHouseUpgrade());
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the upgrade call happens 0.2 seconds later and does not
    /// happen while Time.timeScale is 0. The controller call receives null as its argument.
    /// </summary>
    IEnumerator merchandiseUpgrade()
    {
        yield return new WaitForSeconds(0.2f);
        this.upgradeController.MerchandiseUpgrade(null);
    }

    IEnumerator stadiumUpgrade()
    {
        yield return new WaitForSeconds(0.2f);
        this.upgradeController.SetStadiumUpgrade(null);
    }

    IEnumerator trainingUpgrade()
    {
        yield return new WaitForSeconds(0.2f);
        this.upgradeController.TrainingUpgrade(null);
    }

    IEnumerator prUpgrade()
    {
        yield return new WaitForSeconds(0.2f);
        this.upgradeController.PrUpgrade(null);
    }

    IEnumerator clubHouseUpgrade()
    {
        yield return new WaitForSeconds(0.2f);
        this.upgradeController.ClubHouseUpgrade(null);
    }

}
