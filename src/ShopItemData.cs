using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the shop sells: coin packs, energy packs and card packs, edited as an asset.
/// </summary>
[CreateAssetMenu(fileName = "ShopItemData", menuName = "Data/ShopItemData", order = 1)]
public class ShopItemData : ScriptableObject
{
    public List<ItemData> coinItemData;
    public List<ItemData> energyItemData;
    public List<GameCardItem> gameCardItem;
}
