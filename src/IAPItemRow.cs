using UnityEngine;

/// <summary>
/// A pechanium pack's row in the shop: amount, price and the buy button.
/// </summary>
public class IAPItemRow : MonoBehaviour
{
    public void GenerateRow(IAPItem item, Currency currency) { throw new System.NotImplementedException(); }
}
