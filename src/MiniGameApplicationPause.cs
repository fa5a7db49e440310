using UnityEngine;

public class MiniGameApplicationPause : MonoBehaviour {

    public MatchSimTemp matchSimTemp;
    public GuidedController guidedController;
    public MinigameUIController miniGameUIController;
	
    /// <summary>
    /// Opens the pause or back flow on both pause and resume, because pauseStatus is not checked;
    /// the sim UI takes priority over the minigame menu.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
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
