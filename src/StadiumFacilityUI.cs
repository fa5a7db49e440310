/*
 * Stadium facility tile. Start names it and binds the stadium record, and a click narrows the
 * handler to it. Entering waits 0.2 seconds and then picks the next scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StadiumFacilityUI : FacilityUI
{
    void Start()
    {
        facilityName = "STADIUM";

        facility = GameController.Controller().DataManager.Stadium;
    }

    public override void ActionEnter()
    {
        StartCoroutine(gotoStadium());
    }

    public override void ActionUpgrade(IButtonCallbackHandler controller)
    {

        controller.UpgradeStadium();

    }

    public override void OnClick(IButtonCallbackHandler controller)
    {
        controller.ActiveOnlyStadium();
    }

    IEnumerator gotoStadium()
    {
        yield return new WaitForSeconds(0.2f);

        gameController.IsShowHomescene = false;

        // While the season start flag is set, entry goes to the season start scene and skips the
        // stadium analytics event.
        if (gameController.DataManager.SeasonStart.seasonStart)
        {
            gameController.GoToSeasonStartScene();
        }
        else
        {
            FirebaseAnalytics.EnteredStadium();

            gameController.GoToStadiumHomeNew();
        }
    }
}
