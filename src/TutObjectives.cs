/*
 * Reports tutorial progress to analytics, sets each checklist tick's animation by its position,
 * and shows or hides the panel.
 */
using System.Collections.Generic;

using UnityEngine;

public class TutObjectives : MonoBehaviour {
    public GameObject panel;

    public List<Animator> ticks = new List<Animator>();
    int animShow = Animator.StringToHash("show");
    int animHide = Animator.StringToHash("hide");
    int animInstant = Animator.StringToHash("instant");

    public void SetComplete(int count) {
        FirebaseAnalytics.TutorialEventComplete(count);

        int i = 0;

        // For count 3, ticks 0 and 1 play instant, tick 2 plays show, and the rest hide. A count
        // above ticks.Count throws.
        for (; i < count - 1; i++) {
            ticks[i].SetTrigger(animInstant);
        }

        ticks[i].SetTrigger(animShow);
        i++;

        for (; i < ticks.Count; i++) {
            ticks[i].SetTrigger(animHide);
        }
    }

    public void ShowUI() {
        panel.SetActive(true);
    }
    public void HideUI() {
        panel.SetActive(false);
    }
}
