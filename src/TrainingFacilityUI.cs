/*
 * Training facility tile. Start names it and binds the training record, and a click narrows the
 * handler to it. Entering waits 0.2 seconds, logs an analytics event and opens the training scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TrainingFacilityUI : FacilityUI
{
    
    void Start()
    {
        facilityName = "TRAINING";

        // If Initiate ran before Start, this assignment replaces the facility that Initiate
        // stored.
        facility = GameController.Controller().DataManager.TrainingFacility;
    }

    private void Update()
    {
    }

    public override void ActionEnter()
    {
        StartCoroutine(gotoTraining());
    }

    public override void OnClick(IButtonCallbackHandler controller)
    {
        controller.ActiveOnlyTraining();

    }

    private IEnumerator gotoTraining()
    {
        yield return new WaitForSeconds(0.2f);
        gameController.IsShowHomescene = false;
        FirebaseAnalytics.EnteredTraining();
        gameController.GoToTraining();
    }

    public override void ActionUpgrade(IButtonCallbackHandler controller)
    {

        controller.UpgradeTraining();

    }
}
