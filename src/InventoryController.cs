/*
 * Runs the inventory list as a window of four rows over the card collection, moved one card at a
 * time by the left and right buttons. Each row shows a gold card's shortened name and description
 * and the bought counts of the bronze, silver and gold cards at the same index. Count snapshots
 * taken before and after a change let OpenTextAnim enable the Animator on each count that grew.
 * The call order is GetInitialNumber, then GetLatestCardNumber, then OpenTextAnim, with ClearAll
 * to stop the animations.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class InventoryController : MonoBehaviour {
	GameController controller;
	CardCollection cardCollection;
	List<Card> goldCards;
	List<Card> silverCards;
	List<Card> bronzeCards;
	List<InventoryCardInfo> cardInfos;
	List<int> initialCardNumber;
	List<int> latestCardNumber;
	List<Text> textList;
	Button leftButton;
	Button rightButton;
	/// <summary>
	/// The start of the window, kept between 0 and 3.
	/// </summary>
	int index;
	List<DummyCardInfo> dummyList;
	List<int> currentCardList;
	List<AllCards> allGameCards;
	void Awake () {
		InitializeData ();
	}

	void Start(){
		ButtonInteraction ();
		SetCardInfo (false);
	}

	public void InitializeData(){
		controller = GameController.Controller ();
		cardCollection = controller.DataManager.GamePlayer.Inventory.CardCollection;
		goldCards = cardCollection.GoldCards;
		silverCards = cardCollection.SilverCards;
		bronzeCards = cardCollection.BroonzeCards;
		cardInfos = new List<InventoryCardInfo> ();
		rightButton = transform.GetChild (1).GetComponent<Button> ();
		leftButton = transform.GetChild (2).GetComponent<Button> ();
		for (int i = 0; i < transform.GetChild (0).childCount; i++) {

			cardInfos.Add (transform.GetChild (0).GetChild (i).GetComponent<InventoryCardInfo> ());
		}
		dummyList = new List<DummyCardInfo> ();
		currentCardList = new List<int> ();

		allGameCards = new List<AllCards> ();

		for (int i = 0; i < bronzeCards.Count; i++) {
			AllCards allCards = new AllCards ();
			allCards.bronzeCards = cardCollection.BroonzeCards;
			allCards.silverCards = cardCollection.SilverCards;
			allCards.goldCards = cardCollection.GoldCards;
			allGameCards.Add (allCards);
		}
	}

	void ButtonInteraction(){
		rightButton.onClick.AddListener (() => {
			SetCardInfo (true);
		});
		leftButton.onClick.AddListener (() => {
			SetCardInfo (false);
		});
		leftButton.gameObject.SetActive (false);
	}

	public void ShowInventoryInfo(){
		SetAllCardInfo ();
	}

	/// <summary>
	/// true moves right and false moves left; at index 0, Start's call with false leaves the window
	/// at 0 and hides the left button.
	/// </summary>
	void SetCardInfo(bool rightOrLeft){
		dummyList.Clear ();
		currentCardList.Clear ();
		for (int i = 0; i < cardInfos.Count; i++) {
			cardInfos [i].ClearCardInfo ();
		}
		if (rightOrLeft == true) {
			if (index == 3) {
				index = 3;
			} else {
				index++;
			}
		} else {
			if (index == 0) {
				index = 0;
			} else {
				index--;
			}
		}
		if (index > 0 && index < 3) {
			rightButton.gameObject.SetActive (true);
			leftButton.gameObject.SetActive (true);
		} 
		if (index == 3) {
			rightButton.gameObject.SetActive (false);
			leftButton.gameObject.SetActive (true);
		} 
		if (index == 0) {
			rightButton.gameObject.SetActive (true);
			leftButton.gameObject.SetActive (false);
		} 
		// The window covers cards index to index+3, so at index 3 it reads cards 3 to 6, and the
		// three lists need at least seven cards.
		for (int i = index; i < index+4; i++) {
			currentCardList.Add (i);
			DummyCardInfo card = new DummyCardInfo ();
			card.name = MakeSubstring (goldCards [i].Name);
			card.description = GetDescription (goldCards [i].Description);
			dummyList.Add (card);
		}
		for (int i = 0; i < dummyList.Count; i++) {
			cardInfos [i].SetCardInfo (dummyList[i]);
			cardInfos [i].SetBronze (bronzeCards [currentCardList[i]]);
			cardInfos [i].SetSilver (silverCards [currentCardList[i]]);
			cardInfos [i].SetGold (goldCards [currentCardList[i]]);
		}
	}

	/// <summary>
	/// Keeps the first two space-separated words: "A B C D" splits into "A", "B" and "C D", which
	/// gives "A B". A one-word name throws on substring[1].
	/// </summary>
	string MakeSubstring(string realName){
		string[] substring = realName.Split (new char[]{ ' ' }, 3);
		string subString = substring [0] + " " + substring [1];
		return subString;
	}

	/// <summary>
	/// Keeps the text before the first "by". The match is on plain letters, so it also cuts inside
	/// a word such as "nearby".
	/// </summary>
	string GetDescription(string str){
		string description = string.Empty;
		IList<string> substring = str.Split (new string[]{ "by" }, System.StringSplitOptions.None);
		description = substring [0];
		return description;
	}

	void SetAllCardInfo(){
		rightButton.gameObject.SetActive (true);
		leftButton.gameObject.SetActive (false);
		dummyList.Clear ();
		// Loops over cardInfos.Count, so every row is filled.
		for (int i = 0; i < cardInfos.Count; i++) {
			DummyCardInfo card = new DummyCardInfo ();
			card.name = MakeSubstring (goldCards [i].Name);
			card.description = GetDescription (goldCards [i].Description);
			dummyList.Add (card);
			cardInfos[i].ClearCardInfo ();
			cardInfos [i].SetCardInfo (dummyList [i]);
			cardInfos [i].SetBronze (bronzeCards [i]);
			cardInfos [i].SetSilver (silverCards [i]);
			cardInfos [i].SetGold (goldCards [i]);
		}
	}

	/// <summary>
	/// Lists 12 counts, bronze, silver then gold, for each of the first four cards, which is the
	/// same order OpenTextAnim builds textList in.
	/// </summary>
	List<int> GetInitialCardNumber(){
		List<int> list = new List<int> ();
		for (int i = 0; i < 4; i++) {
			list.Add (bronzeCards [i].BoughtAmount);
			list.Add (silverCards [i].BoughtAmount);
			list.Add (goldCards [i].BoughtAmount);
		}
		return list;
	}

	public void GetInitialNumber(){
		initialCardNumber = new List<int> ();
		initialCardNumber = GetInitialCardNumber ();
	}

	/// <summary>
	/// This also starts a fresh textList, so it must run before OpenTextAnim.
	/// </summary>
	public void GetLatestCardNumber(){
		latestCardNumber = new List<int> ();
		textList=new List <Text> ();
		latestCardNumber = GetInitialCardNumber ();
	}

	/// <summary>
	/// Matches each count text with the before and after numbers at the same index and enables its
	/// Animator only where the count rose, so both snapshots must exist.
	/// </summary>
	public void OpenTextAnim(){
		for (int i = 0; i < 4; i++) {
			textList.Add(cardInfos [i].Bronze ());
			textList.Add(cardInfos [i].Silver());
			textList.Add(cardInfos [i].Gold());
		}
		Debug.Log (initialCardNumber.Count);
		for (int i = 0; i < initialCardNumber.Count; i++) {
			if (latestCardNumber [i] - initialCardNumber [i] > 0) {
				textList [i].GetComponent<Animator> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// Does nothing while textList is still null, which is the case before GetLatestCardNumber has
	/// run.
	/// </summary>
	public void ClearAll(){
		if (textList != null) {
			for (int i = 0; i < textList.Count; i++) {
				textList [i].GetComponent<Animator> ().enabled = false;
			}
		}
	}
}
