/// <summary>
/// Facility button callbacks: a click carrying its FacilityUI, plus one ActiveOnly method and one
/// Upgrade method for each of the five facilities, and AllButtonsActive.
/// </summary>
public interface IButtonCallbackHandler
{
    void FacilityClicked(FacilityUI facility);
    void ActiveOnlyStadium();
    void ActiveOnlyClubHouse();
    void ActiveOnlyPR();
    void ActiveOnlyMerchandise();
    void ActiveOnlyTraining();
    void AllButtonsActive();
    void UpgradeStadium();
    void UpgradeTraining();
    void UpgradeMerchandise();
    void UpgradePr();
    void UpgradeClubHouse();
}
