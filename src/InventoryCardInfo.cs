/*
 * Shows one inventory card row: its name, picture and description, plus the bought counts for the
 * bronze, silver and gold variants. ClearCardInfo resets every count to "0" in white. Each Set
 * method then colours a count and its label only when BoughtAmount is above zero, so callers clear
 * the row before setting it. Bronze, Silver and Gold expose the count texts so they can be
 * animated.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryCardInfo : MonoBehaviour {

	Image cardImage;
	Text cardName;
	Text bronzeNumber;
	Text silverNumber;
	Text goldNumber;
	Text bronzeText;
	Text silverText;
	Text goldText;
	Text cardDescription;

	Color32 boughtColor;
	Color32 emptyColor;
	// Use this for initialization
	void Awake () {

		// Child 0 carries the card image and holds the name and description; children 1 to 3 are
		// the counts and children 4 to 6 are their labels.
		cardImage = transform.GetChild (0).GetComponent<Image> ();
		cardName = transform.GetChild (0).GetChild (0).GetComponent<Text> ();
		cardDescription = transform.GetChild (0).GetChild (1).GetComponent<Text> ();
		bronzeNumber = transform.GetChild (1).GetComponent<Text> ();
		silverNumber = transform.GetChild (2).GetComponent<Text> ();
		goldNumber = transform.GetChild (3).GetComponent<Text> ();
		bronzeText = transform.GetChild (4).GetComponent<Text> ();
		silverText = transform.GetChild (5).GetComponent<Text> ();
		goldText = transform.GetChild (6).GetComponent<Text> ();
		boughtColor = new Color32 (253, 217, 80, 255);
		emptyColor = new Color32 (255,255,255,255);
	}


	public void SetCardInfo(DummyCardInfo card){
		cardImage.sprite = CardSpriteRef.instance.GetSprite (card.name);
		cardName.text = card.name;
		cardDescription.text = card.description;
	}

	public void ClearCardInfo(){
		bronzeNumber.text = "0";
		silverNumber.text = "0";
		goldNumber.text = "0";
		bronzeNumber.color = emptyColor;
		silverNumber.color = emptyColor;
		goldNumber.color = emptyColor;
		bronzeText.color = emptyColor;
		silverText.color = emptyColor;
		goldText.color = emptyColor;
	}

	public void SetBronze(Card card){
		if (card.BoughtAmount > 0) {
			bronzeNumber.text = card.BoughtAmount.ToString ();
			bronzeNumber.color = boughtColor;
			bronzeText.color = boughtColor;
		} else {
			// A zero count leaves the text as it is, so the "0" shown comes from ClearCardInfo.
			bronzeNumber.color = emptyColor;
		}
	}

	public void SetSilver(Card card){
		if (card.BoughtAmount > 0) {
			silverNumber.text = card.BoughtAmount.ToString ();
			silverNumber.color = boughtColor;
			silverText.color = boughtColor;
		} else {
			silverNumber.color = emptyColor;
		}

	}

	public void SetGold(Card card){
		if (card.BoughtAmount > 0) {
			goldNumber.text = card.BoughtAmount.ToString ();
			goldNumber.color = boughtColor;
			goldText.color = boughtColor;
		} else {
			goldNumber.color = emptyColor;
		}
	}

	public Text Bronze(){
		return bronzeNumber;
	}

	public Text Silver(){
		return silverNumber;
	}

	public Text Gold(){
		return goldNumber;
	}
}
