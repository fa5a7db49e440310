/*
 * Holds the reward panel's scene references for RewardController, which fills the texts, reveals
 * allGO in array order and lays out cardsInfo as reveal slots.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardUI : MonoBehaviour
{
    public GameObject[] allGO;

    public Button continueButton;

    public Text resultText;
    public Text fourText;
    public Text sixText;
    public Text fiftiesText;
    public Text hundredsText;
    public Text combosText;
    public Text dotBallText;
    public Text wicketText;
    public Text resultBonus;
    public Text foursBonus;
    public Text sixesBonus;
    public Text fiftiesBonus;
    public Text hundredsBonus;
    public Text comboBonus;
    public Text dotBallBonus;
    public Text wicketBonus;
    public Color32 loseColor;

    public Button invisibleButton;

    public GameObject cardRewardPanel;
    public GameObject upperPanel;
    public GameObject coinPanel;
    public GameObject rewardCardPanel;
    public Text coinText;
    public Text pechaniumText;
    /// <summary>
    /// Slot 0 shows pechanium and later slots show the bought cards; SetWeight reads four entries.
    /// </summary>
    public List<CardOpeningInfo> cardsInfo;
}
