using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chart of song 2, reached as Song2.Data without an instance.
/// </summary>
public class Song2 : MonoBehaviour {
    /// <summary>
    /// One list per chord; each int[] is [0] pitch, [1] velocity, [2] channel, [3] start tick,
    /// [4] end tick.
    /// </summary>
    public static List<List<int[]>> Data = new List<List<int[]>>() {
            new List<int[]>() { new int[] { 53, 83, 24, 18432, 161792 } },
            new List<int[]>() { new int[] { 67, 98, 24, 450560, 665600 } },
            new List<int[]>() { new int[] { 50, 103, 24, 882688, 1169408 } },
            new List<int[]>() { new int[] { 75, 85, 24, 1314816, 1601536 } },
            new List<int[]>() { new int[] { 71, 92, 24, 1746944, 1961984 }, new int[] { 80, 77, 24, 1746944, 1961984 }, new int[] { 82, 62, 24, 1746944, 1961984 } },
            new List<int[]>() { new int[] { 71, 80, 24, 2179072, 2394112 } },
            new List<int[]>() { new int[] { 75, 95, 24, 2611200, 2754560 }, new int[] { 81, 71, 24, 2611200, 2754560 } },
            new List<int[]>() { new int[] { 62, 71, 24, 3043328, 3186688 } },
            new List<int[]>() { new int[] { 56, 92, 24, 3475456, 3762176 }, new int[] { 59, 83, 24, 3475456, 3762176 } },
            new List<int[]>() { new int[] { 59, 107, 24, 3907584, 4122624 }, new int[] { 76, 93, 24, 3907584, 4122624 }, new int[] { 83, 108, 24, 3907584, 4122624 } },
            new List<int[]>() { new int[] { 70, 70, 24, 4339712, 4554752 }, new int[] { 71, 108, 24, 4339712, 4554752 } },
            new List<int[]>() { new int[] { 77, 91, 24, 4771840, 4797440 }, new int[] { 81, 77, 24, 4771840, 4797440 } }
        };
}
