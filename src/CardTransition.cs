using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardTransition : MonoBehaviour
{
    /*
	 Description: Initialize the Card selection animation scene
	 Components: Card_Selection_Scene
	 Pre-requisites: None
	 @Created: 2019.08.07
	 */

    #region PUBLIC_MEMBER_VARIABLES
    public GameObject slot1;
    public GameObject slot2;
    public GameObject slot3;
    public GameObject card1;
    public GameObject card2;
    public GameObject card3;
    public GameObject card4;
    /// <summary>
    /// This is static, so it is shared by every CardTransition. It is set true when any move
    /// finishes, and nothing in this class resets it.
    /// </summary>
    public static bool isTransitionFinish;
    #endregion

    /* Description: Get the reference of game object based on cardIndex
    Pre-requisites: None
*/
    private GameObject StartGameobject(int cardIndex)
    {
        // Any index outside 0 to 2, negatives included, maps to card4.
        if (cardIndex == 0)
        {
            return card1;
        }
        else if (cardIndex == 1)
        {
            return card2;
        }
        else if (cardIndex == 2)
        {
            return card3;
        }
        else
        {
            return card4;
        }
    }

    /* Description: Decide to which slot the card should go to
    Pre-requisites: None
*/
    private GameObject SlotObject(int index)
    {
        // Any index other than 0 or 1 maps to slot3.
        if (index == 0)
        {
            return slot1;
        }
        else if (index == 1)
        {
            return slot2;
        }
        else
        {
            return slot3;
        }
    }

    /* Description: Create a copy of card to be moved
    Pre-requisites: None
*/
    private GameObject CreateCopy(Card card, int cardIndex)
    {
        GameObject tempGo = new GameObject("TempCard");
        Image tempImage = tempGo.AddComponent<Image>();
        tempImage.sprite = CardSpriteRef.instance.GetSprite(card.Name);
        GameObject go = StartGameobject(cardIndex);
        tempGo.transform.position = go.transform.position;
        tempGo.transform.SetParent(go.transform.parent);

        return tempGo;
    }

    /* Description: Move a card from one place to another
    Pre-requisites: None
*/
    private IEnumerator CreateAnimation(GameObject startGO, GameObject lastGO)
    {
        while (true)
        {
            startGO.transform.position = Vector3.Lerp(startGO.transform.position, lastGO.transform.position, Time.deltaTime * 5f);
            // The scale is aimed at the slot's scale plus a fixed padding, so the copy ends
            // slightly larger than the slot on each axis.
            startGO.transform.localScale = Vector3.Lerp(startGO.transform.localScale, lastGO.transform.localScale + new Vector3(0.12f, 0.33f, 0.4f), Time.deltaTime * 5f);

            // Once the copy is within 10 units it becomes the slot's child at sibling index 1.
            // This repeats every frame until the 0.01 stop.
            if (Vector3.Distance(lastGO.transform.position, startGO.transform.position) < 10f)
            {
                startGO.transform.SetParent(lastGO.transform);
                startGO.transform.SetSiblingIndex(1);
            }

            if (Vector3.Distance(lastGO.transform.position, startGO.transform.position) < 0.01f)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
        }

        isTransitionFinish = true;
    }

    /* Description: Initializes the transition function
    Pre-requisites: None
*/
    public void MoveCard(int cardIndex, int slotIndex, Card card)
    {
        GameObject copy = CreateCopy(card, cardIndex);
        GameObject slot = SlotObject(slotIndex);
        StartCoroutine(CreateAnimation(copy, slot));
    }

    /* Description: If the card is reselected, reverse transition the last selected card
    Pre-requisites: None
*/
    public void ReverseTransition(GameObject startGo, int targetIndex, Card card)
    {
        Image imageComponent = startGo.GetComponent<Image>();
        GameObject lastSlot = StartGameobject(targetIndex);
        // The moving object is lifted three levels, out of the slot hierarchy, so it is not
        // clipped or laid out by the slot while it flies back.
        startGo.transform.SetParent(startGo.transform.parent.parent.parent);
        StartCoroutine(Reverse(startGo, lastSlot, imageComponent));
    }

    /* Description: Reverse transition the last selected card
    Pre-requisites: None
*/
    IEnumerator Reverse(GameObject startGo, GameObject lastGo, Image image)
    {
        while (true)
        {
            startGo.transform.position = Vector3.Lerp(startGo.transform.position, lastGo.transform.position, Time.deltaTime * 5f);
            startGo.transform.localScale = Vector3.Lerp(startGo.transform.localScale, lastGo.transform.localScale + new Vector3(1f, 1.5f, 1f), Time.deltaTime * 5f);
            // About 5/255 of alpha is lost each frame, so the card goes fully transparent after
            // about 51 frames, whether or not it has arrived yet.
            image.color -= (Color)new Color32(0, 0, 0, 5);

            if (Vector3.Distance(lastGo.transform.position, startGo.transform.position) < 0.1f)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        // The moved copy is destroyed on arrival, so the card it flies toward is never touched.
        Destroy(startGo);
    }
}
