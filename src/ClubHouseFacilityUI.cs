/*
 * Club house facility tile. Start names it and binds the club house record. A click narrows the
 * shared handler to this facility. Entering waits 0.2 seconds and then leaves the home scene for
 * team management or the club house.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ClubHouseFacilityUI : FacilityUI
{


    void Start()
    {

        facilityName = "CLUBHOUSE";
        facility = GameController.Controller().DataManager.ClubHouse;

    }

    public override void ActionEnter()
    {
        StartCoroutine(gotoClubHouse());

    }

    public override void OnClick(IButtonCallbackHandler controller)
    {
        controller.ActiveOnlyClubHouse();

    }

    private IEnumerator gotoClubHouse()
    {
        yield return new WaitForSeconds(0.2f);
        gameController.IsShowHomescene = false;
        // While the team management tutorial is pending, entry goes there instead, and the club
        // house analytics event is not logged.
        if (gameController.DataManager.TutorialController.WillShowTeamMangementTutorial())
        {
            gameController.GoToTeamManagement();
        }
        else
        {
            FirebaseAnalytics.EnteredClubHouse();
            gameController.GoToClubHouse();
        }
    }
    public override void ActionUpgrade(IButtonCallbackHandler controller)
    {

        controller.UpgradeClubHouse();

    }
}
