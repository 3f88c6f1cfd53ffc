using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chart of song 4, reached as Song4.Data without an instance.
/// </summary>
public class Song4 : MonoBehaviour {
    /// <summary>
    /// One list per chord; each int[] is [0] pitch, [1] velocity, [2] channel, [3] start tick,
    /// [4] end tick.
    /// </summary>
    public static List<List<int[]>> Data = new List<List<int[]>>() {
            new List<int[]>() { new int[] { 67, 106, 24, 18432, 133120 } },
            new List<int[]>() { new int[] { 57, 64, 24, 364544, 479232 }, new int[] { 78, 61, 24, 364544, 479232 } },
            new List<int[]>() { new int[] { 66, 74, 24, 710656, 825344 }, new int[] { 83, 93, 24, 710656, 825344 } },
            new List<int[]>() { new int[] { 59, 76, 24, 1056768, 1171456 }, new int[] { 65, 73, 24, 1056768, 1171456 }, new int[] { 71, 61, 24, 1056768, 1171456 } },
            new List<int[]>() { new int[] { 60, 79, 24, 1402880, 1517568 }, new int[] { 64, 78, 24, 1402880, 1517568 }, new int[] { 65, 100, 24, 1402880, 1517568 } },
            new List<int[]>() { new int[] { 53, 84, 24, 1748992, 1978368 }, new int[] { 69, 92, 24, 1748992, 1978368 }, new int[] { 71, 75, 24, 1748992, 1978368 } },
            new List<int[]>() { new int[] { 63, 77, 24, 2095104, 2267136 } },
            new List<int[]>() { new int[] { 83, 60, 24, 2441216, 2613248 } },
            new List<int[]>() { new int[] { 67, 72, 24, 2787328, 3016704 }, new int[] { 84, 86, 24, 2787328, 3016704 } },
            new List<int[]>() { new int[] { 66, 70, 24, 3133440, 3305472 }, new int[] { 75, 74, 24, 3133440, 3305472 } },
            new List<int[]>() { new int[] { 50, 62, 24, 3479552, 3594240 }, new int[] { 64, 89, 24, 3479552, 3594240 } },
            new List<int[]>() { new int[] { 65, 90, 24, 3825664, 3852288 }, new int[] { 81, 104, 24, 3825664, 3852288 }, new int[] { 82, 81, 24, 3825664, 3852288 } }
        };
}
