/*
 * Holds the three detail sub-panels and keeps at most one of them visible, because each Enable
 * method hides all three before showing its own. The back button hides the whole container and
 * leaves the sub-panel choice to the next Enable call.
 */
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class SeasonEndDetailPanel : MonoBehaviour
{
    public SeasonEndPlayerDescription user;
    public SeasonEndPlayerDescription bestPlayer;
    public SeasonEndMiscellaneousPanel miscellaneous;
    public Button backButton;
    // Start is called before the first frame update
    void Start()
    {
        backButton.onClick.AddListener(() =>
        {
            // Only the container is hidden here. The active sub-panel stays active beneath it
            // until another Enable call.
            this.gameObject.SetActive(false);
        });
    }

    public void DisableAllPanels()
    {
        user.gameObject.SetActive(false);
        bestPlayer.gameObject.SetActive(false);
        miscellaneous.gameObject.SetActive(false);
    }

    public void EnableUserPanel()
    {
        DisableAllPanels();
        user.gameObject.SetActive(true);
    }

    public void EnableBestPlayer()
    {
        DisableAllPanels();
        bestPlayer.gameObject.SetActive(true);
    }

    public void EnableMiscellaneous()
    {
        DisableAllPanels();
        miscellaneous.gameObject.SetActive(true);
    }

}
