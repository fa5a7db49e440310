using CoreData;
using UnityEngine;

/// <summary>
/// The public relations' upgrade panel: what the next level brings.
/// </summary>
public class PublicRelationUpgrade : MonoBehaviour
{
    public void ShowInfo(PublicRelations publicRelations) { throw new System.NotImplementedException(); }
}
