using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chart of song 6, reached as Song6.Data without an instance.
/// </summary>
public class Song6 : MonoBehaviour {
    /// <summary>
    /// One list per chord; each int[] is [0] pitch, [1] velocity, [2] channel, [3] start tick,
    /// [4] end tick.
    /// </summary>
    public static List<List<int[]>> Data = new List<List<int[]>>() {
            new List<int[]>() { new int[] { 53, 60, 24, 18432, 124928 }, new int[] { 64, 69, 24, 18432, 124928 }, new int[] { 79, 102, 24, 18432, 124928 } },
            new List<int[]>() { new int[] { 68, 77, 24, 342016, 448512 }, new int[] { 71, 91, 24, 342016, 448512 }, new int[] { 78, 72, 24, 342016, 448512 } },
            new List<int[]>() { new int[] { 54, 96, 24, 665600, 772096 }, new int[] { 74, 95, 24, 665600, 772096 }, new int[] { 82, 104, 24, 665600, 772096 } },
            new List<int[]>() { new int[] { 53, 65, 24, 989184, 1148928 }, new int[] { 64, 83, 24, 989184, 1148928 }, new int[] { 75, 86, 24, 989184, 1148928 } },
            new List<int[]>() { new int[] { 54, 104, 24, 1312768, 1419264 }, new int[] { 76, 100, 24, 1312768, 1419264 } },
            new List<int[]>() { new int[] { 50, 72, 24, 1636352, 1849344 }, new int[] { 54, 101, 24, 1636352, 1849344 } },
            new List<int[]>() { new int[] { 60, 96, 24, 1959936, 2172928 }, new int[] { 79, 101, 24, 1959936, 2172928 } },
            new List<int[]>() { new int[] { 49, 98, 24, 2283520, 2390016 }, new int[] { 71, 87, 24, 2283520, 2390016 }, new int[] { 80, 79, 24, 2283520, 2390016 } },
            new List<int[]>() { new int[] { 53, 103, 24, 2607104, 2820096 }, new int[] { 55, 93, 24, 2607104, 2820096 } },
            new List<int[]>() { new int[] { 55, 102, 24, 2930688, 3143680 } },
            new List<int[]>() { new int[] { 60, 90, 24, 3254272, 3414016 }, new int[] { 67, 74, 24, 3254272, 3414016 } },
            new List<int[]>() { new int[] { 61, 93, 24, 3577856, 3599360 } }
        };
}
