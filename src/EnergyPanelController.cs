/*
 * Fills the first four rows with energy packs 0 to 3, as rows that grant energy.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnergyPanelController : MonoBehaviour {

	public List<CoinItemInfo> rowItems;
	public ShopItemData shopItemData;
	void Start () {
		for (int i = 0; i < 4; i++) {
			rowItems[i].SetCoinItemInfo (shopItemData.energyItemData[i],false);
		}
	}
}
