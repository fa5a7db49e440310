/*
 * Exposes its own GameObject through a static instance so BackButtonController can reach the
 * active scene's controller components.
 */
using UnityEngine;


public class RunTimeBackButton : MonoBehaviour
{
    public static RunTimeBackButton instance;
    private void Awake()
    {
        instance = this;
    }

    public GameObject GetSceneController()
    {
        return gameObject;
    }
}
