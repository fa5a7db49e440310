using System.Collections.Generic;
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
        setupsByDepth = new List<FieldSetupType>();
        List<int> depths = new List<int>();
        foreach (FieldSetupType type in collections.fieldSetupTypes)
        {
            // After every setup as deep or shallower, so that equally deep ones keep their order.
            int depth = DeepFielders(Positions(type));
            int index = depths.Count;
            while (index > 0 && depths[index - 1] > depth)
            {
                index--;
            }
            depths.Insert(index, depth);
            setupsByDepth.Insert(index, type);
        }
    }

    /// <summary>
    /// Among the powerplay layouts in the powerplay (the aggressive ones when asked), the one with
    /// the most fielders where the batsman hit his last shot.
    /// </summary>
    public FieldSetupOutput GetFieldSetup(FieldSetupInput fieldingConfig)
    {
        List<FieldSetupType> candidates = new List<FieldSetupType>();
        if (fieldingConfig.isAggressive)
        {
            for (int i = 0; i < SETUPS_PER_PLAN && i < setupsByDepth.Count; i++)
            {
                candidates.Add(setupsByDepth[i]);
            }
        }
        else
        {
            foreach (FieldSetupType type in collections.fieldSetupTypes)
            {
                if (IsPowerPlaySetup(type) == fieldingConfig.isPowerPlay)
                {
                    candidates.Add(type);
                }
            }
        }

        Vector2[] best = null;
        int bestCount = -1;
        foreach (FieldSetupType type in candidates)
        {
            Vector2[] positions = Positions(type);
            int count = 0;
            foreach (Vector2 position in positions)
            {
                if (AngleDifference(AngleOf(position), fieldingConfig.shotAngles) <= SHOT_SECTOR)
                {
                    count++;
                }
            }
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
        List<float> angles = new List<float>();
        foreach (Vector2 position in coordinate)
        {
            angles.Add(AngleOf(position));
        }
        angles.Sort();
        List<KeyValuePair<float, float>> gaps = new List<KeyValuePair<float, float>>();
        for (int i = 0; i < angles.Count; i++)
        {
            float from = angles[i];
            float to = i + 1 < angles.Count ? angles[i + 1] : angles[0] + 360f;
            float width = to - from;
            // After every gap as wide or wider, so that equally wide ones keep their order.
            int index = gaps.Count;
            while (index > 0 && gaps[index - 1].Key.CompareTo(width) < 0)
            {
                index--;
            }
            gaps.Insert(index, new KeyValuePair<float, float>(width, (from + to) / 2f));
        }
        Vector2[] regions = new Vector2[gaps.Count];
        for (int i = 0; i < gaps.Count; i++)
        {
            regions[i] = PositionAt(gaps[i].Value % 360f, GAP_DISTANCE);
        }
        return regions;
    }

    private Vector2[] Positions(FieldSetupType type)
    {
        Vector3[] fieldingPositions = collections.fieldSetups[type].FieldingPositions;
        Vector2[] positions = new Vector2[fieldingPositions.Length];
        for (int i = 0; i < fieldingPositions.Length; i++)
        {
            positions[i] = new Vector2(fieldingPositions[i].x, fieldingPositions[i].z);
        }
        return positions;
    }

    private bool IsPowerPlaySetup(FieldSetupType type)
    {
        return type == FieldSetupType.POWERPLAY_ONE || type == FieldSetupType.POWERPLAY_TWO || type == FieldSetupType.POWERPLAY_THREE;
    }

    private int DeepFielders(Vector2[] positions)
    {
        int count = 0;
        foreach (Vector2 position in positions)
        {
            if (position.magnitude > DEEP_DISTANCE)
            {
                count++;
            }
        }
        return count;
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
