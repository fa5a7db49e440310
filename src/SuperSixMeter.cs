/*
 * Shows a value from 0 to 100 on a meter bar that fills only up to 62 percent. It also toggles the
 * meter's open, reset and glow states through its animator and two overlay objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SuperSixMeter : MonoBehaviour
{
    public int mvalue;
    public Image meterImage;
    public Image meterBar;
    public GameObject glow;
    public GameObject tapImage;

    float prevValue = 0f;
    float afterValue = 0f;

    // base 62 - 100;
    Animator meterAnimator;
    private void Awake()
    {
        meterAnimator = meterImage.GetComponent<Animator> ();
    }

    public void showMeter(int value)
    {
        // Converts the current fill back to the 0 to 100 scale: a fill of 0.31 gives 50.
        prevValue = (100*meterBar.fillAmount) / 0.62f;
        afterValue = value * 1f;

        // A value of 100 gives fillAmount 0.62; a value of 0 also resets the animation and the
        // glow.
        meterBar.fillAmount = 0.62f * value / 100f;
        if(value == 0)
        {
            resetAnimation();
            turnOffGlowAnimation();
        }
    }

    public void showOpenAnimation()
    {
        meterAnimator.enabled = true;
        tapImage.SetActive(true);
        meterAnimator.SetTrigger("open");
    }

    public void resetAnimation()
    {
        meterAnimator.enabled = true;
        tapImage.SetActive(false);
        meterAnimator.SetTrigger("reset");
        turnOffGlowAnimation();
    }

    public void showGlowAnimation()
    {
        glow.SetActive(true);
        tapImage.SetActive(false);
    }

    public void turnOffGlowAnimation()
    {
        glow.SetActive(false);
    }

    IEnumerator showMeterIncrease()
    {
        while (prevValue < afterValue)
        {
            // Each frame moves prevValue by a deltaTime fraction of the remaining gap, so the bar
            // eases in with shrinking steps.
            prevValue = Mathf.Lerp(prevValue, afterValue, Time.deltaTime);
            meterBar.fillAmount = 0.62f * prevValue / 100f;
            yield return null;
        }
        yield return new WaitForSeconds(0.8f);
    }

}
