using UnityEngine;

public class MiniGameApplicationPause : MonoBehaviour {

    public MatchSimTemp matchSimTemp;
    public GuidedController guidedController;
    public MinigameUIController miniGameUIController;
	
    /// <summary>
    /// Opens the pause or back flow only when the app is paused, not when it resumes;
    /// the sim UI takes priority over the minigame menu.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
            return;
		if (matchSimTemp != null) 
		{
            if (matchSimTemp.simUIActivated) {
                matchSimTemp.BackPressed ();
            }
            else {
                // Checked so that an already paused game is not toggled back to running.
                if (!miniGameUIController.isGamePaused)
                    miniGameUIController.BackPressed();
            }
		} 
		else 
		{
            if (guidedController.simUIActivated) {
                guidedController.BackPressed ();
            }
            else
            {
                if (!miniGameUIController.isGamePaused)
                    miniGameUIController.BackPressed();
            }
		}
    }
}
