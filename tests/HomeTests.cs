// The home screen, played from the "home" scene with typed commands; hearts and saved data are prepared in the data folder.
using System.IO;
using Xunit;

/// <summary>The home screen's buttons, news, song choice and song shop, played through the start's input.</summary>
public class HomeTests {
	// A first launch with that many hearts.
	static GameRun WithHearts(int hearts) {
		var run = GameRun.New();
		run.Save("header", "{\"_coin\":0,\"_heart\":" + hearts + "}");
		return run;
	}

	[Fact]
	public void HomeButtonsLoadTheGrowingAndRhythmGames() {
		var ikusei = GameRun.New().Play("home", "wait 1\nclick Ikusei\nwait 1\nshow\nquit\n");
		Assert.Contains("OnIkusei", ikusei);
		Assert.DoesNotContain("UI Root/MusicSelect", ikusei);
		var otoge = GameRun.New().Play("home", "wait 1\nclick Otoge\nwait 1\nshow\nquit\n", "--seed", "1");
		Assert.Contains("OnOtoge", otoge);
		Assert.DoesNotContain("UI Root/MusicSelect", otoge);
		Assert.Contains("StartKey(Clone)", otoge);
	}

	[Fact]
	public void NewsOpensTheTitledWebDialog() {
		var output = GameRun.New().Play("home", "wait 1\nclick News\nwait 0.5\nshow WebDialog(Clone)\nclick WebDialog(Clone)/Close\nwait 0.1\nshow\nquit\n");
		Assert.Contains("[OpenURL] http://news.example/news", output);
		Assert.Contains("UI Root/WebDialog(Clone)/Title  \"お知らせ\"", output);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "WebDialog\\(Clone\\)/Title"));
	}

	[Fact]
	public void SongChoiceShowsThePriceAndPlaySpendsHeartsOrRefuses() {
		var run = WithHearts(1);
		var output = run.Play("home", "wait 1\nshow Grid\nshow Hearts\nclick Right\nclick Right\nshow Hearts\nclick Play\nwait 1\nshow\nclick OK\nwait 1\nclick Left\nshow Hearts\nclick Play\nwait 1\nshow\nquit\n", "--seed", "1");
		// The free songs stand in the row, the first centred with its price of one heart.
		Assert.Contains("Grid/0  sprite cd_0\nUI Root/MusicSelect/ScrollView/Grid/1  sprite cd_1\nUI Root/MusicSelect/ScrollView/Grid/2  sprite cd_2\n> show Hearts\nUI Root/MusicSelect/Hearts  \"1\"", output);
		Assert.DoesNotContain("Grid/3", output);
		// The third costs two: refused, the home stays.
		Assert.Contains("> show Hearts\nUI Root/MusicSelect/Hearts  \"2\"\n> click Play\n> wait 1\n> show\nUI Root\n", output);
		Assert.Contains("Window/Label  \"ハートが足りません。\\nしめじを育成してハートをゲットしよう！\"", output);
		// The second costs one: spent, the rhythm game starts.
		Assert.Contains("> click Left\n> show Hearts\nUI Root/MusicSelect/Hearts  \"1\"", output);
		Assert.Contains("StartKey(Clone)", output);
		Assert.Contains("\"_heart\": 0", run.Saved("header"));
	}

	[Fact]
	public void ShopListsUnownedSongsAndBuyingReportsTheUnpaidFailure() {
		var output = GameRun.New().Play("home", "wait 1\nshow Shop\nclick Song3/Buy\nwait 0.5\nshow\nquit\n");
		Assert.Contains("UI Root/Shop/Song3/Name  \"星降る夜\"\nUI Root/Shop/Song3/Price  \"\"", output);
		Assert.Contains("UI Root/Shop/Song5/Name  \"月夜の舞踏会\"", output);
		Assert.DoesNotContain("Shop/Song0", output);
		Assert.Contains("GoogleIAB.purchaseProduct com.example.song3 -> 1", output);
		Assert.Contains("Warning: charging failure or cancellation: User canceled (1)", output);
		Assert.DoesNotContain("Grid/3", output);
		Assert.DoesNotContain("Filler", output);

		// Nothing left for sale: blank fillers under the ad item, no song item.
		var run = GameRun.New();
		run.Save("shop_music", "[]");
		var sold = run.Play("home", "wait 1\nshow Shop\nquit\n");
		Assert.Contains("UI Root/Shop/Filler1  sprite shop_item\nUI Root/Shop/Filler2  sprite shop_item\nUI Root/Shop/AdItem", sold);
		Assert.DoesNotContain("Shop/Song", sold);
	}

	[Fact]
	public void AlreadyOwnedRestoresTheSongFree() {
		var run = GameRun.New().Set("Stubs", "Prime31.GoogleIAB", "testPurchaseResponse", 7);
		var output = run.Play("home", "wait 1\nclick Song3/Buy\nwait 0.5\nshow\nquit\n");
		Assert.Contains("Window/Label  \"このアイテムは購入済みです\\n無料で再入手しました\"", output);
		Assert.Contains("UI Root/MusicSelect/ScrollView/Grid/3  sprite cd_3", output);
		Assert.DoesNotContain("Shop/Song3", output);
		Assert.Matches(@"\[\s*0,\s*1,\s*2,\s*3\s*\]", run.Saved("own_music"));
		Assert.Contains("Grid/3", run.Again().Play("home", "wait 1\nshow Grid\nquit\n"));

		// Owned but still for sale, on a visit home after the master data has loaded: moved over as the shop opens.
		var owned = GameRun.New();
		owned.Save("shop", "{\"Got\":[\"com.example.song3\"]}");
		var visit = owned.Play("debug", "wait 1\nscene home\nwait 1\nshow\nquit\n");
		Assert.DoesNotContain("Exception", visit);
		Assert.DoesNotContain("Shop/Song3", visit);
		Assert.Contains("Grid/3  sprite cd_3", visit);
	}

	[Fact]
	public void TheAdRewardsOnceADay() {
		var run = WithHearts(0);
		var output = run.Play("home", "wait 1\nclick Ad\nwait 0.5\nshow\nquit\n");
		Assert.Contains("Window/Label  \"今日の報酬を受け取りました。\"", output);
		Assert.DoesNotContain("AdItem", output.Substring(output.IndexOf("> click Ad")));
		Assert.Contains("\"_heart\": 1", run.Saved("header"));
		Assert.DoesNotContain("AdItem", run.Again().Play("home", "wait 1\nshow Shop\nquit\n"));
	}

	[Fact]
	public void TheQuizOpensTwiceADay() {
		var output = GameRun.New().Play("home", "wait 1\nclick Quiz\nshow QuizDialog(Clone)\nclick QuizDialog(Clone)/Close\nclick Quiz\nclick QuizDialog(Clone)/Close\nclick Quiz\nwait 0.5\nshow\nquit\n", "--seed", "1");
		Assert.Matches("QuizDialog\\(Clone\\)/Question  \"[^\"]+\"", output);
		Assert.Contains("Window/Label  \"クイズに答えられるのは1日2回までです。\"", output);
		Assert.DoesNotContain("QuizDialog(Clone)", output.Substring(output.LastIndexOf("> show")));
	}
}
