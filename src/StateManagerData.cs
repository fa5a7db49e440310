/*
 * Bundle for a facility state view: text lists for the stadium, training, merchandise, clubhouse
 * and PR, the left and right detail panels, and the upgrade controller.
 */
using System.Collections.Generic;

public struct StateManagerData
{
    public List<string> stadiumTextList;
    public List<string> trainingTextList;
    public List<string> merchandiseTextList;
    public List<string> clubHouseTextList;
    public List<string> prTextList;

    public FacilityStateDetails leftPanel;
    public FacilityStateDetails rightPanel;

    public UpgradeController upgradeController;
}
