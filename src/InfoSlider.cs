/*
 * Rotates UI panels, the children of this object after the first, by cross-fading their
 * CanvasGroup alpha. Update runs a three-state cycle: wait displayDuration seconds, fade the
 * current panel out, then fade the next one in, after which waiting resumes. The last panel is
 * left out of the rotation until FirstInningsDone is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfoSlider : MonoBehaviour {
	
	List<CanvasGroup> canvasGroups = new List<CanvasGroup>();

    public float displayDuration = 3.0f;
    public float fadeSpeed = 2.0f;

    private int currentPanelIndex;
    private int nextPanelIndex;
    private float accum = 0;

    private bool waiting = true;
    private bool fadingOut = true;

    private bool targetActivated = false;
	
	void Awake () {
        // Starts at child 1, so child 0 never takes part in the fades.
        for (int i = 1; i < this.transform.childCount ; i++)
        {
            canvasGroups.Add(this.transform.GetChild(i).GetComponent<CanvasGroup>());
        }
    }
	
	void Start () {
        currentPanelIndex = 0;
    }
	
	void Update () {
		if(waiting)
        {
            accum += Time.deltaTime;
            if (accum >= displayDuration)
            {
                accum = 0;
                waiting = false;
                SelectNextPanelToAppear();
                fadingOut = true;
            }
        }
        else if (fadingOut)
        {
            fadeOutCurrentPanel();
        }
        else
        {
            fadeInNextPanel();
        }
	}

    void fadeInNextPanel()
    {
        CanvasGroup canvasGroup = canvasGroups[nextPanelIndex];

        float currentInAlpha = canvasGroup.alpha;
        // Alpha moves by fadeSpeed per second, so at 2.0 a full fade takes 0.5 s.
        currentInAlpha += Time.deltaTime * fadeSpeed;
        if(currentInAlpha >= 1.0f)
        {
            currentInAlpha = 1.0f;
            waiting = true;
            currentPanelIndex = nextPanelIndex;
        }
        canvasGroup.alpha = currentInAlpha;
    }

    void fadeOutCurrentPanel()
    {
        CanvasGroup canvasGroup = canvasGroups[currentPanelIndex];

        float currentOutAlpha = canvasGroup.alpha;
        currentOutAlpha -= Time.deltaTime * fadeSpeed;
        if (currentOutAlpha <= 0.0f)
        {
            currentOutAlpha = 0.0f;
            fadingOut = false;
        }
        canvasGroup.alpha = currentOutAlpha;
    }

    /// <summary>
    /// Before FirstInningsDone the last panel is skipped: with four panels the order is 1, 2, 0, 1
    /// and so on, and afterwards panel 3 joins.
    /// </summary>
    void SelectNextPanelToAppear()
    {
        nextPanelIndex = nextPanelIndex + 1;
        int length = targetActivated ? canvasGroups.Count : canvasGroups.Count - 1;

        if (nextPanelIndex >= length)
            nextPanelIndex = 0;
    }

    public void FirstInningsDone()
    {
        if(!targetActivated)
            targetActivated = true;
    }
}
