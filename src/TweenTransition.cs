using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TweenTransition : MonoBehaviour
{
    /*
	 Description: Gives Tween inspired animations to move a card from one place to another
	 Components: Card_Transition_Panel
	 Pre-requisites: None
	 @Created: 2019.08.09
	 */

    #region PRIVATE_MEMBER_VARIABLES
    private float currentLerpTime;
    private float speed = 10.0f;  //speed
    private float lerpTime = 1.0f;
    #endregion

    /* Description: Equips or changes the card into bigger size
    Pre-requisites: None
*/
    public IEnumerator ScaleUp(GameObject targetGo, float targetScale)
    {
        // This is an exponential ease: each frame closes a Time.deltaTime * 10 share of the gap,
        // so at 60 fps about 17% of the remaining distance goes each frame.
        while (true)
        {
            targetGo.transform.localScale = Vector3.Lerp(targetGo.transform.localScale, new Vector3(targetScale, targetScale, 0f), Time.deltaTime * speed);

            if (Vector3.Distance(new Vector3(targetScale, targetScale, 0f), targetGo.transform.localScale) < 0.0001f)
            {
                break;
            }

            // The loop only ends inside the 0.0001 threshold. Z is targeted at 0, so the object's
            // z scale is driven to zero too.
            yield return new WaitForEndOfFrame();
        }
    }

    /* Description: Moves the object from one position to another position
    Pre-requisites: None
*/
    public IEnumerator Transition(GameObject startGo, Vector3 targetGo)
    {
        currentLerpTime = 0.0f;
        while (true)
        {
            currentLerpTime += Time.deltaTime;
            if (currentLerpTime > lerpTime)
            {
                currentLerpTime = lerpTime;
            }

            // t runs from 0 to 1 over lerpTime (1 second). The sine of t*0.1*PI then caps the
            // per-frame factor at about 0.31, at t = 1.
            float t = currentLerpTime / lerpTime;
            t = Mathf.Sin(t * Mathf.PI * 0.1f);

            startGo.transform.position = Vector3.Lerp(startGo.transform.position, targetGo, t);

            // The coroutine ends when the object is within 0.0001 units of the target. Any other
            // coroutine moving the same object can keep it from stopping.
            if (Vector3.Distance(targetGo, startGo.transform.position) < 0.0001f)
            {
                break;
            }

            yield return new WaitForEndOfFrame();
        }
    }


    /* Description: Equips or changes the card into smaller size
    Pre-requisites: None
*/
    public IEnumerator ScaleDown(GameObject targetGo, float targetScale)
    {
        while (true)
        {
            targetGo.transform.localScale = Vector3.Lerp(targetGo.transform.localScale, new Vector3(targetScale, targetScale, 0f), Time.deltaTime * speed);

            if (Vector3.Distance(targetGo.transform.localScale, new Vector3(targetScale, targetScale, 0f)) < 0.0001f)
            {
                break;
            }

            yield return new WaitForEndOfFrame();
        }
    }

    /* Description: Creates copy of card to move from one position to another
    Pre-requisites: None
*/
    public GameObject CreateCopy(Card card, GameObject firstGo)
    {
        GameObject tempGo = new GameObject("TempCard");

        Image tempImage = tempGo.AddComponent<Image>();

        tempImage.sprite = CardSpriteRef.instance.GetSprite(card.Name);
        tempImage.preserveAspect = true;
        // The copy is parented to this object's parent, so it draws on the same canvas as the
        // panel.
        tempGo.transform.SetParent(this.transform.parent);
        tempGo.transform.localScale = new Vector3(1f, 1f, 1f);
        tempGo.transform.position = firstGo.transform.position;

        return tempGo;
    }

    /* Description: A custom transition animation to move from one position to another. 
    The custom animation includes a delay, the game object's acceleration varies accordingly
    Pre-requisites: None
*/
    public IEnumerator CardSelectionTransition(GameObject targetGo, Vector3 position, float scale)
    {
        yield return new WaitForSeconds(0.1f);

        while (true)
        {
            targetGo.transform.localScale = Vector3.Lerp(targetGo.transform.localScale, new Vector3(scale, scale, 0f), Time.deltaTime * speed);

            if (Vector3.Distance(new Vector3(scale, scale, 0f), targetGo.transform.localScale) < 0.0001f)
            {
                break;
            }

            // Within 5 units of the position, the scale is also pulled toward 1. Nothing here
            // changes the position, so that check depends on other code moving the object.
            if (Vector3.Distance(position, targetGo.transform.position) < 5f)
            {
                targetGo.transform.localScale = Vector3.Lerp(targetGo.transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * speed);
            }


            if (Vector3.Distance(position, targetGo.transform.position) < 0.001f)
            {
                break;
            }

            yield return new WaitForEndOfFrame();
        }
    }

}
