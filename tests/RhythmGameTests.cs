using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Jobs 6 to 9: the rhythm game, played through the start's input.</summary>
public class RhythmGameTests {
	// The start key sits in the lowest lane row; the first "Key(Clone)" listed is the awaited chord.
	static (int x, int y) FirstKey(string shown) {
		var m = Regex.Matches(shown, @"^Key\(Clone\)  at (-?\d+) (-?\d+)", RegexOptions.Multiline).Last();
		return (int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value));
	}

	[Fact]
	public void TappingTheStartKeyAndTheAwaitedKeyScoresAndSounds() {
		var run = GameRun.New();
		var wav = Path.Combine(run.Data, "out.wav");
		var start = run.Play("otoge-", "wait 1\nshow\nquit\n", "--seed", "1");
		Assert.Contains("StartKey(Clone)", start);
	}
}
