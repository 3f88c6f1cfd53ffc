/*
 * Plays the rhythm scene and its finish scene through scripted input with a fixed seed. A first
 * launch's listing tells where the awaited keys will be, and later launches with the same seed tap
 * them there. Some launches record audio to a WAV file, which is checked for loud samples. Score,
 * coins and hearts are read from the listings and the saved header.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The rhythm game and its results, played through the start's input.</summary>
public class RhythmGameTests {
	/// <summary>
	/// The opening every rhythm test shares: a tap at a fixed point after one second, then a
	/// listing that key positions are read from.
	/// </summary>
	const string Start = "wait 1\ntap 68 100\nwait 0.1\nshow\n";

	// The first unfaded "Key(Clone)" the last show lists is the awaited chord's key; a tap just above
	// its bottom hits it.
	static string TapAwaited(string shown) {
		// Only the last listing counts; the ordinal search matches "> show" exactly.
		var block = shown.Substring(shown.LastIndexOf("> show", StringComparison.Ordinal));
		var m = Regex.Match(block, @"^Key\(Clone\)  at (-?\d+) (-?\d+)\r?$", RegexOptions.Multiline);
		// A key listed at 270 850 gives "tap 270 910".
		return "tap " + m.Groups[1].Value + " " + (int.Parse(m.Groups[2].Value) + 60) + "\n";
	}

	static short Loudest(string wav) {
		// Skips the 44-byte canonical WAV header and reads the rest as 16-bit samples, two bytes
		// at a time; a trailing odd byte is left out.
		var bytes = File.ReadAllBytes(wav);
		short loudest = 0;
		for (int i = 44; i + 1 < bytes.Length; i += 2) loudest = Math.Max(loudest, Math.Abs(BitConverter.ToInt16(bytes, i)));
		return loudest;
	}

	[Fact]
	public void TapsOnTheAwaitedKeysScoreAndSoundAndATapBesideThemEndsTheGame() {
		var run = GameRun.New();
		var wav = Path.Combine(run.Data, "out.wav");
		// A seed 1 launch whose only job is to learn where the first awaited key sits for the next
		// launch.
		var first = run.Play("otoge-", Start + "quit\n", "--seed", "1");
		// The second launch plays on a stereo device: the mono synthesizer fills both channels.
		var stereo = run.Again();
		// The config is read, changed and stored back as a whole: if it is a struct, GetValue
		// hands out a boxed copy, and the field changes only through SetValue.
		var settings = stereo.LoadFromAssemblyName(new AssemblyName("Stubs")).GetType("UnityEngine.AudioSettings").GetField("config", BindingFlags.Static | BindingFlags.NonPublic);
		object config = settings.GetValue(null);
		var mode = config.GetType().GetField("speakerMode");
		mode.SetValue(config, Enum.Parse(mode.FieldType, "Stereo"));
		settings.SetValue(null, config);
		// One hit scores 1; the tap at 473 900 misses the keys and ends the game, and its Finish
		// screen is listed 2.5 seconds later.
		var played = stereo.Play("otoge-", Start + TapAwaited(first) + "wait 0.3\nshow ScoreController(Clone)\nshow\n"
			+ "tap 473 900\nwait 2.5\nshow Finish\nquit\n", "--seed", "1", "--wav", wav);
		Assert.Contains("\n1  at 270 916", played);
		Assert.True(Loudest(wav) > 1000);
		Assert.Contains("Finish/Score  \"1\"", played);
		Assert.DoesNotContain("Exception", played);
	}

	[Fact]
	public void AKeyPassingTheFloorEndsTheGameAfterTheKeysRunBackUp() {
		// Without taps the first key passes the floor, and the Finish screen shown after the keys
		// run back up scores 0.
		var output = GameRun.New().Play("otoge-", Start + "wait 1\nshow Game\nwait 3\nshow\nquit\n", "--seed", "1");
		Assert.Contains("Finish/Score  \"0\"", output);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void AutoplayPlaysTheKeysAtTheFloorWithNoInput() {
		var run = GameRun.New();
		var wav = Path.Combine(run.Data, "auto.wav");
		// Autoplay still has keys on screen after eight seconds and never reaches Finish, yet the
		// recording is loud.
		var output = run.Play("otoge-", Start + "wait 8\nshow\nquit\n", "--seed", "1", "--state", "autoplay", "--wav", wav);
		Assert.Contains("Key(Clone)", output.Substring(output.LastIndexOf("> show", StringComparison.Ordinal)));
		Assert.DoesNotContain("Finish", output);
		Assert.True(Loudest(wav) > 1000);
	}

	[Fact]
	public void RecordModeGroupsTheSongsNotesIntoChordsAndPrintsTheChart() {
		// Record mode on Song2 prints the song length and BPM, then each chord as a C# list of int
		// arrays, four chords in all.
		var output = GameRun.New().Play("otoge-", "wait 1\ngui Record Song\nquit\n", "--state", "playRecord", "--song", "Song2");
		Assert.Contains("Song length: 74844 BPM: 246", output);
		Assert.Contains("new List<int[]>(){new int[]{65,90,24,0,10240},new int[]{69,90,24,0,10240},new int[]{72,90,24,0,10240}}", output);
		// Pressed mid-song: the chord still sounding ends where the song was stopped.
		Assert.Contains("new List<int[]>(){new int[]{62,90,24,32256,40448},new int[]{65,90,24,32256,40448},new int[]{69,90,24,32256,40448}}}", output);
		Assert.Contains("chords count 4", output);
	}

	[Fact]
	public void PausingStopsTheSongAndResumingGoesOnAfterASecond() {
		var output = GameRun.New().Play("otoge-", Start + "pause\nwait 1\nshow\nresume\nwait 0.5\nshow\nwait 1\nshow\nquit\n", "--seed", "1");
		// Skip(2) drops the text before the first listing and Start's own listing. Each remaining
		// entry keeps the first key's line: after the pause, half a second after resume, and a
		// second later.
		var shows = output.Split("> show").Skip(2).Select(s => Regex.Match(s, @"^Key\(Clone\)  at .*$", RegexOptions.Multiline).Value).ToArray();
		Assert.Equal(shows[0], shows[1]);
		// The key stays put through the pause and through the first half second after resume,
		// since play goes on only a second after resuming; by the last listing it has moved.
		Assert.NotEqual(shows[1], shows[2]);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void ResultsAddTheCoinsEarnedToTheWallet() {
		var run = GameRun.New();
		var first = run.Play("otoge-", Start + "quit\n", "--seed", "1");
		// Seed 1 lays the keys out the same way on every launch, so the first key found in launch
		// one and the second found in launch two are both tapped in launch three.
		var played = run.Again().Play("otoge-", Start + TapAwaited(first) + "wait 0.2\nshow\nquit\n", "--seed", "1");
		var output = run.Again().Play("otoge-", Start + TapAwaited(first) + "wait 0.2\n" + TapAwaited(played) + "wait 0.3\ntap 473 900\nwait 2.5\nshow Finish\nquit\n", "--seed", "1");
		// Two hits earn one coin, which is added to the saved wallet.
		Assert.Contains("Finish/Coins  \"1\"", output);
		Assert.Contains("\"_coin\": 1", run.Saved("header"));
	}

	[Fact]
	public void ReplayIsRefusedShortOfHeartsAndAFinishedAdGivesTheRewardAndAFreeReplay() {
		var run = GameRun.New();
		var output = run.Play("finish", "wait 0.5\nclick ReplayButton\nwait 0.5\nshow DialogControl\nclick OK\nclick TweetButton\n"
			+ "click AdButton\nwait 0.5\nshow\nclick ReplayButton\nwait 1\nshow Game\nquit\n", "--seed", "9");
		Assert.Contains("\"ハートが足りません。\\nしめじを育成してハートをゲットしよう！\"", output);
		Assert.Contains("[OpenURL] https://twitter.com/intent/tweet?text=", output);
		Assert.Contains("\"今日の報酬を受け取りました。\"", output);
		Assert.Contains("\"_heart\": 1", run.Saved("header"));
		Assert.Matches(@"> show Game\s+Game", output);
	}
}
