/*
 * Drives the growing scene and its encyclopedia end to end. Each test seeds the save files through
 * GameRun.Save, feeds a script of wait, click, press and show commands to Play, and then checks
 * both the listed scene text and the files the game wrote back. run.Again() relaunches on the same
 * data folder, so a later launch sees what earlier ones saved. StartedAgo edits the saved plots
 * between launches to stand for time passing. Ids and counts in the growing and encyclopedia saves
 * are written XORed with Mask, so the expected values are built the same way.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The growing game and its encyclopedia, played through the start's input.</summary>
public class IkuseiTests {
	/// <summary>
	/// Saved ids and counts are stored XORed with this value; environment 2, for example, appears
	/// in the file as 2 ^ Mask.
	/// </summary>
	const int Mask = 1043915;
	/// <summary>
	/// Owns environment 0 and has it selected: 0 ^ Mask is Mask itself, so "_kankyo_id" holds the
	/// plain constant.
	/// </summary>
	const string Kankyo0 = "\"_kankyo_id\":1043915,\"Kankyo\":[{\"Id\":0,\"Qty\":1}]";

	/// <summary>
	/// Round-trip ("o") timestamp SECONDS before now, a form the saved StartTime fields take.
	/// </summary>
	static string Ago(double seconds) { return DateTime.Now.AddSeconds(-seconds).ToString("o"); }
	/// <summary>
	/// One growing plot as saved JSON, started now with three mushrooms and a rare chance of 5;
	/// PLOT is zero-based, so Bed(3, ...) is listed as Plot4.
	/// </summary>
	static string Bed(int plot, int kinsho, int seconds) {
		return "{\"Id\":" + plot + ",\"KinshoId\":" + kinsho + ",\"StartTime\":\"" + Ago(0) + "\",\"OccurrenceQty\":3,\"CompletionSeconds\":" + seconds + ",\"ChangeRate3\":5}";
	}
	// Sets the saved plots' start time back, as the wall clock passing between launches.
	static void StartedAgo(GameRun run, double seconds) {
		// Matches only the spaced "StartTime": " form the game writes when it saves, not the
		// compact form Bed builds, so a launch must have rewritten the file first; every plot's
		// start time is moved, not just one.
		run.Save("ikusei", Regex.Replace(run.Saved("ikusei"), "\"StartTime\": \"[^\"]*\"", "\"StartTime\": \"" + Ago(seconds) + "\""));
	}

	[Fact]
	public void TheFieldShowsThePlotsBoughtTheirBedsAndTheWanderingMushrooms() {
		var run = GameRun.New();
		run.Save("shop", "{\"Got\":[\"com.example.area4\"]}");
		run.Save("ikusei", "{" + Kankyo0 + ",\"Shimeji\":[2],\"_area\":[" + Bed(3, 1, 90) + "]}");
		// A 90-second plot read about two seconds in shows roughly 01分28秒, hence the [23] range
		// below; owning area4 shows Plot4 and no Plot5.
		var shown = run.Play("ikusei", "wait 2\nshow\nquit\n", "--seed", "1");
		Assert.Contains("Area/Plot4  sprite ground  [clickable]", shown);
		Assert.DoesNotContain("Plot5", shown);
		Assert.Contains("Plot4/Kinsho(Clone)  sprite base_02", shown);
		Assert.Matches("Plot4/Kinsho\\(Clone\\)/Time  \"あと01分[23]\\d秒\"", shown);
		Assert.Contains("Shimeji(Clone)/shimeji/Sprite  sprite simeji_02  [clickable]", shown);
		Assert.DoesNotContain("Exception", shown);
	}

	[Fact]
	public void BuyingABedSpendsCoinsRaisesTheCountAndIsRefusedWhenShort() {
		var run = GameRun.New();
		run.Save("header", "{\"_coin\":150}");
		// Starting with 150 coins, the first purchase leaves 50, so the second click on Item 0 is
		// short and gets the no-coins dialog instead of the confirm window.
		var shown = run.Play("ikusei", "wait 1\nclick KinshoButton\nwait 1\nclick Item 0\nwait 1\nshow Window(Clone)\nclick はい\nwait 1\nshow DialogControl\nclick OK\nclick Item 0\nwait 1\nshow Window(Clone)\nquit\n");
		Assert.Contains("ChangeWindow(Clone)/After  \"50\"", shown);
		Assert.Contains("Item 0/LabelHave  \"1個所持\"", shown);
		Assert.Contains("\"ふつうの菌床の所持数が\"", shown);
		Assert.Contains("\"コインが足りません。\\nリズムゲームを遊んでコインをゲットしよう！\"", shown);
		Assert.Contains("\"_coin\": 50", run.Saved("header"));
	}

	[Fact]
	public void APlacedBedCountsDownGrowsHalfwayAndReleasesItsMushroomsOrAnAdEndsIt() {
		var run = GameRun.New();
		run.Save("ikusei", "{" + Kankyo0 + ",\"Kinsho\":[{\"Id\":0,\"Qty\":1}]}");
		const string place = "wait 1\nclick Plot1\nwait 1\nclick Item 0\nwait 1\nclick はい\nwait 1\nshow Plot1\n";
		// Clicking Plot2 after the only bed was placed opens the placing dialog with nothing held.
		var placed = run.Play("ikusei", place + "click Plot2\nwait 1\nshow Area/Info/Title\nquit\n", "--seed", "1");
		// The bed's 60 seconds read as 01分00 or fifty-odd seconds, depending on how much of the
		// wait has passed.
		Assert.Matches("Plot1/Kinsho\\(Clone\\)/Time  \"あと(01分00|5\\d)秒\"", placed);
		Assert.Contains("\"菌床の配置\\n\\n\\n所持していません。\"", placed);
		// With this seed the plot offers an ad, which sets the growing time to nothing: the countdown is at
		// zero, and the plot finishes in the next real second.
		var ad = GameRun.New();
		ad.Save("ikusei", "{" + Kankyo0 + ",\"Kinsho\":[{\"Id\":0,\"Qty\":1}]}");
		// A separate data folder, so the ad run leaves alone the save that the later launches of
		// run rely on.
		var watched = ad.Play("ikusei", place + "click AdButton\nwait 1.1\nshow Plot1\nquit\n", "--seed", "1");
		Assert.Contains("Advertisement: an ad played: Finished", watched);
		Assert.Matches("Plot1/Kinsho\\(Clone\\)/Time  \"あと00秒\"|Plot1/Smoke", watched);

		// 40 of the bed's 60 seconds have passed, beyond the halfway point, so the relaunch shows
		// all three mushrooms half grown.
		StartedAgo(run, 40);
		var half = run.Again().Play("ikusei", "wait 1\nshow Plot1\nquit\n", "--seed", "1");
		Assert.Equal(3, Regex.Matches(half, "Kinsho\\(Clone\\)/Shimeji\\(Clone\\)/shimeji/Sprite  sprite simeji_half").Count);

		// Now past 60 seconds: the bed finishes right after launch, leaves smoke, releases its
		// three mushrooms into the field and disappears.
		StartedAgo(run, 70);
		var grown = run.Again().Play("ikusei", "wait 0.1\nshow Plot1\nwait 5\nshow Ikusei\nquit\n", "--seed", "1");
		Assert.Contains("Plot1/Smoke(Clone)  sprite ef_smork_01", grown);
		Assert.Equal(3, Regex.Matches(grown, "Object/Shimeji\\(Clone\\)/shimeji/Sprite  sprite simeji_0\\d  \\[clickable\\]").Count);
		Assert.DoesNotContain("Kinsho(Clone)", grown);
	}

	[Fact]
	public void FertiliserIsBoughtThenUsedOnAGrowingPlotWhichListsIt() {
		var run = GameRun.New();
		run.Save("header", "{\"_coin\":100}");
		run.Save("ikusei", "{" + Kankyo0 + ",\"_area\":[" + Bed(0, 0, 60) + "]}");
		// About eight seconds pass between the bed's start and the last show, which alone would
		// leave around 52 of the 60; a reading in the forties shows the fertiliser's cut, and the
		// plot then lists one fertiliser used.
		var shown = run.Play("ikusei", "wait 1\nclick EiyoButton\nwait 1\nclick Item 1\nwait 1\nclick はい\nwait 1\nshow Window(Clone)\nclick OK\nclick Close\nwait 1\nclick Kinsho(Clone)\nwait 1\nclick Item 0\nwait 1\nclick はい\nwait 2\nshow Plot1\nquit\n", "--seed", "1");
		Assert.Contains("\"時短肥料を\\n購入しました。\"", shown);
		Assert.Matches("Plot1/Kinsho\\(Clone\\)/Time  \"あと4\\d秒\"", shown);
		Assert.Contains("UsedEiyo/UsedEiyo(Clone)  sprite eiyou_02", shown);
		Assert.Contains("UsedEiyo/UsedEiyo(Clone)/Label  \"1\"", shown);
	}

	[Fact]
	public void AnEnvironmentIsBoughtAndSetAfterAskingToClearTheBedsAndShortensNewOnes() {
		var run = GameRun.New();
		run.Save("header", "{\"_coin\":2000}");
		run.Save("ikusei", "{" + Kankyo0 + ",\"Kinsho\":[{\"Id\":0,\"Qty\":1}],\"_area\":[" + Bed(0, 0, 60) + "]}");
		// 2000 coins buy environment 2 and leave 0. After two confirmations the window asks to
		// clear the placed bed, and the third はい agrees. A new bed then takes 48 seconds, the
		// figure RuleTests checks for this environment, shown here as 47 or 48.
		var shown = run.Play("ikusei", "wait 1\nclick KankyoButton\nwait 1\nclick Item 2\nwait 1\nclick はい\nwait 1\nclick はい\nwait 1\nshow Window(Clone)\nclick はい\nwait 1\nshow Plot1\nclick KankyoButton\nwait 1\nshow Item 2/Toggle\nclick Close\nwait 1\nclick Plot1\nwait 1\nclick Item 0\nwait 1\nclick はい\nwait 1\nshow Plot1\nquit\n", "--seed", "1");
		Assert.Contains("\"配置されている菌床があります。\\n撤去して環境を変更しても\\nよろしいですか?\"", shown);
		Assert.Contains("Item 2/Toggle/InUse/Label  \"使用中\"", shown);
		Assert.Matches("Plot1/Kinsho\\(Clone\\)/Time  \"あと4[78]秒\"", shown);
		Assert.Contains("\"_kankyo_id\": " + (2 ^ Mask), run.Saved("ikusei"));
		Assert.Contains("\"_coin\": 0", run.Saved("header"));
	}

	[Fact]
	public void APlotInTheShopIsUnpaidHereButAnAlreadyOwnedOneIsRestored() {
		var run = GameRun.New();
		// With no stub response set, the purchase fails as a user cancel and no plot is added.
		var unpaid = run.Play("ikusei", "wait 1\nclick ShopButton\nwait 1\nclick Item 0\nwait 1\nshow Ikusei/Ground/Area\nquit\n");
		Assert.Contains("課金失敗orキャンセル: User canceled (1)", unpaid);
		Assert.DoesNotContain("Plot4", unpaid);

		// The relaunch's stubbed store gets testPurchaseResponse 7, for which the shop reports the
		// plot as already bought and restores it for free.
		var owned = run.Again().Set("Stubs", "Prime31.GoogleIAB", "testPurchaseResponse", 7);
		var shown = owned.Play("ikusei", "wait 1\nclick ShopButton\nwait 1\nclick Item 0\nwait 1\nshow\nquit\n");
		Assert.Contains("\"このアイテムは購入済みです\\n無料で再入手しました\"", shown);
		Assert.Contains("Area/Plot4  sprite ground  [clickable]", shown);
		// With the fourth plot owned, the shop's first item moves on to the fifth.
		Assert.Contains("Item 0/LabelTitle  \"5番目の区画\"", shown);
		Assert.DoesNotContain("\"4番目の区画\"", shown);
	}

	[Fact]
	public void HarvestingSendsMushroomsToTheGoalForHeartsAndAsksToShareARareOne() {
		var run = GameRun.New();
		run.Save("ikusei", "{" + Kankyo0 + ",\"Shimeji\":[1,7]}");
		// Mushroom 7 is the golden one, and its harvest asks to tweet; accepting opens the tweet
		// URL. The two harvests show +4 and +1, and the header saves 5 hearts in all.
		var shown = run.Play("ikusei", "wait 1\npress Sprite\nwait 1\nshow Window(Clone)/Window/Label\nclick はい\nwait 3\nshow Heart(Clone)\npress Sprite\nwait 1\nshow DialogControl\nwait 2\nshow Ikusei\nquit\n", "--seed", "1");
		Assert.Contains("\"きんいろしめじを収穫しました。\\nTwitterに投稿して\\n追加のハートを受け取りましょう。\"", shown);
		Assert.Contains("[OpenURL] https://twitter.com/intent/tweet?text=", shown);
		Assert.Contains("Heart(Clone)/Label  \"+4\"", shown);
		Assert.Contains("Heart(Clone)/Label  \"+1\"", shown);
		// The listing right after the second press has DialogControl with no children, so the
		// ordinary mushroom asks nothing.
		Assert.Matches("> show DialogControl\\nDialogControl\\n>", shown.Replace("\r", ""));
		Assert.DoesNotContain("Shimeji(Clone)", shown.Substring(shown.LastIndexOf("> show Ikusei")));
		Assert.Contains("\"_heart\": 5", run.Saved("header"));
		var saved = run.Saved("ikusei");
		// Both harvested ids land in the encyclopedia save, XORed like the other ids.
		Assert.Contains("\"_id\": " + (1 ^ Mask), saved);
		Assert.Contains("\"_id\": " + (7 ^ Mask), saved);
	}

	[Fact]
	public void ASlugThatCameWhileAwayAteAndTappingItDrivesItOffShowingWhatItAte() {
		var run = GameRun.New();
		run.Save("ikusei", "{" + Kankyo0 + ",\"Shimeji\":[1,2]}");
		// Quit time 8.5 hours back, written with DateTime's default string form, as RuleTests'
		// Away writes it too.
		run.Save("playerprefs", "{\"ints\":{},\"floats\":{},\"strings\":{\"quit\":\"" + DateTime.Now.AddHours(-8.5).ToString() + "\"}}");
		var shown = run.Play("ikusei", "wait 1\nshow Ikusei/New Game Object\npress Namekuji(Clone)\nwait 1\nshow DialogControl\nwait 1\nshow Ikusei/New Game Object\nquit\n", "--seed", "1");
		// At 8.5 hours one slug comes and eats one of the two wandering mushrooms; the log also
		// reports that its next meal still lies ahead.
		Assert.Contains("8時間経過なので、1匹出現する", shown);
		Assert.Matches("ID1：うろうろしているしめじ\\([12]\\)を食べる", shown);
		Assert.Contains("まだ食べる時間じゃない next : ", shown);
		Assert.Contains("Namekuji(Clone)  sprite namekuji  [clickable]", shown);
		Assert.Contains("\"なめくじはしめじを\\n食べてしまっていたようです!\"", shown);
		Assert.Matches("New Game Object/simeji_0[12]/Count  \"x1\"", shown);
		var after = shown.Substring(shown.LastIndexOf("> show Ikusei"));
		Assert.DoesNotContain("Namekuji", after);
		Assert.Single(Regex.Matches(after, "Shimeji\\(Clone\\)/shimeji/Sprite "));
		// Driving the slug off also empties the saved slug list.
		Assert.Contains("\"Slugs\": []", run.Saved("ikusei"));
	}

	[Fact]
	public void TheEncyclopediaOpensOnlyDiscoveredMushroomsPagesAndGoesBack() {
		var run = GameRun.New();
		// The encyclopedia holds mushroom 7 only, harvested twice, with both id and total XORed
		// with Mask.
		run.Save("ikusei", "{" + Kankyo0 + ",\"Zukan\":[{\"_id\":" + (7 ^ Mask) + ",\"_first_harvest_date\":\"2024-05-06T10:00:00\",\"_total\":" + (2 ^ Mask) + "}]}");
		var shown = run.Play("ikusei_zukan", "wait 1\nclick Item 0\nclick Item 6\nwait 1\nshow Detail(Clone)\nclick 閉じる\nwait 1\nclick RightButton\nwait 1\nshow Zukan/Grid\nclick LeftButton\nwait 1\nshow Zukan/Grid\nclick ModoruButton\nwait 1\nshow\nquit\n");
		// Item 0 is undiscovered, so its click lands on nothing, while Item 6 (mushroom 7, since
		// ids run one above the index) opens its page.
		Assert.Contains("! Item 0 has no enabled collider", shown);
		Assert.Contains("Window/Title  \"きんいろしめじ\"", shown);
		Assert.Contains("Window/Description  \"金色にかがやくめずらしいしめじ。\\n見つけたらラッキー。\"", shown);
		Assert.Contains("Window/RightText  \"好き:お宝\\n嫌い:さび\\n発見日:\\n2024.05.06\\n収穫数:\\n2個\"", shown);
		// Right centres the second page (the first moves off to the left), left brings the first back.
		var pages = Regex.Matches(shown, "Zukan/Grid/Page\\(Clone\\)  at (-?\\d+) 480");
		// Pages sit 540 apart: -270 and 270 after Right, then 270 and 810 after Left.
		Assert.Equal(new[] { "-270", "270", "270", "810" }, new[] { pages[0].Groups[1].Value, pages[1].Groups[1].Value, pages[2].Groups[1].Value, pages[3].Groups[1].Value });
		// Modoru returns to the growing scene, whose encyclopedia button is listed.
		Assert.Contains("Ikusei/ZukanButton  sprite ZukanButton  [clickable]", shown);
	}
}
