/*
 * Fills the first four child rows with the Pechanium packs from the IAP controller, with row i
 * showing pack i, so the pack list needs at least four entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class PechaTabController : MonoBehaviour {
	List<IAPItemRow> rowItems;
	List<IAPItem> pechaItems;
	IAPItemCollection collections;
	void Awake () {
		rowItems = new List<IAPItemRow>();
		pechaItems = new List<IAPItem>();
		for(int i=0;i<4;i++){
			rowItems.Add (transform.GetChild(i).GetComponent<IAPItemRow>());
		}

		collections = IAPController.instance.iapItemCollection;
		pechaItems = collections.PechanimumIAPPacks;
	}
	void Start(){
		for (int i = 0; i < rowItems.Count; i++) {
			rowItems [i].GenerateRow (pechaItems[i],Currency.PECHANIUM);
		}
	}
}
