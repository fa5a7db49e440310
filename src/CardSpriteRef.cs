/*
 * Maps card names to positions in an inspector-assigned sprite array, so other scripts can fetch a
 * card's artwork by name through the static instance. Awake fills the map before it publishes
 * instance, so any caller that reaches instance sees the full table. If several of these
 * components wake, the last one to run Awake becomes instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardSpriteRef : MonoBehaviour
{
    /*
	 Description: Gives a reference to game card using sprites
	 Components: Card-controller Prefabs(In GO)
	 Pre-requisites: None
	 @Created: 2019.07.26
	 */

    public static CardSpriteRef instance;
    /// <summary>
    /// Indexed by the values stored in cardNameToIndex, so the array order must follow that table.
    /// It needs at least 28 elements for every mapped name to resolve.
    /// </summary>
    public Sprite[] cardSprite;
    private Dictionary<string, int> cardNameToIndex;

    private void Awake()
    {
        cardNameToIndex = new Dictionary<string, int>();
        // Dictionary.Add throws ArgumentException on a repeated key, so each name added here must
        // be distinct.
        cardNameToIndex.Add("Shot Strength Bronze", 0);
        cardNameToIndex.Add("Shot Strength Silver", 1);
        cardNameToIndex.Add("Shot Strength Gold", 2);
        cardNameToIndex.Add("Bullet Time Bronze", 3);
        cardNameToIndex.Add("Bullet time Silver", 4);
        cardNameToIndex.Add("Bullet Time Gold", 5);
        cardNameToIndex.Add("Team Booster Bronze", 6);
        cardNameToIndex.Add("Team Booster Silver", 7);
        cardNameToIndex.Add("Team Booster Gold", 8);
        cardNameToIndex.Add("Coin Booster Bronze", 9);
        cardNameToIndex.Add("Coin Booster Silver", 10);
        cardNameToIndex.Add("Coin Booster Gold", 11);
        cardNameToIndex.Add("Run Limiter Bronze", 12);
        cardNameToIndex.Add("Run Limiter Silver", 13);
        cardNameToIndex.Add("Run Limiter Gold", 14);
        cardNameToIndex.Add("Wicket Hunter Bronze", 15);
        cardNameToIndex.Add("Wicket Hunter Silver", 16);
        cardNameToIndex.Add("Wicket Hunter Gold", 17);
        cardNameToIndex.Add("Perfect Ball Bronze", 18);
        cardNameToIndex.Add("Perfect Ball Silver", 19);
        cardNameToIndex.Add("Perfect Ball Gold", 20);
        // Names with no tier word map to 21 through 27, after the 21 tiered names.
        cardNameToIndex.Add("Shot Strength", 21);
        cardNameToIndex.Add("Bullet Time", 22);
        cardNameToIndex.Add("Team Booster", 23);
        cardNameToIndex.Add("Coin Booster", 24);
        cardNameToIndex.Add("Run Limiter", 25);
        cardNameToIndex.Add("Wicket Hunter", 26);
        cardNameToIndex.Add("Perfect Ball", 27);
        instance = this;
    }

    public Sprite GetSprite(string cardName)
    {
        // Lookup is case-sensitive, so the name must match an added key exactly; otherwise this
        // throws KeyNotFoundException. For example, "Shot Strength Gold" gives index 2 and returns
        // cardSprite[2].
        return cardSprite[cardNameToIndex[cardName]];
    }
}
