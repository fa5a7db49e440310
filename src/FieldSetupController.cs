using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The field setups fielders take, from the layouts of FieldSetupCollections: chosen by powerplay
/// and the batsman's last shot, or the aggressive, normal and defensive setups a bowler can pick.
/// Positions are field coordinates (x, z) around the batsman at the origin; angles are measured
/// from +z as the fielders measure them, 90 straight down the ground and 270 behind the wicket.
/// </summary>
public class FieldSetupController : MonoBehaviour, IFieldSetup
{
    /// <summary>
    /// A fielder farther than this from the batsman stands in the deep.
    /// </summary>
    public float DEEP_DISTANCE = 25f;
    /// <summary>
    /// Half the sector around the last shot in which fielders are counted.
    /// </summary>
    public float SHOT_SECTOR = 45f;
    /// <summary>
    /// How far out a gap region is placed.
    /// </summary>
    public float GAP_DISTANCE = 30f;

    private const int SETUPS_PER_PLAN = 4;

    private FieldSetupCollections collections;
    /// <summary>
    /// The layouts from the closest field to the most spread one: the aggressive setups are the
    /// first four, the defensive ones the last four, the normal ones the four in the middle.
    /// </summary>
    private List<FieldSetupType> setupsByDepth;

    void Awake()
    {
        collections = new FieldSetupCollections();
        setupsByDepth = collections.fieldSetupTypes.OrderBy(type => DeepFielders(Positions(type))).ToList();
    }

    /// <summary>
    /// Among the powerplay layouts in the powerplay (the aggressive ones when asked), the one with
    /// the most fielders where the batsman hit his last shot.
    /// </summary>
    public FieldSetupOutput GetFieldSetup(FieldSetupInput fieldingConfig)
    {
        IEnumerable<FieldSetupType> candidates;
        if (fieldingConfig.isAggressive)
        {
            candidates = setupsByDepth.Take(SETUPS_PER_PLAN);
        }
        else
        {
            candidates = collections.fieldSetupTypes.Where(type => IsPowerPlaySetup(type) == fieldingConfig.isPowerPlay);
        }

        Vector2[] best = null;
        int bestCount = -1;
        foreach (FieldSetupType type in candidates)
        {
            Vector2[] positions = Positions(type);
            int count = positions.Count(position => AngleDifference(AngleOf(position), fieldingConfig.shotAngles) <= SHOT_SECTOR);
            if (count > bestCount)
            {
                best = positions;
                bestCount = count;
            }
        }

        FieldSetupOutput output = new FieldSetupOutput();
        output.fielderPositions = best;
        output.gapRegions = FindingGapRegions(best);
        return output;
    }

    public Vector2[] GetAggresiveSetup(int index)
    {
        return Positions(setupsByDepth[Mathf.Clamp(index, 0, SETUPS_PER_PLAN - 1)]);
    }

    public Vector2[] GetNormalSetup(int index)
    {
        int first = (setupsByDepth.Count - SETUPS_PER_PLAN) / 2;
        return Positions(setupsByDepth[first + Mathf.Clamp(index, 0, SETUPS_PER_PLAN - 1)]);
    }

    public Vector2[] GetDefensiveSetup(int index)
    {
        int first = setupsByDepth.Count - SETUPS_PER_PLAN;
        return Positions(setupsByDepth[first + Mathf.Clamp(index, 0, SETUPS_PER_PLAN - 1)]);
    }

    /// <summary>
    /// The gaps between neighbouring fielders around the batsman, widest first, each as the point
    /// out in the field in the middle of the gap.
    /// </summary>
    public Vector2[] FindingGapRegions(Vector2[] coordinate)
    {
        List<float> angles = coordinate.Select(AngleOf).OrderBy(angle => angle).ToList();
        List<KeyValuePair<float, float>> gaps = new List<KeyValuePair<float, float>>();
        for (int i = 0; i < angles.Count; i++)
        {
            float from = angles[i];
            float to = i + 1 < angles.Count ? angles[i + 1] : angles[0] + 360f;
            gaps.Add(new KeyValuePair<float, float>(to - from, (from + to) / 2f));
        }
        return gaps.OrderByDescending(gap => gap.Key)
            .Select(gap => PositionAt(gap.Value % 360f, GAP_DISTANCE))
            .ToArray();
    }

    private Vector2[] Positions(FieldSetupType type)
    {
        return collections.fieldSetups[type].FieldingPositions.Select(position => new Vector2(position.x, position.z)).ToArray();
    }

    private bool IsPowerPlaySetup(FieldSetupType type)
    {
        return type == FieldSetupType.POWERPLAY_ONE || type == FieldSetupType.POWERPLAY_TWO || type == FieldSetupType.POWERPLAY_THREE;
    }

    private int DeepFielders(Vector2[] positions)
    {
        return positions.Count(position => position.magnitude > DEEP_DISTANCE);
    }

    /// <summary>
    /// The angle of a field position from +z, 0 to 360, as Fielder measures it.
    /// </summary>
    public static float AngleOf(Vector2 position)
    {
        float angle = Vector3.Angle(new Vector3(0, 0, 1), new Vector3(position.x, 0, position.y));
        return position.x > 0 ? 360f - angle : angle;
    }

    private static Vector2 PositionAt(float angle, float distance)
    {
        float radian = angle * Mathf.Deg2Rad;
        return new Vector2(-Mathf.Sin(radian), Mathf.Cos(radian)) * distance;
    }

    private static float AngleDifference(float a, float b)
    {
        float difference = Mathf.Abs(a - b) % 360f;
        return difference > 180f ? 360f - difference : difference;
    }
}
