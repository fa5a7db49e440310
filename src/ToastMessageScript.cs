using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short message shown over the screen for a moment, as a phone's toast. The first one made
/// stays for the whole game.
/// </summary>
public class ToastMessageScript : MonoBehaviour
{
    public static ToastMessageScript toast;

    public Text toastText;

    /// <summary>
    /// How long a message stays, as a phone's short toast.
    /// </summary>
    private const float TOAST_TIME = 2f;

    void Awake()
    {
        if (toast == null)
        {
            toast = this;
            DontDestroyOnLoad(gameObject);
        }
        toastText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the message; a new message replaces the one shown and starts its time again.
    /// </summary>
    public void showToastOnUiThread(string message)
    {
        toastText.text = message;
        toastText.gameObject.SetActive(true);
        CancelInvoke("HideToast");
        Invoke("HideToast", TOAST_TIME);
    }

    void HideToast()
    {
        toastText.gameObject.SetActive(false);
    }
}
