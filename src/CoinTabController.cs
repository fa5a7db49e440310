/*
 * Fills each coin row from the coin pack at the same index; coinItemData needs at least
 * rowItems.Count entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoinTabController : MonoBehaviour {
	public List<CoinItemInfo> rowItems;
	public ShopItemData shopItemData;
	int childCount;
	void Start () {
		childCount = rowItems.Count;
		for (int i = 0; i < childCount; i++) {
			rowItems[i].SetCoinItemInfo (shopItemData.coinItemData[i],true);
		}
	}
}
