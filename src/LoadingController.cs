using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The LOADING scene, between the toss and the match: it loads the match screen, the guided one
/// while the tutorial's guided match is pending.
/// </summary>
public class LoadingController : MonoBehaviour
{
    GameController gameController;

    void Awake()
    {
        gameController = GameController.Controller();
    }

    void Start()
    {
        StartCoroutine(LoadMatch());
    }

    IEnumerator LoadMatch()
    {
        string sceneToLoad = gameController.DataManager.TutorialController.WillShowGuidedMatch() ? Scenes.MATCH_SIM_GUIDED : Scenes.MATCH_SIM;
        AsyncOperation loading = SceneManager.LoadSceneAsync(sceneToLoad);
        // Keeps this object alive until the match scene has finished loading.
        while (!loading.isDone)
        {
            yield return new WaitForEndOfFrame();
        }
    }
}
