/// <summary>
/// VIP perks: PechniumPurchased takes a purchased amount, IsUmpireSkipEnabled returns a flag, and
/// every other method returns an int boost or reduction.
/// </summary>
public interface IVipController
{
    void PechniumPurchased(int amount);
    bool IsUmpireSkipEnabled();
    int GetTrainingBoost();
    int GetMatchEarningBoost();
    int GetMerchandiseEarningBoost();
    int GetPrEarningBoost();
    int EnergyRefillRateBoost();
    int FacilityUpgradeCostReduction();
    int PlayerCardCostReduction();
    int BoostCardCostReduction();
    int TrainingTimeReductionRate();
    int SuperMeterFillingBoost();
}
