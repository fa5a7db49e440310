using CoreData;
using UnityEngine;

/// <summary>
/// The merchandise's upgrade panel: what the next level brings.
/// </summary>
public class MerchandiseUpgrade : MonoBehaviour
{
    public void SetInfos(Merchandise merchandise) { throw new System.NotImplementedException(); }
}
