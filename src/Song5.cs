/*
 * Builds a fixed table of integer records once per run and exposes it through the static field
 * Data. The static constructor fills a local list of groups. Each group is a List<int[]> of
 * five-value arrays. The finished list is handed to Data only after every group has been added, so
 * readers never see a partly built table. Nothing in this class reads the table back: consumers
 * index Data by group position and then walk the arrays inside each group. Because the table is
 * static, it exists apart from any Song5 component placed in a scene.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Song5 inherits from MonoBehaviour, so it can be attached to a GameObject, but it declares no
/// instance fields and no Unity callbacks. All of its content lives in static members. Those
/// members are shared by every instance and are usable even when no instance has been created.
/// </summary>
public class Song5 : MonoBehaviour {
	
	/// <summary>
	/// The outer list holds 249 groups, indices 0 through 248, in the order the constructor adds
	/// them. Each inner list holds between one and eight arrays, and every array has five ints. The
	/// field is public, static and not readonly, so any code can replace the reference or change
	/// the lists and arrays in place. Such a change is then seen by every later reader for the rest
	/// of the run.
	/// </summary>
	public static List<List<int[]>> Data;
	
	/// <summary>
	/// C# runs this static constructor once, before the first access to any static member of Song5
	/// or the creation of any instance, so the first read of Data triggers the whole build below.
	/// An explicit static constructor means the cost of allocating all these arrays lands exactly
	/// on that first access. If anything here threw, the type would be left unusable and later
	/// accesses would raise TypeInitializationException.
	/// </summary>
	static Song5 () {
		// The table is assembled in this local and published to Data only on the last line. Data
		// therefore stays unassigned until every group exists, rather than pointing at a list that
		// is still growing.
		List<List<int[]>> Song = new List<List<int[]>>();
			
		// Each array is read by position. Index 0 ranges from 52 to 90 across the table. Index 1
		// ranges from 55 to 127. Index 2 is 24 in every entry. Indices 3 and 4 form a pair in
		// which the fifth value is larger than the fourth. This first group has one array whose
		// pair runs from 0 to 17408, a difference of 17408.
		Song.Add(new List<int[]>() { new int[]{ 88, 100, 24, 0, 17408 } });
		// This group starts at 17408, exactly where the first group's only array ended, so the two
		// sit back to back with no gap. Its span is 26624 − 17408 = 9216, a width that recurs
		// throughout the table.
		Song.Add(new List<int[]>() { new int[]{ 87, 100, 24, 17408, 26624 } });
		// Four arrays share the start 26624. Only the array whose second value is 100 ends early,
		// at 53248. The other three run to 71680, which is exactly where the next group begins.
		// Arrays in a group do not all share an end, so code that needs a group's full extent must
		// take the largest fifth value rather than reading the first array.
		Song.Add(new List<int[]>() { new int[]{ 87, 100, 24, 26624, 53248 }, new int[]{ 64, 67, 24, 26624, 71680 }, new int[]{ 80, 67, 24, 26624, 71680 }, new int[]{ 71, 67, 24, 26624, 71680 } });
		// All four arrays here run from 71680 to 80896, a width of 9216. The three without 100
		// share the second value 58; this pattern of one entry at 100 and the rest sharing a lower
		// value is repeated in many later groups.
		Song.Add(new List<int[]>() { new int[]{ 80, 100, 24, 71680, 80896 }, new int[]{ 71, 58, 24, 71680, 80896 }, new int[]{ 80, 58, 24, 71680, 80896 }, new int[]{ 64, 58, 24, 71680, 80896 } });
		Song.Add(new List<int[]>() { new int[]{ 88, 100, 24, 80896, 89088 }, new int[]{ 64, 61, 24, 80896, 89088 }, new int[]{ 80, 61, 24, 80896, 89088 }, new int[]{ 71, 61, 24, 80896, 89088 } });
		// The array with second value 100 is third in this group, not first. The order of arrays
		// inside a group is not sorted by any field, so code should not rely on position to find a
		// particular array.
		Song.Add(new List<int[]>() { new int[]{ 71, 63, 24, 89088, 98304 }, new int[]{ 64, 63, 24, 89088, 98304 }, new int[]{ 87, 100, 24, 89088, 98304 }, new int[]{ 80, 63, 24, 89088, 98304 } });
		// The start, 98304, equals the previous group's end. The 100 entry ends at 116736 while
		// the rest end at 125952. 125952 is where the next group starts, so the boundary between
		// groups follows the longest arrays, not the shortest.
		Song.Add(new List<int[]>() { new int[]{ 73, 67, 24, 98304, 125952 }, new int[]{ 82, 67, 24, 98304, 125952 }, new int[]{ 85, 100, 24, 98304, 116736 }, new int[]{ 66, 67, 24, 98304, 125952 } });
		// Here the 100 entry is shorter still: 125952 to 134144 is 8192, against 17408 for the
		// other three. The others end at 143360, the next group's start.
		Song.Add(new List<int[]>() { new int[]{ 73, 62, 24, 125952, 143360 }, new int[]{ 82, 62, 24, 125952, 143360 }, new int[]{ 66, 62, 24, 125952, 143360 }, new int[]{ 83, 100, 24, 125952, 134144 } });
		// The 100 entry covers 9216 (143360 to 152576) while the other three cover 26624 (143360
		// to 169984), nearly three times as long. The next group again starts at 169984, the
		// longest end.
		Song.Add(new List<int[]>() { new int[]{ 85, 100, 24, 143360, 152576 }, new int[]{ 82, 61, 24, 143360, 169984 }, new int[]{ 73, 61, 24, 143360, 169984 }, new int[]{ 66, 61, 24, 143360, 169984 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 100, 24, 169984, 179200 }, new int[]{ 73, 63, 24, 169984, 179200 }, new int[]{ 66, 63, 24, 169984, 179200 }, new int[]{ 82, 63, 24, 169984, 179200 } });
		// The 85 entry ends at 188416, a width of 9216. The other three end at 197632, a width of
		// 18432, and the next group starts there.
		Song.Add(new List<int[]>() { new int[]{ 78, 67, 24, 179200, 197632 }, new int[]{ 63, 67, 24, 179200, 197632 }, new int[]{ 85, 100, 24, 179200, 188416 }, new int[]{ 70, 67, 24, 179200, 197632 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 100, 24, 197632, 206848 }, new int[]{ 63, 58, 24, 197632, 206848 }, new int[]{ 70, 58, 24, 197632, 206848 }, new int[]{ 78, 58, 24, 197632, 206848 } });
		// Every array in this group ends at 215040, and nothing earlier runs past that point.
		Song.Add(new List<int[]>() { new int[]{ 70, 58, 24, 206848, 215040 }, new int[]{ 85, 100, 24, 206848, 215040 }, new int[]{ 63, 58, 24, 206848, 215040 }, new int[]{ 78, 58, 24, 206848, 215040 } });
		// This group starts at 224256, 9216 after the previous group ended, leaving a stretch
		// where no array in the table is active. Code that steps through the list must allow for
		// such empty stretches rather than assume each group starts where the last ended.
		Song.Add(new List<int[]>() { new int[]{ 70, 67, 24, 224256, 233472 }, new int[]{ 87, 100, 24, 224256, 233472 }, new int[]{ 63, 67, 24, 224256, 233472 }, new int[]{ 78, 67, 24, 224256, 233472 } });
		// Another 9216 gap: the previous group ends at 233472 and this one starts at 242688.
		Song.Add(new List<int[]>() { new int[]{ 63, 62, 24, 242688, 251904 }, new int[]{ 85, 100, 24, 242688, 251904 }, new int[]{ 70, 62, 24, 242688, 251904 }, new int[]{ 78, 62, 24, 242688, 251904 } });
		// This group is 8192 wide (251904 to 260096), while the next is 9216 wide (260096 to
		// 269312). Widths of equal-looking groups are not all the same.
		Song.Add(new List<int[]>() { new int[]{ 63, 63, 24, 251904, 260096 }, new int[]{ 56, 63, 24, 251904, 260096 }, new int[]{ 85, 100, 24, 251904, 260096 }, new int[]{ 71, 63, 24, 251904, 260096 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 100, 24, 260096, 269312 }, new int[]{ 63, 58, 24, 260096, 269312 }, new int[]{ 56, 58, 24, 260096, 269312 }, new int[]{ 71, 58, 24, 260096, 269312 } });
		Song.Add(new List<int[]>() { new int[]{ 82, 100, 24, 269312, 278528 }, new int[]{ 63, 63, 24, 269312, 278528 }, new int[]{ 71, 63, 24, 269312, 278528 }, new int[]{ 56, 63, 24, 269312, 278528 } });
		// The 83 entry ends at 310272, later than the other three at 305152. The next group starts
		// at 314368, so there is a gap of 4096 after even the longest array.
		Song.Add(new List<int[]>() { new int[]{ 56, 67, 24, 278528, 305152 }, new int[]{ 71, 67, 24, 278528, 305152 }, new int[]{ 83, 100, 24, 278528, 310272 }, new int[]{ 63, 67, 24, 278528, 305152 } });
		// These two arrays do not share a start. The first covers 314368 to 319488 (5120) and the
		// second 319488 to 323584 (4096), together 9216. A group like this holds consecutive items
		// rather than simultaneous ones, so the fourth value, not group membership, tells which
		// arrays begin together.
		Song.Add(new List<int[]>() { new int[]{ 80, 100, 24, 314368, 319488 }, new int[]{ 82, 100, 24, 319488, 323584 } });
		// The 83 entry runs to 381952, past the next group's start of 359424, so it overlaps that
		// group for 22528. An array in one group may still be running when later groups begin, and
		// code must not treat groups as closed intervals.
		Song.Add(new List<int[]>() { new int[]{ 83, 100, 24, 323584, 381952 }, new int[]{ 76, 66, 24, 323584, 359424 }, new int[]{ 61, 66, 24, 323584, 359424 }, new int[]{ 68, 66, 24, 323584, 359424 } });
		// Three arrays, none at 100 or 127. They start at 359424, exactly where the other three
		// arrays of the previous group ended, and repeat those arrays' index-0 values 76, 61 and
		// 68.
		Song.Add(new List<int[]>() { new int[]{ 76, 59, 24, 359424, 386048 }, new int[]{ 61, 59, 24, 359424, 386048 }, new int[]{ 68, 59, 24, 359424, 386048 } });
		// Like the pair at 314368, these run back to back: 386048 to 391168 (5120), then 391168 to
		// 395264 (4096). The first starts at 386048, where the previous three arrays ended.
		Song.Add(new List<int[]>() { new int[]{ 82, 100, 24, 386048, 391168 }, new int[]{ 83, 100, 24, 391168, 395264 } });
		// The 85 entry runs from 395264 to 458752, covering both this group and the next. The next
		// group's three arrays pick up the other index-0 values 70, 78 and 63 at 431104, where
		// these three end.
		Song.Add(new List<int[]>() { new int[]{ 70, 68, 24, 395264, 431104 }, new int[]{ 63, 68, 24, 395264, 431104 }, new int[]{ 85, 100, 24, 395264, 458752 }, new int[]{ 78, 68, 24, 395264, 431104 } });
		Song.Add(new List<int[]>() { new int[]{ 70, 62, 24, 431104, 458752 }, new int[]{ 78, 62, 24, 431104, 458752 }, new int[]{ 63, 62, 24, 431104, 458752 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 100, 24, 458752, 462848 }, new int[]{ 85, 100, 24, 462848, 467968 } });
		// The same shape repeats: the 87 entry spans 467968 to 526336. The next group restarts 59,
		// 68 and 52 at 503808 and runs to 530432, beyond that entry's end.
		Song.Add(new List<int[]>() { new int[]{ 52, 70, 24, 467968, 503808 }, new int[]{ 59, 70, 24, 467968, 503808 }, new int[]{ 87, 100, 24, 467968, 526336 }, new int[]{ 68, 70, 24, 467968, 503808 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 63, 24, 503808, 530432 }, new int[]{ 68, 63, 24, 503808, 530432 }, new int[]{ 52, 63, 24, 503808, 530432 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 100, 24, 530432, 534528 }, new int[]{ 87, 100, 24, 534528, 539648 } });
		// All four arrays share the full span 539648 to 575488 (35840), with no shorter entry in
		// the group.
		Song.Add(new List<int[]>() { new int[]{ 57, 67, 24, 539648, 575488 }, new int[]{ 73, 67, 24, 539648, 575488 }, new int[]{ 88, 100, 24, 539648, 575488 }, new int[]{ 64, 67, 24, 539648, 575488 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 100, 24, 575488, 611328 }, new int[]{ 64, 59, 24, 575488, 611328 }, new int[]{ 57, 59, 24, 575488, 611328 }, new int[]{ 73, 59, 24, 575488, 611328 } });
		// The 83 entry ends at 629760 (18432 wide), while the other three end at 647168 (35840
		// wide), which is the next group's start.
		Song.Add(new List<int[]>() { new int[]{ 71, 65, 24, 611328, 647168 }, new int[]{ 61, 65, 24, 611328, 647168 }, new int[]{ 83, 100, 24, 611328, 629760 }, new int[]{ 54, 65, 24, 611328, 647168 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 59, 24, 647168, 683008 }, new int[]{ 54, 59, 24, 647168, 683008 }, new int[]{ 82, 100, 24, 647168, 665600 }, new int[]{ 70, 59, 24, 647168, 683008 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 100, 24, 683008, 701440 }, new int[]{ 71, 63, 24, 683008, 719872 }, new int[]{ 54, 63, 24, 683008, 719872 }, new int[]{ 61, 63, 24, 683008, 719872 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 59, 24, 719872, 746496 }, new int[]{ 85, 100, 24, 719872, 737280 }, new int[]{ 54, 59, 24, 719872, 746496 }, new int[]{ 70, 59, 24, 719872, 746496 } });
		// This is the first appearance of 127 in the second field, the largest value it reaches in
		// the table. The pair runs back to back as 746496 to 750592 (4096), then 750592 to 755712
		// (5120), the reverse of the split seen at 314368.
		Song.Add(new List<int[]>() { new int[]{ 75, 127, 24, 746496, 750592 }, new int[]{ 76, 127, 24, 750592, 755712 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 66, 24, 755712, 782336 }, new int[]{ 66, 66, 24, 755712, 782336 }, new int[]{ 78, 127, 24, 755712, 782336 }, new int[]{ 75, 66, 24, 755712, 782336 } });
		// The 71 entry ends at 804864, 22528 wide. The others run to 818176, 35840 wide.
		Song.Add(new List<int[]>() { new int[]{ 71, 127, 24, 782336, 804864 }, new int[]{ 59, 60, 24, 782336, 818176 }, new int[]{ 66, 60, 24, 782336, 818176 }, new int[]{ 75, 60, 24, 782336, 818176 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 61, 24, 818176, 827392 }, new int[]{ 66, 61, 24, 818176, 827392 }, new int[]{ 71, 127, 24, 818176, 827392 }, new int[]{ 75, 61, 24, 818176, 827392 } });
		Song.Add(new List<int[]>() { new int[]{ 71, 127, 24, 827392, 845824 }, new int[]{ 61, 67, 24, 827392, 845824 }, new int[]{ 68, 67, 24, 827392, 845824 }, new int[]{ 76, 67, 24, 827392, 845824 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 845824, 854016 }, new int[]{ 61, 59, 24, 845824, 854016 }, new int[]{ 68, 59, 24, 845824, 854016 }, new int[]{ 76, 59, 24, 845824, 854016 } });
		Song.Add(new List<int[]>() { new int[]{ 82, 127, 24, 854016, 863232 }, new int[]{ 68, 58, 24, 854016, 863232 }, new int[]{ 76, 58, 24, 854016, 863232 }, new int[]{ 61, 58, 24, 854016, 863232 } });
		// The previous group ended at 863232 and this one starts at 872448, a 9216 gap. Here the
		// 127 entry runs longer (18432) than the others (9216), the reverse of groups such as
		// 98304 where it was shorter.
		Song.Add(new List<int[]>() { new int[]{ 80, 127, 24, 872448, 890880 }, new int[]{ 61, 67, 24, 872448, 881664 }, new int[]{ 68, 67, 24, 872448, 881664 }, new int[]{ 76, 67, 24, 872448, 881664 } });
		// All four arrays span 890880 to 917504 (26624). The next group starts at 926720, again
		// 9216 later.
		Song.Add(new List<int[]>() { new int[]{ 78, 127, 24, 890880, 917504 }, new int[]{ 63, 64, 24, 890880, 917504 }, new int[]{ 70, 64, 24, 890880, 917504 }, new int[]{ 66, 64, 24, 890880, 917504 } });
		Song.Add(new List<int[]>() { new int[]{ 78, 127, 24, 926720, 944128 }, new int[]{ 63, 62, 24, 926720, 944128 }, new int[]{ 70, 62, 24, 926720, 944128 }, new int[]{ 66, 62, 24, 926720, 944128 } });
		Song.Add(new List<int[]>() { new int[]{ 63, 58, 24, 944128, 953344 }, new int[]{ 70, 58, 24, 944128, 953344 }, new int[]{ 80, 127, 24, 944128, 953344 }, new int[]{ 66, 58, 24, 944128, 953344 } });
		Song.Add(new List<int[]>() { new int[]{ 75, 127, 24, 953344, 962560 }, new int[]{ 63, 57, 24, 953344, 962560 }, new int[]{ 70, 57, 24, 953344, 962560 }, new int[]{ 66, 57, 24, 953344, 962560 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 68, 24, 962560, 989184 }, new int[]{ 68, 68, 24, 962560, 989184 }, new int[]{ 76, 127, 24, 962560, 989184 }, new int[]{ 52, 68, 24, 962560, 989184 } });
		Song.Add(new List<int[]>() { new int[]{ 52, 60, 24, 989184, 998400 }, new int[]{ 59, 60, 24, 989184, 998400 }, new int[]{ 75, 127, 24, 989184, 998400 }, new int[]{ 68, 60, 24, 989184, 998400 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 66, 24, 998400, 1016832 }, new int[]{ 68, 66, 24, 998400, 1016832 }, new int[]{ 73, 127, 24, 998400, 1007616 }, new int[]{ 52, 66, 24, 998400, 1016832 } });
		Song.Add(new List<int[]>() { new int[]{ 52, 58, 24, 1016832, 1034240 }, new int[]{ 59, 58, 24, 1016832, 1034240 }, new int[]{ 71, 127, 24, 1016832, 1030144 }, new int[]{ 68, 58, 24, 1016832, 1034240 } });
		// Eight arrays in two waves. Four run from 1034240 to 1039360 (5120), then four run from
		// 1039360 to 1043456 (4096). The index-0 values 52, 59 and 68 appear in both waves, so one
		// group can hold the same first value twice with different start points, and a key built
		// from index 0 alone would collide.
		Song.Add(new List<int[]>() { new int[]{ 52, 59, 24, 1034240, 1039360 }, new int[]{ 59, 59, 24, 1034240, 1039360 }, new int[]{ 71, 127, 24, 1034240, 1039360 }, new int[]{ 68, 59, 24, 1034240, 1039360 }, new int[]{ 73, 127, 24, 1039360, 1043456 }, new int[]{ 52, 60, 24, 1039360, 1043456 }, new int[]{ 59, 60, 24, 1039360, 1043456 }, new int[]{ 68, 60, 24, 1039360, 1043456 } });
		Song.Add(new List<int[]>() { new int[]{ 71, 67, 24, 1043456, 1070080 }, new int[]{ 56, 67, 24, 1043456, 1070080 }, new int[]{ 75, 127, 24, 1043456, 1061888 }, new int[]{ 63, 67, 24, 1043456, 1070080 } });
		// Seven arrays split unevenly: three span 1070080 to 1075200 and four span 1075200 to
		// 1079296. The value 71 appears in both waves, once with second value 127 and once with
		// 58, so the index-0 value does not fix the second value.
		Song.Add(new List<int[]>() { new int[]{ 71, 127, 24, 1070080, 1075200 }, new int[]{ 56, 58, 24, 1070080, 1075200 }, new int[]{ 63, 58, 24, 1070080, 1075200 }, new int[]{ 56, 58, 24, 1075200, 1079296 }, new int[]{ 63, 58, 24, 1075200, 1079296 }, new int[]{ 73, 127, 24, 1075200, 1079296 }, new int[]{ 71, 58, 24, 1075200, 1079296 } });
		Song.Add(new List<int[]>() { new int[]{ 75, 127, 24, 1079296, 1097728 }, new int[]{ 71, 67, 24, 1079296, 1106944 }, new int[]{ 56, 67, 24, 1079296, 1106944 }, new int[]{ 63, 67, 24, 1079296, 1106944 } });
		// This group keeps the two-wave shape with a different split. Three arrays span 1106944 to
		// 1111040 and four span 1111040 to 1115136, both 4096 wide.
		Song.Add(new List<int[]>() { new int[]{ 56, 62, 24, 1106944, 1111040 }, new int[]{ 63, 62, 24, 1106944, 1111040 }, new int[]{ 71, 127, 24, 1106944, 1111040 }, new int[]{ 56, 62, 24, 1111040, 1115136 }, new int[]{ 63, 62, 24, 1111040, 1115136 }, new int[]{ 73, 127, 24, 1111040, 1115136 }, new int[]{ 71, 62, 24, 1111040, 1115136 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 66, 24, 1115136, 1133568 }, new int[]{ 68, 66, 24, 1115136, 1133568 }, new int[]{ 75, 127, 24, 1115136, 1133568 }, new int[]{ 77, 66, 24, 1115136, 1133568 } });
		Song.Add(new List<int[]>() { new int[]{ 80, 127, 24, 1133568, 1142784 }, new int[]{ 61, 60, 24, 1133568, 1142784 }, new int[]{ 68, 60, 24, 1133568, 1142784 }, new int[]{ 77, 60, 24, 1133568, 1142784 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 66, 24, 1142784, 1160192 }, new int[]{ 68, 66, 24, 1142784, 1160192 }, new int[]{ 82, 127, 24, 1142784, 1160192 }, new int[]{ 77, 66, 24, 1142784, 1160192 } });
		Song.Add(new List<int[]>() { new int[]{ 80, 127, 24, 1160192, 1169408 }, new int[]{ 61, 60, 24, 1160192, 1178624 }, new int[]{ 68, 60, 24, 1160192, 1178624 }, new int[]{ 77, 60, 24, 1160192, 1178624 } });
		// The 73 entry spans 1178624 to 1241088 (62464). It covers this group and the whole of the
		// next, whose three arrays continue 61, 68 and 76 from 1223680.
		Song.Add(new List<int[]>() { new int[]{ 73, 127, 24, 1178624, 1241088 }, new int[]{ 61, 67, 24, 1178624, 1223680 }, new int[]{ 68, 67, 24, 1178624, 1223680 }, new int[]{ 76, 67, 24, 1178624, 1223680 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 63, 24, 1223680, 1241088 }, new int[]{ 68, 63, 24, 1223680, 1241088 }, new int[]{ 76, 63, 24, 1223680, 1241088 } });
		// This group starts at 1241088, where both earlier groups end, so the chain resumes
		// without a gap.
		Song.Add(new List<int[]>() { new int[]{ 68, 59, 24, 1241088, 1250304 }, new int[]{ 76, 59, 24, 1241088, 1250304 }, new int[]{ 61, 59, 24, 1241088, 1250304 } });
		// The second value returns to 100 for the top entry here after a run of 127s. All four
		// arrays span 1250304 to 1277952 (27648).
		Song.Add(new List<int[]>() { new int[]{ 88, 100, 24, 1250304, 1277952 }, new int[]{ 64, 66, 24, 1250304, 1277952 }, new int[]{ 73, 66, 24, 1250304, 1277952 }, new int[]{ 57, 66, 24, 1250304, 1277952 } });
		Song.Add(new List<int[]>() { new int[]{ 64, 63, 24, 1277952, 1286144 }, new int[]{ 73, 63, 24, 1277952, 1286144 }, new int[]{ 87, 100, 24, 1277952, 1286144 }, new int[]{ 57, 63, 24, 1277952, 1286144 } });
		Song.Add(new List<int[]>() { new int[]{ 57, 66, 24, 1286144, 1304576 }, new int[]{ 64, 66, 24, 1286144, 1304576 }, new int[]{ 83, 100, 24, 1286144, 1304576 }, new int[]{ 73, 66, 24, 1286144, 1304576 } });
		Song.Add(new List<int[]>() { new int[]{ 64, 70, 24, 1304576, 1321984 }, new int[]{ 73, 70, 24, 1304576, 1321984 }, new int[]{ 85, 100, 24, 1304576, 1313792 }, new int[]{ 57, 70, 24, 1304576, 1321984 } });
		// Two waves: 1321984 to 1327104 (5120), then 1327104 to 1331200 (4096). The 127 entries
		// are 75 and then 76, the same index-0 pair and the same order as the two-array group at
		// 746496.
		Song.Add(new List<int[]>() { new int[]{ 57, 57, 24, 1321984, 1327104 }, new int[]{ 64, 57, 24, 1321984, 1327104 }, new int[]{ 75, 127, 24, 1321984, 1327104 }, new int[]{ 73, 57, 24, 1321984, 1327104 }, new int[]{ 57, 58, 24, 1327104, 1331200 }, new int[]{ 64, 58, 24, 1327104, 1331200 }, new int[]{ 76, 127, 24, 1327104, 1331200 }, new int[]{ 73, 58, 24, 1327104, 1331200 } });
		Song.Add(new List<int[]>() { new int[]{ 78, 127, 24, 1331200, 1358848 }, new int[]{ 59, 67, 24, 1331200, 1358848 }, new int[]{ 66, 67, 24, 1331200, 1358848 }, new int[]{ 75, 67, 24, 1331200, 1358848 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 61, 24, 1358848, 1394688 }, new int[]{ 66, 61, 24, 1358848, 1394688 }, new int[]{ 71, 127, 24, 1358848, 1381376 }, new int[]{ 75, 61, 24, 1358848, 1394688 } });
		Song.Add(new List<int[]>() { new int[]{ 71, 127, 24, 1394688, 1403904 }, new int[]{ 59, 61, 24, 1394688, 1403904 }, new int[]{ 66, 61, 24, 1394688, 1403904 }, new int[]{ 75, 61, 24, 1394688, 1403904 } });
		Song.Add(new List<int[]>() { new int[]{ 71, 127, 24, 1403904, 1421312 }, new int[]{ 61, 67, 24, 1403904, 1421312 }, new int[]{ 68, 67, 24, 1403904, 1421312 }, new int[]{ 76, 67, 24, 1403904, 1421312 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 1421312, 1430528 }, new int[]{ 68, 64, 24, 1421312, 1430528 }, new int[]{ 76, 64, 24, 1421312, 1430528 }, new int[]{ 61, 64, 24, 1421312, 1430528 } });
		Song.Add(new List<int[]>() { new int[]{ 82, 127, 24, 1430528, 1439744 }, new int[]{ 61, 63, 24, 1430528, 1439744 }, new int[]{ 68, 63, 24, 1430528, 1439744 }, new int[]{ 76, 63, 24, 1430528, 1439744 } });
		// The previous group ended at 1439744 and this one starts at 1448960, a 9216 gap. The 127
		// entry spans 17408 here, while the others span 8192.
		Song.Add(new List<int[]>() { new int[]{ 80, 127, 24, 1448960, 1466368 }, new int[]{ 68, 60, 24, 1448960, 1457152 }, new int[]{ 76, 60, 24, 1448960, 1457152 }, new int[]{ 61, 60, 24, 1448960, 1457152 } });
		Song.Add(new List<int[]>() { new int[]{ 78, 127, 24, 1466368, 1492992 }, new int[]{ 63, 67, 24, 1466368, 1492992 }, new int[]{ 70, 67, 24, 1466368, 1492992 }, new int[]{ 66, 67, 24, 1466368, 1492992 } });
		Song.Add(new List<int[]>() { new int[]{ 63, 67, 24, 1502208, 1511424 }, new int[]{ 70, 67, 24, 1502208, 1511424 }, new int[]{ 78, 127, 24, 1502208, 1511424 }, new int[]{ 67, 67, 24, 1502208, 1511424 } });
		Song.Add(new List<int[]>() { new int[]{ 79, 127, 24, 1511424, 1520640 }, new int[]{ 63, 67, 24, 1511424, 1520640 }, new int[]{ 70, 67, 24, 1511424, 1520640 }, new int[]{ 67, 67, 24, 1511424, 1520640 } });
		Song.Add(new List<int[]>() { new int[]{ 63, 65, 24, 1520640, 1529856 }, new int[]{ 70, 65, 24, 1520640, 1529856 }, new int[]{ 80, 127, 24, 1520640, 1529856 }, new int[]{ 68, 65, 24, 1520640, 1529856 } });
		Song.Add(new List<int[]>() { new int[]{ 67, 64, 24, 1529856, 1538048 }, new int[]{ 63, 64, 24, 1529856, 1538048 }, new int[]{ 82, 127, 24, 1529856, 1538048 }, new int[]{ 70, 64, 24, 1529856, 1538048 } });
		Song.Add(new List<int[]>() { new int[]{ 63, 72, 24, 1538048, 1556480 }, new int[]{ 71, 72, 24, 1538048, 1556480 }, new int[]{ 82, 127, 24, 1538048, 1556480 }, new int[]{ 56, 72, 24, 1538048, 1556480 } });
		Song.Add(new List<int[]>() { new int[]{ 56, 63, 24, 1556480, 1565696 }, new int[]{ 63, 63, 24, 1556480, 1565696 }, new int[]{ 80, 127, 24, 1556480, 1565696 }, new int[]{ 71, 63, 24, 1556480, 1565696 } });
		Song.Add(new List<int[]>() { new int[]{ 56, 63, 24, 1565696, 1574912 }, new int[]{ 63, 63, 24, 1565696, 1574912 }, new int[]{ 83, 127, 24, 1565696, 1574912 }, new int[]{ 71, 63, 24, 1565696, 1574912 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 1583104, 1592320 }, new int[]{ 56, 63, 24, 1583104, 1592320 }, new int[]{ 63, 63, 24, 1583104, 1592320 }, new int[]{ 71, 63, 24, 1583104, 1592320 } });
		Song.Add(new List<int[]>() { new int[]{ 56, 67, 24, 1592320, 1601536 }, new int[]{ 63, 67, 24, 1592320, 1601536 }, new int[]{ 85, 127, 24, 1592320, 1601536 }, new int[]{ 71, 67, 24, 1592320, 1601536 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 1601536, 1610752 }, new int[]{ 56, 69, 24, 1601536, 1610752 }, new int[]{ 63, 69, 24, 1601536, 1610752 }, new int[]{ 71, 69, 24, 1601536, 1610752 } });
		// All four arrays span 1610752 to 1637376 (26624). The next group starts at 1646592, 9216
		// later.
		Song.Add(new List<int[]>() { new int[]{ 80, 127, 24, 1610752, 1637376 }, new int[]{ 52, 65, 24, 1610752, 1637376 }, new int[]{ 59, 65, 24, 1610752, 1637376 }, new int[]{ 68, 65, 24, 1610752, 1637376 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 1646592, 1664000 }, new int[]{ 59, 67, 24, 1646592, 1664000 }, new int[]{ 68, 67, 24, 1646592, 1664000 }, new int[]{ 52, 67, 24, 1646592, 1664000 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 1664000, 1673216 }, new int[]{ 52, 62, 24, 1664000, 1673216 }, new int[]{ 59, 62, 24, 1664000, 1673216 }, new int[]{ 68, 62, 24, 1664000, 1673216 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 1673216, 1682432 }, new int[]{ 59, 67, 24, 1673216, 1682432 }, new int[]{ 68, 67, 24, 1673216, 1682432 }, new int[]{ 52, 67, 24, 1673216, 1682432 } });
		// The same width of 26624 from 1682432 to 1709056, followed by a 9216 gap before 1718272.
		Song.Add(new List<int[]>() { new int[]{ 78, 127, 24, 1682432, 1709056 }, new int[]{ 66, 70, 24, 1682432, 1709056 }, new int[]{ 75, 70, 24, 1682432, 1709056 }, new int[]{ 59, 70, 24, 1682432, 1709056 } });
		Song.Add(new List<int[]>() { new int[]{ 66, 67, 24, 1718272, 1727488 }, new int[]{ 75, 67, 24, 1718272, 1727488 }, new int[]{ 83, 127, 24, 1718272, 1727488 }, new int[]{ 59, 67, 24, 1718272, 1727488 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 1727488, 1736704 }, new int[]{ 59, 67, 24, 1727488, 1736704 }, new int[]{ 66, 67, 24, 1727488, 1736704 }, new int[]{ 75, 67, 24, 1727488, 1736704 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 1736704, 1745920 }, new int[]{ 66, 58, 24, 1736704, 1745920 }, new int[]{ 75, 58, 24, 1736704, 1745920 }, new int[]{ 59, 58, 24, 1736704, 1745920 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 1745920, 1754112 }, new int[]{ 66, 58, 24, 1745920, 1754112 }, new int[]{ 75, 58, 24, 1745920, 1754112 }, new int[]{ 59, 58, 24, 1745920, 1754112 } });
		Song.Add(new List<int[]>() { new int[]{ 68, 67, 24, 1754112, 1772544 }, new int[]{ 76, 67, 24, 1754112, 1772544 }, new int[]{ 87, 127, 24, 1754112, 1772544 }, new int[]{ 61, 67, 24, 1754112, 1772544 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 1772544, 1781760 }, new int[]{ 68, 63, 24, 1772544, 1781760 }, new int[]{ 76, 63, 24, 1772544, 1781760 }, new int[]{ 61, 63, 24, 1772544, 1781760 } });
		Song.Add(new List<int[]>() { new int[]{ 68, 61, 24, 1781760, 1790976 }, new int[]{ 76, 61, 24, 1781760, 1790976 }, new int[]{ 85, 127, 24, 1781760, 1790976 }, new int[]{ 61, 61, 24, 1781760, 1790976 } });
		Song.Add(new List<int[]>() { new int[]{ 54, 67, 24, 1790976, 1808384 }, new int[]{ 61, 67, 24, 1790976, 1808384 }, new int[]{ 85, 127, 24, 1790976, 1808384 }, new int[]{ 70, 67, 24, 1790976, 1808384 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 62, 24, 1808384, 1817600 }, new int[]{ 70, 62, 24, 1808384, 1817600 }, new int[]{ 83, 127, 24, 1808384, 1817600 }, new int[]{ 54, 62, 24, 1808384, 1817600 } });
		Song.Add(new List<int[]>() { new int[]{ 54, 59, 24, 1817600, 1826816 }, new int[]{ 61, 59, 24, 1817600, 1826816 }, new int[]{ 82, 127, 24, 1817600, 1826816 }, new int[]{ 70, 59, 24, 1817600, 1826816 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 71, 24, 1826816, 1853440 }, new int[]{ 66, 71, 24, 1826816, 1853440 }, new int[]{ 83, 127, 24, 1826816, 1853440 }, new int[]{ 75, 71, 24, 1826816, 1853440 } });
		// The groups from 1853440 to 1907712 have only three arrays each and no entry at 127.
		Song.Add(new List<int[]>() { new int[]{ 59, 63, 24, 1853440, 1862656 }, new int[]{ 66, 63, 24, 1853440, 1862656 }, new int[]{ 75, 63, 24, 1853440, 1862656 } });
		Song.Add(new List<int[]>() { new int[]{ 66, 63, 24, 1862656, 1871872 }, new int[]{ 75, 63, 24, 1862656, 1871872 }, new int[]{ 59, 63, 24, 1862656, 1871872 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 67, 24, 1871872, 1880064 }, new int[]{ 66, 67, 24, 1871872, 1880064 }, new int[]{ 75, 67, 24, 1871872, 1880064 } });
		// The previous group ended at 1880064 and this one starts at 1889280, a gap of 9216. The
		// following group starts at 1916928, another 9216 after this one ends at 1907712.
		Song.Add(new List<int[]>() { new int[]{ 59, 70, 24, 1889280, 1907712 }, new int[]{ 66, 70, 24, 1889280, 1907712 }, new int[]{ 75, 70, 24, 1889280, 1907712 } });
		Song.Add(new List<int[]>() { new int[]{ 80, 127, 24, 1916928, 1925120 }, new int[]{ 52, 63, 24, 1916928, 1925120 }, new int[]{ 59, 63, 24, 1916928, 1925120 }, new int[]{ 68, 63, 24, 1916928, 1925120 } });
		Song.Add(new List<int[]>() { new int[]{ 80, 127, 24, 1925120, 1934336 }, new int[]{ 59, 61, 24, 1925120, 1934336 }, new int[]{ 68, 61, 24, 1925120, 1934336 }, new int[]{ 52, 61, 24, 1925120, 1934336 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 1934336, 1943552 }, new int[]{ 52, 62, 24, 1934336, 1943552 }, new int[]{ 59, 62, 24, 1934336, 1943552 }, new int[]{ 68, 62, 24, 1934336, 1943552 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 1943552, 1961984 }, new int[]{ 59, 67, 24, 1943552, 1961984 }, new int[]{ 68, 67, 24, 1943552, 1961984 }, new int[]{ 52, 67, 24, 1943552, 1961984 } });
		// This group starts 8192 after the previous one ended at 1961984. The next group starts at
		// 1988608, 9216 after this one ends.
		Song.Add(new List<int[]>() { new int[]{ 79, 127, 24, 1970176, 1979392 }, new int[]{ 59, 66, 24, 1970176, 1979392 }, new int[]{ 67, 66, 24, 1970176, 1979392 }, new int[]{ 52, 66, 24, 1970176, 1979392 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 60, 24, 1988608, 1997824 }, new int[]{ 67, 60, 24, 1988608, 1997824 }, new int[]{ 79, 127, 24, 1988608, 1997824 }, new int[]{ 52, 60, 24, 1988608, 1997824 } });
		Song.Add(new List<int[]>() { new int[]{ 88, 127, 24, 1997824, 2015232 }, new int[]{ 59, 69, 24, 1997824, 2015232 }, new int[]{ 67, 69, 24, 1997824, 2015232 }, new int[]{ 52, 69, 24, 1997824, 2015232 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 66, 24, 2015232, 2033664 }, new int[]{ 67, 66, 24, 2015232, 2033664 }, new int[]{ 87, 127, 24, 2015232, 2024448 }, new int[]{ 52, 66, 24, 2015232, 2033664 } });
		Song.Add(new List<int[]>() { new int[]{ 52, 66, 24, 2033664, 2051072 }, new int[]{ 59, 66, 24, 2033664, 2051072 }, new int[]{ 85, 127, 24, 2033664, 2051072 }, new int[]{ 67, 66, 24, 2033664, 2051072 } });
		// The 78 entry ends at 2069504 (9216 wide), while the other three run to 2078720 (18432
		// wide).
		Song.Add(new List<int[]>() { new int[]{ 63, 69, 24, 2060288, 2078720 }, new int[]{ 70, 69, 24, 2060288, 2078720 }, new int[]{ 78, 127, 24, 2060288, 2069504 }, new int[]{ 66, 69, 24, 2060288, 2078720 } });
		// A one-array group that continues index-0 value 78 from the moment the previous 78 entry
		// stopped. Its start, 2069504, falls before the other arrays of the previous group end at
		// 2078720, and its own end matches theirs. Group starts still rise through the list, but a
		// group may begin while earlier arrays are still running.
		Song.Add(new List<int[]>() { new int[]{ 78, 127, 24, 2069504, 2078720 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 2078720, 2087936 }, new int[]{ 63, 63, 24, 2078720, 2087936 }, new int[]{ 70, 63, 24, 2078720, 2087936 }, new int[]{ 78, 63, 24, 2078720, 2087936 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 2087936, 2105344 }, new int[]{ 63, 69, 24, 2087936, 2105344 }, new int[]{ 70, 69, 24, 2087936, 2105344 }, new int[]{ 78, 69, 24, 2087936, 2105344 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 2114560, 2132992 }, new int[]{ 63, 63, 24, 2114560, 2132992 }, new int[]{ 73, 63, 24, 2114560, 2132992 }, new int[]{ 56, 63, 24, 2114560, 2132992 } });
		Song.Add(new List<int[]>() { new int[]{ 78, 127, 24, 2132992, 2141184 }, new int[]{ 56, 60, 24, 2132992, 2141184 }, new int[]{ 63, 60, 24, 2132992, 2141184 }, new int[]{ 73, 60, 24, 2132992, 2141184 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 2141184, 2150400 }, new int[]{ 63, 62, 24, 2141184, 2150400 }, new int[]{ 73, 62, 24, 2141184, 2150400 }, new int[]{ 56, 62, 24, 2141184, 2150400 } });
		// The 87 entry ends at 2168832, while the other three run to 2177024. The next group's
		// three arrays repeat 63, 72 and 56 from 2177024.
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 2150400, 2168832 }, new int[]{ 63, 69, 24, 2150400, 2177024 }, new int[]{ 72, 69, 24, 2150400, 2177024 }, new int[]{ 56, 69, 24, 2150400, 2177024 } });
		Song.Add(new List<int[]>() { new int[]{ 63, 68, 24, 2177024, 2186240 }, new int[]{ 72, 68, 24, 2177024, 2186240 }, new int[]{ 56, 68, 24, 2177024, 2186240 } });
		// Two four-array waves with identical index-0 sets: 2186240 to 2191360 (5120) and 2191360
		// to 2195456 (4096). Only the second value of the non-127 entries changes, from 57 to 60.
		Song.Add(new List<int[]>() { new int[]{ 63, 57, 24, 2186240, 2191360 }, new int[]{ 72, 57, 24, 2186240, 2191360 }, new int[]{ 75, 127, 24, 2186240, 2191360 }, new int[]{ 56, 57, 24, 2186240, 2191360 }, new int[]{ 56, 60, 24, 2191360, 2195456 }, new int[]{ 63, 60, 24, 2191360, 2195456 }, new int[]{ 75, 127, 24, 2191360, 2195456 }, new int[]{ 72, 60, 24, 2191360, 2195456 } });
		Song.Add(new List<int[]>() { new int[]{ 64, 67, 24, 2195456, 2213888 }, new int[]{ 61, 67, 24, 2195456, 2213888 }, new int[]{ 76, 127, 24, 2195456, 2213888 }, new int[]{ 68, 67, 24, 2195456, 2213888 } });
		Song.Add(new List<int[]>() { new int[]{ 76, 127, 24, 2213888, 2222080 }, new int[]{ 64, 60, 24, 2213888, 2222080 }, new int[]{ 61, 60, 24, 2213888, 2222080 }, new int[]{ 68, 60, 24, 2213888, 2222080 } });
		Song.Add(new List<int[]>() { new int[]{ 64, 66, 24, 2222080, 2240512 }, new int[]{ 61, 66, 24, 2222080, 2240512 }, new int[]{ 76, 127, 24, 2222080, 2240512 }, new int[]{ 68, 66, 24, 2222080, 2240512 } });
		Song.Add(new List<int[]>() { new int[]{ 78, 127, 24, 2240512, 2249728 }, new int[]{ 75, 55, 24, 2240512, 2249728 }, new int[]{ 61, 55, 24, 2240512, 2249728 }, new int[]{ 68, 55, 24, 2240512, 2249728 } });
		Song.Add(new List<int[]>() { new int[]{ 80, 127, 24, 2249728, 2258944 }, new int[]{ 61, 63, 24, 2249728, 2258944 }, new int[]{ 68, 63, 24, 2249728, 2258944 }, new int[]{ 76, 63, 24, 2249728, 2258944 } });
		Song.Add(new List<int[]>() { new int[]{ 78, 127, 24, 2258944, 2285568 }, new int[]{ 63, 70, 24, 2258944, 2285568 }, new int[]{ 70, 70, 24, 2258944, 2285568 }, new int[]{ 66, 70, 24, 2258944, 2285568 } });
		Song.Add(new List<int[]>() { new int[]{ 78, 127, 24, 2294784, 2312192 }, new int[]{ 66, 67, 24, 2294784, 2312192 }, new int[]{ 63, 67, 24, 2294784, 2312192 }, new int[]{ 70, 67, 24, 2294784, 2312192 } });
		Song.Add(new List<int[]>() { new int[]{ 80, 127, 24, 2312192, 2321408 }, new int[]{ 70, 60, 24, 2312192, 2321408 }, new int[]{ 78, 60, 24, 2312192, 2321408 }, new int[]{ 63, 60, 24, 2312192, 2321408 } });
		Song.Add(new List<int[]>() { new int[]{ 82, 127, 24, 2321408, 2330624 }, new int[]{ 70, 63, 24, 2321408, 2330624 }, new int[]{ 78, 63, 24, 2321408, 2330624 }, new int[]{ 63, 63, 24, 2321408, 2330624 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 67, 24, 2330624, 2348032 }, new int[]{ 68, 67, 24, 2330624, 2348032 }, new int[]{ 83, 127, 24, 2330624, 2348032 }, new int[]{ 52, 67, 24, 2330624, 2348032 } });
		// The 80 entry stops at 2357248, while the other three continue to 2366464.
		Song.Add(new List<int[]>() { new int[]{ 80, 127, 24, 2348032, 2357248 }, new int[]{ 59, 61, 24, 2348032, 2366464 }, new int[]{ 68, 61, 24, 2348032, 2366464 }, new int[]{ 52, 61, 24, 2348032, 2366464 } });
		// This has the same shape as the single group at 2069504. It begins at 2357248, where the
		// 80 entry above ended, while three arrays of the previous group run on to 2366464, and it
		// ends when they do.
		Song.Add(new List<int[]>() { new int[]{ 82, 127, 24, 2357248, 2366464 } });
		Song.Add(new List<int[]>() { new int[]{ 53, 67, 24, 2366464, 2384896 }, new int[]{ 59, 67, 24, 2366464, 2384896 }, new int[]{ 83, 127, 24, 2366464, 2384896 }, new int[]{ 68, 67, 24, 2366464, 2384896 } });
		Song.Add(new List<int[]>() { new int[]{ 80, 127, 24, 2384896, 2393088 }, new int[]{ 53, 59, 24, 2384896, 2393088 }, new int[]{ 59, 59, 24, 2384896, 2393088 }, new int[]{ 68, 59, 24, 2384896, 2393088 } });
		Song.Add(new List<int[]>() { new int[]{ 53, 62, 24, 2393088, 2402304 }, new int[]{ 59, 62, 24, 2393088, 2402304 }, new int[]{ 83, 127, 24, 2393088, 2402304 }, new int[]{ 68, 62, 24, 2393088, 2402304 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 2402304, 2420736 }, new int[]{ 54, 65, 24, 2402304, 2420736 }, new int[]{ 61, 65, 24, 2402304, 2420736 }, new int[]{ 70, 65, 24, 2402304, 2420736 } });
		Song.Add(new List<int[]>() { new int[]{ 88, 127, 24, 2420736, 2429952 }, new int[]{ 54, 58, 24, 2420736, 2429952 }, new int[]{ 61, 58, 24, 2420736, 2429952 }, new int[]{ 70, 58, 24, 2420736, 2429952 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 2429952, 2438144 }, new int[]{ 61, 63, 24, 2429952, 2438144 }, new int[]{ 70, 63, 24, 2429952, 2438144 }, new int[]{ 54, 63, 24, 2429952, 2438144 } });
		// The 85 entry ends at 2465792, while the other three run to 2483200.
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 2438144, 2465792 }, new int[]{ 54, 72, 24, 2438144, 2483200 }, new int[]{ 61, 72, 24, 2438144, 2483200 }, new int[]{ 70, 72, 24, 2438144, 2483200 } });
		// Four single-array groups follow, starting at 2473984, 2501632, 2519040 and 2537472. The
		// first starts 8192 after the 85 entry above ends, yet while that group's other arrays
		// still run to 2483200.
		Song.Add(new List<int[]>() { new int[]{ 78, 100, 24, 2473984, 2492416 } });
		Song.Add(new List<int[]>() { new int[]{ 78, 100, 24, 2501632, 2510848 } });
		// This single spans 9216, half the 18432 of the single at 2473984. The gap before it is
		// 8192 (2510848 to 2519040).
		Song.Add(new List<int[]>() { new int[]{ 88, 127, 24, 2519040, 2528256 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 2537472, 2546688 } });
		// This group starts at 2546688, where the last single above ended, so the run of groups
		// becomes back to back again.
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 2546688, 2564096 }, new int[]{ 59, 68, 24, 2546688, 2564096 }, new int[]{ 68, 68, 24, 2546688, 2564096 }, new int[]{ 52, 68, 24, 2546688, 2564096 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 63, 24, 2564096, 2573312 }, new int[]{ 68, 63, 24, 2564096, 2573312 }, new int[]{ 83, 127, 24, 2564096, 2573312 }, new int[]{ 52, 63, 24, 2564096, 2573312 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 2573312, 2582528 }, new int[]{ 59, 60, 24, 2573312, 2582528 }, new int[]{ 68, 60, 24, 2573312, 2582528 }, new int[]{ 52, 60, 24, 2573312, 2582528 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 60, 24, 2582528, 2591744 }, new int[]{ 68, 60, 24, 2582528, 2591744 }, new int[]{ 80, 127, 24, 2582528, 2591744 }, new int[]{ 52, 60, 24, 2582528, 2591744 } });
		Song.Add(new List<int[]>() { new int[]{ 52, 60, 24, 2591744, 2600960 }, new int[]{ 59, 60, 24, 2591744, 2600960 }, new int[]{ 80, 127, 24, 2591744, 2600960 }, new int[]{ 68, 60, 24, 2591744, 2600960 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 61, 24, 2600960, 2609152 }, new int[]{ 68, 61, 24, 2600960, 2609152 }, new int[]{ 88, 127, 24, 2600960, 2609152 }, new int[]{ 52, 61, 24, 2600960, 2609152 } });
		Song.Add(new List<int[]>() { new int[]{ 52, 61, 24, 2609152, 2618368 }, new int[]{ 59, 61, 24, 2609152, 2618368 }, new int[]{ 87, 127, 24, 2609152, 2618368 }, new int[]{ 68, 61, 24, 2609152, 2618368 } });
		// The 85 entry ends at 2636800, while the other three run to 2644992. The next group
		// starts at 2644992.
		Song.Add(new List<int[]>() { new int[]{ 54, 72, 24, 2618368, 2644992 }, new int[]{ 61, 72, 24, 2618368, 2644992 }, new int[]{ 85, 127, 24, 2618368, 2636800 }, new int[]{ 70, 72, 24, 2618368, 2644992 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 2644992, 2654208 }, new int[]{ 54, 67, 24, 2644992, 2654208 }, new int[]{ 61, 67, 24, 2644992, 2654208 }, new int[]{ 70, 67, 24, 2644992, 2654208 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 68, 24, 2663424, 2681856 }, new int[]{ 70, 68, 24, 2663424, 2681856 }, new int[]{ 85, 127, 24, 2663424, 2681856 }, new int[]{ 54, 68, 24, 2663424, 2681856 } });
		Song.Add(new List<int[]>() { new int[]{ 54, 64, 24, 2690048, 2699264 }, new int[]{ 61, 64, 24, 2690048, 2699264 }, new int[]{ 85, 127, 24, 2690048, 2699264 }, new int[]{ 70, 64, 24, 2690048, 2699264 } });
		Song.Add(new List<int[]>() { new int[]{ 63, 67, 24, 2699264, 2717696 }, new int[]{ 70, 67, 24, 2699264, 2717696 }, new int[]{ 85, 127, 24, 2699264, 2717696 }, new int[]{ 78, 67, 24, 2699264, 2717696 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 2717696, 2726912 }, new int[]{ 63, 59, 24, 2717696, 2726912 }, new int[]{ 70, 59, 24, 2717696, 2726912 }, new int[]{ 78, 59, 24, 2717696, 2726912 } });
		Song.Add(new List<int[]>() { new int[]{ 63, 67, 24, 2726912, 2744320 }, new int[]{ 70, 67, 24, 2726912, 2744320 }, new int[]{ 85, 127, 24, 2726912, 2744320 }, new int[]{ 78, 67, 24, 2726912, 2744320 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 2744320, 2753536 }, new int[]{ 63, 62, 24, 2744320, 2762752 }, new int[]{ 70, 62, 24, 2744320, 2762752 }, new int[]{ 78, 62, 24, 2744320, 2762752 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 2762752, 2771968 }, new int[]{ 63, 67, 24, 2762752, 2771968 }, new int[]{ 70, 67, 24, 2762752, 2771968 }, new int[]{ 78, 67, 24, 2762752, 2771968 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 2771968, 2789376 }, new int[]{ 63, 67, 24, 2771968, 2789376 }, new int[]{ 71, 67, 24, 2771968, 2789376 }, new int[]{ 56, 67, 24, 2771968, 2789376 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 2789376, 2798592 }, new int[]{ 56, 60, 24, 2789376, 2798592 }, new int[]{ 63, 60, 24, 2789376, 2798592 }, new int[]{ 71, 60, 24, 2789376, 2798592 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 2798592, 2816000 }, new int[]{ 63, 67, 24, 2798592, 2816000 }, new int[]{ 71, 67, 24, 2798592, 2816000 }, new int[]{ 56, 67, 24, 2798592, 2816000 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 2816000, 2834432 }, new int[]{ 63, 67, 24, 2816000, 2834432 }, new int[]{ 71, 67, 24, 2816000, 2834432 }, new int[]{ 56, 67, 24, 2816000, 2834432 } });
		// The 83 entry runs from 2834432 to 2879488 (45056). It lasts through the whole of the
		// next three-array group and ends where the group after that begins.
		Song.Add(new List<int[]>() { new int[]{ 68, 70, 24, 2834432, 2861056 }, new int[]{ 76, 70, 24, 2834432, 2861056 }, new int[]{ 83, 127, 24, 2834432, 2879488 }, new int[]{ 61, 70, 24, 2834432, 2861056 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 61, 24, 2861056, 2879488 }, new int[]{ 68, 61, 24, 2861056, 2879488 }, new int[]{ 76, 61, 24, 2861056, 2879488 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 61, 24, 2879488, 2897920 }, new int[]{ 68, 61, 24, 2879488, 2897920 }, new int[]{ 76, 61, 24, 2879488, 2897920 } });
		// Two waves again: 2897920 to 2902016 (4096), then 2902016 to 2906112 (4096). The second
		// wave puts the 127 entry first rather than second value 62 entries.
		Song.Add(new List<int[]>() { new int[]{ 80, 127, 24, 2897920, 2902016 }, new int[]{ 61, 62, 24, 2897920, 2902016 }, new int[]{ 68, 62, 24, 2897920, 2902016 }, new int[]{ 76, 62, 24, 2897920, 2902016 }, new int[]{ 82, 127, 24, 2902016, 2906112 }, new int[]{ 68, 64, 24, 2902016, 2906112 }, new int[]{ 76, 64, 24, 2902016, 2906112 }, new int[]{ 61, 64, 24, 2902016, 2906112 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 2906112, 2915328 }, new int[]{ 54, 72, 24, 2906112, 2933760 }, new int[]{ 61, 72, 24, 2906112, 2933760 }, new int[]{ 70, 72, 24, 2906112, 2933760 } });
		// The two waves are 2933760 to 2937856 (4096) and 2937856 to 2942976 (5120). Both use
		// second value 100 for the top entry and 63 for the other three.
		Song.Add(new List<int[]>() { new int[]{ 80, 100, 24, 2933760, 2937856 }, new int[]{ 61, 63, 24, 2933760, 2937856 }, new int[]{ 70, 63, 24, 2933760, 2937856 }, new int[]{ 54, 63, 24, 2933760, 2937856 }, new int[]{ 82, 100, 24, 2937856, 2942976 }, new int[]{ 61, 63, 24, 2937856, 2942976 }, new int[]{ 70, 63, 24, 2937856, 2942976 }, new int[]{ 54, 63, 24, 2937856, 2942976 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 67, 24, 2942976, 2960384 }, new int[]{ 70, 67, 24, 2942976, 2960384 }, new int[]{ 83, 100, 24, 2942976, 2960384 }, new int[]{ 54, 67, 24, 2942976, 2960384 } });
		Song.Add(new List<int[]>() { new int[]{ 88, 127, 24, 2960384, 2978816 }, new int[]{ 61, 67, 24, 2960384, 2978816 }, new int[]{ 70, 67, 24, 2960384, 2978816 }, new int[]{ 54, 67, 24, 2960384, 2978816 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 67, 24, 2978816, 2987008 }, new int[]{ 70, 67, 24, 2978816, 2987008 }, new int[]{ 87, 127, 24, 2978816, 2987008 }, new int[]{ 54, 67, 24, 2978816, 2987008 } });
		Song.Add(new List<int[]>() { new int[]{ 54, 67, 24, 2987008, 3005440 }, new int[]{ 61, 67, 24, 2987008, 3005440 }, new int[]{ 85, 127, 24, 2987008, 3005440 }, new int[]{ 69, 67, 24, 2987008, 3005440 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 61, 24, 3005440, 3023872 }, new int[]{ 69, 61, 24, 3005440, 3023872 }, new int[]{ 85, 127, 24, 3005440, 3023872 }, new int[]{ 54, 61, 24, 3005440, 3023872 } });
		Song.Add(new List<int[]>() { new int[]{ 54, 61, 24, 3023872, 3032064 }, new int[]{ 61, 61, 24, 3023872, 3032064 }, new int[]{ 85, 127, 24, 3023872, 3032064 }, new int[]{ 69, 61, 24, 3023872, 3032064 } });
		Song.Add(new List<int[]>() { new int[]{ 54, 64, 24, 3032064, 3041280 }, new int[]{ 61, 64, 24, 3032064, 3041280 }, new int[]{ 83, 127, 24, 3032064, 3041280 }, new int[]{ 69, 64, 24, 3032064, 3041280 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 3041280, 3050496 }, new int[]{ 54, 67, 24, 3041280, 3050496 }, new int[]{ 61, 67, 24, 3041280, 3050496 }, new int[]{ 69, 67, 24, 3041280, 3050496 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 72, 24, 3050496, 3077120 }, new int[]{ 66, 72, 24, 3050496, 3077120 }, new int[]{ 87, 127, 24, 3050496, 3077120 }, new int[]{ 75, 72, 24, 3050496, 3077120 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 67, 24, 3077120, 3095552 }, new int[]{ 66, 67, 24, 3077120, 3095552 }, new int[]{ 75, 67, 24, 3077120, 3095552 } });
		// Index-0 value 90 is the highest in the table; it appears again in the groups starting at
		// 3374080, 3608576 and 3851264. This group ends at 3104768 and the next starts at 3113984,
		// 9216 later.
		Song.Add(new List<int[]>() { new int[]{ 59, 64, 24, 3095552, 3104768 }, new int[]{ 66, 64, 24, 3095552, 3104768 }, new int[]{ 90, 127, 24, 3095552, 3104768 }, new int[]{ 75, 64, 24, 3095552, 3104768 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 3113984, 3122176 }, new int[]{ 59, 67, 24, 3113984, 3122176 }, new int[]{ 66, 67, 24, 3113984, 3122176 }, new int[]{ 75, 67, 24, 3113984, 3122176 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 69, 24, 3122176, 3140608 }, new int[]{ 68, 69, 24, 3122176, 3140608 }, new int[]{ 87, 127, 24, 3122176, 3140608 }, new int[]{ 52, 69, 24, 3122176, 3140608 } });
		Song.Add(new List<int[]>() { new int[]{ 52, 63, 24, 3140608, 3149824 }, new int[]{ 59, 63, 24, 3140608, 3149824 }, new int[]{ 83, 127, 24, 3140608, 3149824 }, new int[]{ 68, 63, 24, 3140608, 3149824 } });
		Song.Add(new List<int[]>() { new int[]{ 52, 63, 24, 3149824, 3158016 }, new int[]{ 59, 63, 24, 3149824, 3158016 }, new int[]{ 83, 127, 24, 3149824, 3158016 }, new int[]{ 68, 63, 24, 3149824, 3158016 } });
		Song.Add(new List<int[]>() { new int[]{ 80, 127, 24, 3158016, 3167232 }, new int[]{ 52, 62, 24, 3158016, 3167232 }, new int[]{ 59, 62, 24, 3158016, 3167232 }, new int[]{ 68, 62, 24, 3158016, 3167232 } });
		Song.Add(new List<int[]>() { new int[]{ 52, 63, 24, 3167232, 3176448 }, new int[]{ 59, 63, 24, 3167232, 3176448 }, new int[]{ 80, 127, 24, 3167232, 3176448 }, new int[]{ 68, 63, 24, 3167232, 3176448 } });
		Song.Add(new List<int[]>() { new int[]{ 88, 127, 24, 3176448, 3185664 }, new int[]{ 52, 63, 24, 3176448, 3185664 }, new int[]{ 59, 63, 24, 3176448, 3185664 }, new int[]{ 68, 63, 24, 3176448, 3185664 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 3185664, 3194880 }, new int[]{ 52, 69, 24, 3185664, 3194880 }, new int[]{ 59, 69, 24, 3185664, 3194880 }, new int[]{ 68, 69, 24, 3185664, 3194880 } });
		// The 85 entry ends at 3212288, while the others run to 3221504, the next group's start.
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 3194880, 3212288 }, new int[]{ 61, 70, 24, 3194880, 3221504 }, new int[]{ 70, 70, 24, 3194880, 3221504 }, new int[]{ 54, 70, 24, 3194880, 3221504 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 3221504, 3230720 }, new int[]{ 54, 61, 24, 3221504, 3230720 }, new int[]{ 61, 61, 24, 3221504, 3230720 }, new int[]{ 70, 61, 24, 3221504, 3230720 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 3239936, 3257344 }, new int[]{ 61, 70, 24, 3239936, 3257344 }, new int[]{ 70, 70, 24, 3239936, 3257344 }, new int[]{ 54, 70, 24, 3239936, 3257344 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 3266560, 3275776 }, new int[]{ 61, 60, 24, 3266560, 3275776 }, new int[]{ 70, 60, 24, 3266560, 3275776 }, new int[]{ 54, 60, 24, 3266560, 3275776 } });
		Song.Add(new List<int[]>() { new int[]{ 70, 71, 24, 3275776, 3293184 }, new int[]{ 78, 71, 24, 3275776, 3293184 }, new int[]{ 85, 127, 24, 3275776, 3293184 }, new int[]{ 63, 71, 24, 3275776, 3293184 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 127, 24, 3293184, 3302400 }, new int[]{ 70, 60, 24, 3293184, 3302400 }, new int[]{ 78, 60, 24, 3293184, 3302400 }, new int[]{ 63, 60, 24, 3293184, 3302400 } });
		Song.Add(new List<int[]>() { new int[]{ 70, 67, 24, 3302400, 3320832 }, new int[]{ 78, 67, 24, 3302400, 3320832 }, new int[]{ 85, 127, 24, 3302400, 3320832 }, new int[]{ 63, 67, 24, 3302400, 3320832 } });
		Song.Add(new List<int[]>() { new int[]{ 63, 67, 24, 3320832, 3338240 }, new int[]{ 70, 67, 24, 3320832, 3338240 }, new int[]{ 87, 127, 24, 3320832, 3329024 }, new int[]{ 78, 67, 24, 3320832, 3338240 } });
		// The 88 entry ends at 3374080, 4096 later than the other three at 3369984. 3374080 is
		// exactly where the next group begins, so the other arrays leave a 4096 gap behind them.
		Song.Add(new List<int[]>() { new int[]{ 63, 71, 24, 3338240, 3369984 }, new int[]{ 71, 71, 24, 3338240, 3369984 }, new int[]{ 88, 127, 24, 3338240, 3374080 }, new int[]{ 56, 71, 24, 3338240, 3369984 } });
		Song.Add(new List<int[]>() { new int[]{ 56, 71, 24, 3374080, 3392512 }, new int[]{ 63, 71, 24, 3374080, 3392512 }, new int[]{ 90, 127, 24, 3374080, 3383296 }, new int[]{ 71, 71, 24, 3374080, 3392512 } });
		Song.Add(new List<int[]>() { new int[]{ 56, 60, 24, 3392512, 3401728 }, new int[]{ 63, 60, 24, 3392512, 3401728 }, new int[]{ 87, 127, 24, 3392512, 3401728 }, new int[]{ 71, 60, 24, 3392512, 3401728 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 3401728, 3410944 }, new int[]{ 61, 68, 24, 3401728, 3410944 }, new int[]{ 68, 68, 24, 3401728, 3410944 }, new int[]{ 76, 68, 24, 3401728, 3410944 } });
		// Two waves of very different lengths: 3410944 to 3415040 (4096), then 3415040 to 3454976
		// (39936). The value 83 appears in both waves with second value 127.
		Song.Add(new List<int[]>() { new int[]{ 61, 66, 24, 3410944, 3415040 }, new int[]{ 68, 66, 24, 3410944, 3415040 }, new int[]{ 83, 127, 24, 3410944, 3415040 }, new int[]{ 76, 66, 24, 3410944, 3415040 }, new int[]{ 83, 127, 24, 3415040, 3454976 }, new int[]{ 61, 69, 24, 3415040, 3454976 }, new int[]{ 68, 69, 24, 3415040, 3454976 }, new int[]{ 76, 69, 24, 3415040, 3454976 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 60, 24, 3454976, 3473408 }, new int[]{ 68, 60, 24, 3454976, 3473408 }, new int[]{ 76, 60, 24, 3454976, 3473408 } });
		// The 87 entry is 13312 wide (3482624 to 3495936), while the other three are 17408 wide
		// and end at 3500032, the next group's start.
		Song.Add(new List<int[]>() { new int[]{ 87, 100, 24, 3482624, 3495936 }, new int[]{ 61, 71, 24, 3482624, 3500032 }, new int[]{ 68, 71, 24, 3482624, 3500032 }, new int[]{ 76, 71, 24, 3482624, 3500032 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 64, 24, 3500032, 3518464 }, new int[]{ 68, 64, 24, 3500032, 3518464 }, new int[]{ 87, 100, 24, 3500032, 3509248 }, new int[]{ 76, 64, 24, 3500032, 3518464 } });
		Song.Add(new List<int[]>() { new int[]{ 80, 100, 24, 3518464, 3527680 }, new int[]{ 61, 61, 24, 3518464, 3536896 }, new int[]{ 68, 61, 24, 3518464, 3536896 }, new int[]{ 76, 61, 24, 3518464, 3536896 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 100, 24, 3536896, 3554304 }, new int[]{ 61, 67, 24, 3536896, 3554304 }, new int[]{ 68, 67, 24, 3536896, 3554304 }, new int[]{ 76, 67, 24, 3536896, 3554304 } });
		// Two waves: 3554304 to 3559424 (5120), then 3559424 to 3563520 (4096). The non-127
		// entries keep second value 61 in both.
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 3554304, 3559424 }, new int[]{ 68, 61, 24, 3554304, 3559424 }, new int[]{ 76, 61, 24, 3554304, 3559424 }, new int[]{ 61, 61, 24, 3554304, 3559424 }, new int[]{ 85, 127, 24, 3559424, 3563520 }, new int[]{ 61, 61, 24, 3559424, 3563520 }, new int[]{ 68, 61, 24, 3559424, 3563520 }, new int[]{ 76, 61, 24, 3559424, 3563520 } });
		Song.Add(new List<int[]>() { new int[]{ 86, 127, 24, 3563520, 3572736 }, new int[]{ 64, 68, 24, 3563520, 3572736 }, new int[]{ 73, 68, 24, 3563520, 3572736 }, new int[]{ 57, 68, 24, 3563520, 3572736 } });
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 3572736, 3581952 }, new int[]{ 64, 65, 24, 3572736, 3581952 }, new int[]{ 73, 65, 24, 3572736, 3581952 }, new int[]{ 57, 65, 24, 3572736, 3581952 } });
		Song.Add(new List<int[]>() { new int[]{ 64, 63, 24, 3581952, 3590144 }, new int[]{ 73, 63, 24, 3581952, 3590144 }, new int[]{ 83, 127, 24, 3581952, 3590144 }, new int[]{ 57, 63, 24, 3581952, 3590144 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 3590144, 3599360 }, new int[]{ 57, 67, 24, 3590144, 3608576 }, new int[]{ 64, 67, 24, 3590144, 3608576 }, new int[]{ 73, 67, 24, 3590144, 3608576 } });
		Song.Add(new List<int[]>() { new int[]{ 90, 127, 24, 3608576, 3617792 }, new int[]{ 64, 73, 24, 3608576, 3617792 }, new int[]{ 73, 73, 24, 3608576, 3617792 }, new int[]{ 57, 73, 24, 3608576, 3617792 } });
		// The 85 entry is 22528 wide, while the others are 36864 wide (3625984 to 3662848). The
		// next group starts at 3662848.
		Song.Add(new List<int[]>() { new int[]{ 85, 127, 24, 3625984, 3648512 }, new int[]{ 61, 72, 24, 3625984, 3662848 }, new int[]{ 70, 72, 24, 3625984, 3662848 }, new int[]{ 54, 72, 24, 3625984, 3662848 } });
		// Two arrays that are identical except for their pair, back to back at 3662848 to 3666944
		// and 3666944 to 3671040 (4096 each). They stay as separate items rather than being merged
		// into one.
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 3662848, 3666944 }, new int[]{ 83, 127, 24, 3666944, 3671040 } });
		// This single continues 83 straight on from 3671040. The following singles start after
		// gaps of 5120 (3680256 to 3685376 and 3693568 to 3698688), smaller than the 9216 gaps
		// elsewhere.
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 3671040, 3680256 } });
		Song.Add(new List<int[]>() { new int[]{ 82, 127, 24, 3685376, 3693568 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 127, 24, 3698688, 3707904 } });
		Song.Add(new List<int[]>() { new int[]{ 52, 67, 24, 3707904, 3734528 }, new int[]{ 59, 67, 24, 3707904, 3734528 }, new int[]{ 85, 127, 24, 3707904, 3734528 }, new int[]{ 68, 67, 24, 3707904, 3734528 } });
		Song.Add(new List<int[]>() { new int[]{ 52, 67, 24, 3734528, 3738624 }, new int[]{ 59, 67, 24, 3734528, 3738624 }, new int[]{ 87, 127, 24, 3734528, 3738624 }, new int[]{ 68, 67, 24, 3734528, 3738624 }, new int[]{ 85, 127, 24, 3738624, 3743744 }, new int[]{ 52, 67, 24, 3738624, 3743744 }, new int[]{ 59, 67, 24, 3738624, 3743744 }, new int[]{ 68, 67, 24, 3738624, 3743744 } });
		// The 83 entry lasts from 3743744 to 3815424 (71680). It runs through the next five groups
		// and ends exactly where the group starting at 3815424 begins.
		Song.Add(new List<int[]>() { new int[]{ 52, 67, 24, 3743744, 3752960 }, new int[]{ 59, 67, 24, 3743744, 3752960 }, new int[]{ 83, 127, 24, 3743744, 3815424 }, new int[]{ 68, 67, 24, 3743744, 3752960 } });
		// Each group from 3752960 to 3806208 has three arrays, all with second values below 100.
		// Each group starts and ends inside the span of the long 83 entry.
		Song.Add(new List<int[]>() { new int[]{ 52, 60, 24, 3752960, 3761152 }, new int[]{ 59, 60, 24, 3752960, 3761152 }, new int[]{ 68, 60, 24, 3752960, 3761152 } });
		Song.Add(new List<int[]>() { new int[]{ 59, 67, 24, 3761152, 3779584 }, new int[]{ 68, 67, 24, 3761152, 3779584 }, new int[]{ 52, 67, 24, 3761152, 3779584 } });
		// Even under that long entry there is a gap among the three-array groups: 3779584 to
		// 3788800 is 9216.
		Song.Add(new List<int[]>() { new int[]{ 61, 57, 24, 3788800, 3796992 }, new int[]{ 70, 57, 24, 3788800, 3796992 }, new int[]{ 54, 57, 24, 3788800, 3796992 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 64, 24, 3796992, 3806208 }, new int[]{ 71, 64, 24, 3796992, 3806208 }, new int[]{ 54, 64, 24, 3796992, 3806208 } });
		Song.Add(new List<int[]>() { new int[]{ 54, 58, 24, 3806208, 3815424 }, new int[]{ 61, 58, 24, 3806208, 3815424 }, new int[]{ 70, 58, 24, 3806208, 3815424 } });
		// This group is the first after the long 83 entry ends. Its top entry uses second value
		// 100 again, after the 127 entries of the previous stretch.
		Song.Add(new List<int[]>() { new int[]{ 85, 100, 24, 3815424, 3824640 }, new int[]{ 54, 69, 24, 3815424, 3824640 }, new int[]{ 61, 69, 24, 3815424, 3824640 }, new int[]{ 70, 69, 24, 3815424, 3824640 } });
		Song.Add(new List<int[]>() { new int[]{ 78, 100, 24, 3824640, 3833856 }, new int[]{ 54, 58, 24, 3824640, 3833856 }, new int[]{ 61, 58, 24, 3824640, 3833856 }, new int[]{ 70, 58, 24, 3824640, 3833856 } });
		Song.Add(new List<int[]>() { new int[]{ 87, 100, 24, 3833856, 3842048 }, new int[]{ 63, 67, 24, 3833856, 3842048 }, new int[]{ 70, 67, 24, 3833856, 3842048 }, new int[]{ 54, 67, 24, 3833856, 3842048 } });
		Song.Add(new List<int[]>() { new int[]{ 78, 100, 24, 3842048, 3851264 }, new int[]{ 54, 61, 24, 3842048, 3851264 }, new int[]{ 61, 61, 24, 3842048, 3851264 }, new int[]{ 70, 61, 24, 3842048, 3851264 } });
		// Index-0 value 90 appears here for the last time, with second value 100. Everywhere else
		// it appears, the second value is 127.
		Song.Add(new List<int[]>() { new int[]{ 90, 100, 24, 3851264, 3869696 }, new int[]{ 70, 69, 24, 3851264, 3869696 }, new int[]{ 78, 69, 24, 3851264, 3869696 }, new int[]{ 63, 69, 24, 3851264, 3869696 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 100, 24, 3869696, 3878912 }, new int[]{ 70, 61, 24, 3869696, 3878912 }, new int[]{ 78, 61, 24, 3869696, 3878912 }, new int[]{ 63, 61, 24, 3869696, 3878912 } });
		// The 82 entry ends at 3896320, 9216 later than the other three at 3887104. The next group
		// starts at 3896320.
		Song.Add(new List<int[]>() { new int[]{ 70, 61, 24, 3878912, 3887104 }, new int[]{ 78, 61, 24, 3878912, 3887104 }, new int[]{ 82, 100, 24, 3878912, 3896320 }, new int[]{ 63, 61, 24, 3878912, 3887104 } });
		Song.Add(new List<int[]>() { new int[]{ 83, 100, 24, 3896320, 3905536 }, new int[]{ 70, 63, 24, 3896320, 3905536 }, new int[]{ 78, 63, 24, 3896320, 3905536 }, new int[]{ 63, 63, 24, 3896320, 3905536 } });
		// The previous group ended at 3905536 and this one starts at 3914752, a 9216 gap.
		Song.Add(new List<int[]>() { new int[]{ 63, 64, 24, 3914752, 3932160 }, new int[]{ 71, 64, 24, 3914752, 3932160 }, new int[]{ 85, 100, 24, 3914752, 3932160 }, new int[]{ 56, 64, 24, 3914752, 3932160 } });
		Song.Add(new List<int[]>() { new int[]{ 56, 69, 24, 3932160, 3941376 }, new int[]{ 63, 69, 24, 3932160, 3941376 }, new int[]{ 85, 100, 24, 3932160, 3941376 }, new int[]{ 71, 69, 24, 3932160, 3941376 } });
		Song.Add(new List<int[]>() { new int[]{ 63, 64, 24, 3941376, 3950592 }, new int[]{ 71, 64, 24, 3941376, 3950592 }, new int[]{ 83, 100, 24, 3941376, 3950592 }, new int[]{ 56, 64, 24, 3941376, 3950592 } });
		Song.Add(new List<int[]>() { new int[]{ 56, 63, 24, 3950592, 3968000 }, new int[]{ 63, 63, 24, 3950592, 3968000 }, new int[]{ 82, 100, 24, 3950592, 3968000 }, new int[]{ 71, 63, 24, 3950592, 3968000 } });
		// The arrays here end at 3982336, and the next group starts at 3995648, a gap of 13312.
		// The 83 entry ends even earlier, at 3977216.
		Song.Add(new List<int[]>() { new int[]{ 56, 71, 24, 3968000, 3982336 }, new int[]{ 63, 71, 24, 3968000, 3982336 }, new int[]{ 83, 100, 24, 3968000, 3977216 }, new int[]{ 71, 71, 24, 3968000, 3982336 } });
		Song.Add(new List<int[]>() { new int[]{ 80, 100, 24, 3995648, 4013056 }, new int[]{ 61, 62, 24, 3995648, 4013056 }, new int[]{ 68, 62, 24, 3995648, 4013056 }, new int[]{ 76, 62, 24, 3995648, 4013056 } });
		Song.Add(new List<int[]>() { new int[]{ 61, 63, 24, 4013056, 4022272 }, new int[]{ 68, 63, 24, 4013056, 4022272 }, new int[]{ 83, 100, 24, 4013056, 4022272 }, new int[]{ 76, 63, 24, 4013056, 4022272 } });
		Song.Add(new List<int[]>() { new int[]{ 82, 100, 24, 4022272, 4031488 }, new int[]{ 63, 66, 24, 4022272, 4031488 }, new int[]{ 70, 66, 24, 4022272, 4031488 }, new int[]{ 78, 66, 24, 4022272, 4031488 } });
		// The groups near the end are separated by gaps: 4031488 to 4040704 is 9216, and 4049920
		// to 4058112 is 8192.
		Song.Add(new List<int[]>() { new int[]{ 83, 100, 24, 4040704, 4049920 }, new int[]{ 64, 68, 24, 4040704, 4049920 }, new int[]{ 71, 68, 24, 4040704, 4049920 }, new int[]{ 80, 68, 24, 4040704, 4049920 } });
		Song.Add(new List<int[]>() { new int[]{ 82, 71, 24, 4058112, 4067328 }, new int[]{ 66, 71, 24, 4058112, 4067328 }, new int[]{ 85, 100, 24, 4058112, 4067328 }, new int[]{ 73, 71, 24, 4058112, 4067328 } });
		// Last group, starting 9216 after the previous one ends. Its end, 4085760, is the largest
		// fifth value in the table. No earlier array runs later, so this group's end is also the
		// end of the whole table.
		Song.Add(new List<int[]>() { new int[]{ 66, 73, 24, 4076544, 4085760 }, new int[]{ 85, 100, 24, 4076544, 4085760 }, new int[]{ 82, 73, 24, 4076544, 4085760 }, new int[]{ 73, 73, 24, 4076544, 4085760 } });
		
		// This is the only assignment to Data in the class. Once it runs, the static constructor
		// is complete and readers get all 249 groups.
		Data = Song;
	}
}
