/*
 * Maps the three pack names to the sprites at indices 0, 1 and 2 of shopSprite; any other name
 * makes GetSprite throw KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopSpriteRef : MonoBehaviour
{
	public static ShopSpriteRef instance;
	public Sprite[] shopSprite;
	Dictionary<string,int> cardNameToIndex;

	void Awake ()
	{
		instance = this;
		cardNameToIndex = new Dictionary<string, int> ();
		cardNameToIndex.Add ("Bronze Pack", 0);
		cardNameToIndex.Add ("Silver Pack", 1);
		cardNameToIndex.Add ("Gold Pack", 2);
	}

	public Sprite GetSprite (string cardName)
	{
		return shopSprite [cardNameToIndex [cardName]];
	}
}
