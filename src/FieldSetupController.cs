using UnityEngine;

/// <summary>
/// The field setups fielders take: chosen by powerplay, bowler and the batsman's shots, or the
/// aggressive, defensive and normal setups a player can pick.
/// </summary>
public class FieldSetupController : MonoBehaviour, IFieldSetup
{
    public FieldSetupOutput GetFieldSetup(FieldSetupInput fieldingConfig) { throw new System.NotImplementedException(); }
    public Vector2[] GetAggresiveSetup(int index) { throw new System.NotImplementedException(); }
    public Vector2[] GetDefensiveSetup(int index) { throw new System.NotImplementedException(); }
    public Vector2[] GetNormalSetup(int index) { throw new System.NotImplementedException(); }
    public Vector2[] FindingGapRegions(Vector2[] coordinate) { throw new System.NotImplementedException(); }
}
