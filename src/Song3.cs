using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chart of song 3, reached as Song3.Data without an instance.
/// </summary>
public class Song3 : MonoBehaviour {
    /// <summary>
    /// One list per chord; each int[] is [0] pitch, [1] velocity, [2] channel, [3] start tick,
    /// [4] end tick.
    /// </summary>
    public static List<List<int[]>> Data = new List<List<int[]>>() {
            new List<int[]>() { new int[] { 82, 83, 24, 18432, 137216 } },
            new List<int[]>() { new int[] { 48, 76, 24, 378880, 557056 }, new int[] { 52, 95, 24, 378880, 557056 }, new int[] { 78, 74, 24, 378880, 557056 } },
            new List<int[]>() { new int[] { 78, 95, 24, 739328, 976896 } },
            new List<int[]>() { new int[] { 57, 100, 24, 1099776, 1218560 }, new int[] { 73, 69, 24, 1099776, 1218560 } },
            new List<int[]>() { new int[] { 48, 108, 24, 1460224, 1579008 }, new int[] { 52, 97, 24, 1460224, 1579008 }, new int[] { 72, 62, 24, 1460224, 1579008 } },
            new List<int[]>() { new int[] { 49, 98, 24, 1820672, 1998848 }, new int[] { 65, 106, 24, 1820672, 1998848 } },
            new List<int[]>() { new int[] { 73, 96, 24, 2181120, 2418688 }, new int[] { 75, 88, 24, 2181120, 2418688 } },
            new List<int[]>() { new int[] { 71, 62, 24, 2541568, 2660352 } },
            new List<int[]>() { new int[] { 79, 76, 24, 2902016, 3020800 } },
            new List<int[]>() { new int[] { 67, 84, 24, 3262464, 3500032 }, new int[] { 74, 96, 24, 3262464, 3500032 }, new int[] { 75, 82, 24, 3262464, 3500032 } },
            new List<int[]>() { new int[] { 62, 61, 24, 3622912, 3860480 }, new int[] { 69, 77, 24, 3622912, 3860480 }, new int[] { 74, 98, 24, 3622912, 3860480 } },
            new List<int[]>() { new int[] { 58, 96, 24, 3983360, 4008960 }, new int[] { 68, 66, 24, 3983360, 4008960 }, new int[] { 82, 105, 24, 3983360, 4008960 } }
        };
}
