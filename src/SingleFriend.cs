using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A friend's row in the friend picker: the friend's id, name and picture, and whether he is
/// picked.
/// </summary>
public class SingleFriend : MonoBehaviour
{
    public string id;
    public new Text name;
    public Image profilePic;
    public Toggle selected;
}
