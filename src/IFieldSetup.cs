/*
 * Builds fielder layouts: GetFieldSetup returns positions plus gap regions, while the indexed
 * aggressive, defensive and normal presets return bare positions.
 */
using UnityEngine;

public interface IFieldSetup
{
    FieldSetupOutput GetFieldSetup(FieldSetupInput fieldingConfig);
    Vector2[] GetAggresiveSetup(int index);
    Vector2[] GetDefensiveSetup(int index);
    Vector2[] GetNormalSetup(int index);
    Vector2[] FindingGapRegions(Vector2[] coordinate);
}
