/*
 * Turns a remaining wait in seconds into a cost to skip it, using a table of thresholds from 0
 * seconds up to 72 hours, each with its own cost. Both tables are static and start out null, so
 * Init must run before GetEliminationCost is called. Between two thresholds the cost grows
 * linearly and is truncated to an integer. At or beyond the last threshold it stays at 1000.
 */
using System.Collections.Generic;

public class WaitingTime {
    /// <summary>
    /// Maps threshold seconds to skip cost. Every entry in upgradeTime must be a key here, because
    /// GetEliminationCost looks costs up by those values.
    /// </summary>
    private static Dictionary<int, int> elimationCost;
    /// <summary>
    /// Thresholds in ascending order; the search in GetEliminationCost depends on this order.
    /// </summary>
    private static List<int> upgradeTime;

    public WaitingTime() {
    }

    public static void Init() {
        // Each call builds new instances of both tables, so running Init again leaves the same
        // content.
        elimationCost = new Dictionary<int, int>();
        elimationCost.Add(0, 0);
        elimationCost.Add(60, 1);
        elimationCost.Add(30 * 60, 15);
        elimationCost.Add(60 * 60, 30);
        elimationCost.Add(3 * 60 * 60, 90);
        elimationCost.Add(6 * 60 * 60, 180);
        elimationCost.Add(10 * 60 * 60, 300);
        elimationCost.Add(20 * 60 * 60, 500);
        elimationCost.Add(30 * 60 * 60, 750);
        elimationCost.Add(45 * 60 * 60, 900);
        elimationCost.Add(72 * 60 * 60, 1000);

        upgradeTime = new List<int>();
        upgradeTime.Add(0);
        upgradeTime.Add(60);
        upgradeTime.Add(30*60);
        upgradeTime.Add(60*60);
        upgradeTime.Add(3*60*60);
        upgradeTime.Add(6*60*60);
        upgradeTime.Add(10*60*60);
        upgradeTime.Add(20*60*60);
        upgradeTime.Add(30*60*60);
        upgradeTime.Add(45*60*60);
        upgradeTime.Add(72*60*60);
    }

    /// <summary>
    /// A wait that is over costs nothing; other waits of 60 seconds or less cost 1.
    /// </summary>
    public static int GetEliminationCost(int waitingTime) {
        if (waitingTime <= 0) {
            return 0;
        }
        if (waitingTime <= 60) {
            return 1;
        }

        // These start values are always overwritten before they are read.
        int lowerTime = 60;
        int upperTime = 2 * 60;
        int j = 0;
        // Finds the first threshold greater than waitingTime, or leaves j at Count if there is
        // none. Since waitingTime is over 60 here, j is at least 2, so j - 1 is a valid index.
        for (; j < upgradeTime.Count; j++) {
            if (upgradeTime[j] > waitingTime) {
                break;
            }
        }

        if (j < upgradeTime.Count) {
            lowerTime = upgradeTime[j - 1];
            upperTime = upgradeTime[j];
            int lowerCost = elimationCost[lowerTime];
            // For 2700 seconds the bounds are 1800 (cost 15) and 3600 (cost 30). That gives 15 /
            // 1800 * 900, about 7.5, which truncates to 7, for a total of 22.
            int increased = (int) ((elimationCost[upperTime] - elimationCost[lowerTime]) * 1.0f / (upperTime - lowerTime) * (waitingTime - lowerTime));
            return lowerCost + increased;
        }

        // Reached when waitingTime is 72 hours or more; for example, 100 hours still costs 1000.
        return elimationCost[upgradeTime[j - 1]];
    }
}
