using UnityEngine;

/// <summary>
/// Fades its object out.
/// </summary>
public class FadeOut : MonoBehaviour
{
    public void SetInfo() { throw new System.NotImplementedException(); }
}
