using UnityEngine;

/// <summary>
/// Real-money purchases of the pechanium packs through the store.
/// </summary>
public class IAPController : MonoBehaviour
{
    public static IAPController instance;
    public IAPItemCollection iapItemCollection;
}
