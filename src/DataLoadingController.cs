/*
 * Loads saved data, runs a one-time update step gated by a PlayerPrefs flag, then loads the home
 * scene asynchronously and waits frame by frame until it is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DataLoadingController : MonoBehaviour
{
    GameController gameController;
    DataManager dataManager;

    void Awake()
    {
        gameController = GameController.Controller();
        dataManager = gameController.DataManager;
    }

    void Start()
    {
        dataManager.LoadData();
        // GetString returns an empty string for a missing key, so this block runs until
        // "update_vanish" is set below. The save and reload leave memory matching what was
        // written.
        if(PlayerPrefs.GetString("update_vanish") == string.Empty)
        {
            Factory.InitTeamsAndPlayersAtGameUpdate(dataManager);
            dataManager.ResetCaptainWk();
            dataManager.SaveData();
            dataManager.LoadData();
            PlayerPrefs.SetString("update_vanish","done");
            PlayerPrefs.DeleteKey("update1");
            PlayerPrefs.DeleteKey("update2");
        }
        StartCoroutine(LoadGame());
    }

    IEnumerator LoadGame()
    {
        AsyncOperation loading = gameController.GoToAsyncHomeScene();
        while(!loading.isDone)
        {
            yield return new WaitForEndOfFrame();
        }
    }
}
