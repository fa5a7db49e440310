/*
 * Merchandise facility tile. Start names it and binds the merchandise record, a click narrows the
 * handler to merchandise, and entering leaves the home scene.
 */
using System.Collections;
using UnityEngine;

public class MerchandiseFacilityUI : FacilityUI
{
    
    void Start()
    {
        facilityName = "MERCHANDISE";

        facility = GameController.Controller().DataManager.Merchandise;
    }

    public override void ActionEnter()
    {
        StartCoroutine(gotoMerchandise());
    }

    public override void OnClick(IButtonCallbackHandler controller)
    {
        controller.ActiveOnlyMerchandise();
    }

    private IEnumerator gotoMerchandise()
    {
        // Entry waits 0.2 seconds before the scene change, and no analytics event is logged on
        // this path.
        yield return new WaitForSeconds(0.2f);
        gameController.IsShowHomescene = false;
        gameController.GoToMerchandise();
    }

    public override void ActionUpgrade(IButtonCallbackHandler controller)
    {

        controller.UpgradeMerchandise();
    }
}
