using UnityEngine;

/// <summary>
/// A short message shown over the screen for a moment, as a phone's toast.
/// </summary>
public class ToastMessageScript : MonoBehaviour
{
    public static ToastMessageScript toast;

    public void showToastOnUiThread(string message) { throw new System.NotImplementedException(); }
}
