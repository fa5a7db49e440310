using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A request's row in the inbox: who sent it and when, what it says, and accept and cancel.
/// </summary>
public class MyRequest : MonoBehaviour
{
    public Button accept;
    public Button cancel;
    public Text notification;
    public Text senderName;
    public Text createdTime;
    public Image senderPic;
}
