/*
 * Public relations facility tile. Start names it and binds its record, and a click narrows the
 * handler to it. Entering waits 0.2 seconds, logs an analytics event and opens the public
 * relations scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PRFacilityUI : FacilityUI
{
    
    void Start()
    {
        facilityName = "PUBLICRELATION";
        facility = GameController.Controller().DataManager.PublicRelations;
    }

    private void Update()
    {
    }

    public override void ActionEnter()
    {
        StartCoroutine(gotoPublicRelation());
    }

    public override void OnClick(IButtonCallbackHandler controller)
    {
        controller.ActiveOnlyPR();

    }

    public override void ActionUpgrade(IButtonCallbackHandler controller)
    {

        controller.UpgradePr();

    }

    private IEnumerator gotoPublicRelation()
    {
        yield return new WaitForSeconds(0.2f);
        gameController.IsShowHomescene = false;
        FirebaseAnalytics.EnteredPR();
        gameController.GoToPublicRelation();
    }
}
