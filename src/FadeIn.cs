using UnityEngine;

/// <summary>
/// Fades its object in.
/// </summary>
public class FadeIn : MonoBehaviour
{
    public void SetInfo() { throw new System.NotImplementedException(); }
}
