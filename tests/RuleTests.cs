using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Ralsafen.Ikusei;
using UnityEngine;
using Xunit;
using M = Ralsafen.Data.Model.Master;
using U = Ralsafen.Data.Model.User;

/// <summary>The rules the game rests on, called directly in the test's own context.</summary>
public class RuleTests {
	const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

	static void Set(Type t, string name, object value, object target = null) {
		t.GetField(name, Any).SetValue(target, value);
	}
	static T Get<T>(Type t, string name, object target) {
		return (T)t.GetField(name, Any).GetValue(target);
	}

	// A new data folder, and the caches the tests touch emptied.
	static void Fresh() {
		EngineHost.SetPersistentDataPath(Directory.CreateTempSubdirectory("rule-test-").FullName);
		Set(typeof(PlayerPrefs), "store", null);
		Set(typeof(U.Ikusei), "_ikusei", null);
		Set(typeof(U.Reward), "_reward", null);
		Set(typeof(U.Header), "_header", null);
		Set(typeof(DebugScript), "_HiryoDebug", 1);
		Set(typeof(DebugScript), "_SlugsSec", 3600);
		MasterDataScript.isLoaded = false;
		UnityEngine.Random.InitState(1);
	}

	[Fact]
	public void MasterTablesLoadWithTheIdsCallersUseAndReloadOnlyWhenCleared() {
		Fresh();
		var music = M.Music.Data;
		Assert.True(MasterDataScript.isLoaded);
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, music.Select(m => m.id));
		Assert.Equal(new[] { 0, 1, 2 }, music.Where(m => m.is_free).Select(m => m.id));
		Assert.All(M.Shimeji.Data.Select((s, i) => (s, i)), p => Assert.Equal(p.i + 1, p.s.id));
		Assert.All(M.Eiyo.Data.Select((e, i) => (e, i)), p => Assert.Equal(p.i + 1, p.e.id));
		Assert.Equal(1, M.Kankyo.Data[0].id);
		Assert.NotEmpty(M.Kinsho.Data);
		// Song products name the song their subid points at; "\n" cells become line breaks.
		var songs = M.Shop.Data.Where(s => s.category == 4).ToList();
		Assert.NotEmpty(songs);
		Assert.All(songs, s => Assert.Contains(music.Single(m => m.id == s.subid).name, s.name));
		Assert.Contains("\n", M.Shop.Data[0].description);

		// While loaded the rows are kept; clearing the flag reloads them.
		var rows = typeof(M.MasterTable<M.Music>).GetField("rows", Any);
		rows.SetValue(null, new List<M.Music>());
		Assert.Empty(M.Music.Data);
		MasterDataScript.isLoaded = false;
		Assert.Equal(6, M.Music.Data.Count);
		Assert.True(MasterDataScript.isLoaded);
	}

	[Fact]
	public void SavedPrivateFieldsComeBackAndAMissingFileLoadsNull() {
		Fresh();
		Assert.Null(FileManager.Load<U.Ikusei>("ikusei"));
		Assert.Equal(0, U.Ikusei.Instance.KankyoId);
		var eat = DateTime.Now.AddMinutes(-95);
		U.Ikusei.Instance.Slugs.Add(new U.Slugs { id = 1, Next_Eat_date = eat });
		U.Ikusei.Instance.SaveTweeted(7);
		U.Ikusei.Instance.KankyoId = 2;
		U.Reward.Instance.SaveGot(3);

		Set(typeof(U.Ikusei), "_ikusei", null);
		Set(typeof(U.Reward), "_reward", null);
		Assert.Equal(2, U.Ikusei.Instance.KankyoId);
		Assert.True(U.Ikusei.Instance.IsTweeted(7));
		Assert.Equal(eat, U.Ikusei.Instance.Slugs.Single().Next_Eat_date);
		Assert.True(U.Reward.Instance.IsGot(3));
	}

	[Fact]
	public void ScoreStaticsClampAndCoinsCountStars() {
		ScoreController.Loops = 2;
		ScoreController.TapScore = 12.3f;
		Assert.Equal(312, ScoreController.Coins);
		ScoreController.TapScore = 12.7f;
		Assert.Equal(313, ScoreController.Coins);
		// Stars caps Loops at 3 and writes it back.
		ScoreController.Loops = 5;
		Assert.Equal(3, ScoreController.Stars);
		Assert.Equal(3, ScoreController.Loops);
		ScoreController.TapScore = -4;
		ScoreController.Score = -1;
		ScoreController.Loops = -1;
		Assert.Equal(0f, ScoreController.TapScore);
		Assert.Equal(0, ScoreController.Score);
		Assert.Equal(0, ScoreController.Loops);
		Assert.Equal(0, ScoreController.Coins);
	}

	[Fact]
	public void BedFiguresFollowTheEnvironmentAndRestTimeHasThreeFormats() {
		Fresh();
		// Environment 0 (master id 1) changes nothing.
		for (int k = 0; k < M.Kinsho.Data.Count; k++) {
			Assert.Equal(M.Kinsho.Data[k].completion_seconds, KinshoObject.CompletionSeconds(k));
			Assert.Equal(M.Kinsho.Data[k].change_rate_3, KinshoObject.ChangeRate3(k));
			Assert.Equal(M.Kinsho.Data[k].occurrence_total_number, KinshoObject.ShimejiNumber(k));
		}
		// Master id 2: rare chance +10.
		U.Ikusei.Instance.KankyoId = 1;
		Assert.Equal(15, KinshoObject.ChangeRate3(0));
		Assert.Equal(60, KinshoObject.CompletionSeconds(0));
		// Master id 3: 20% shorter, one more mushroom.
		U.Ikusei.Instance.KankyoId = 2;
		Assert.Equal(48, KinshoObject.CompletionSeconds(0));
		Assert.Equal(96, KinshoObject.CompletionSeconds(2));
		Assert.Equal(120, KinshoObject.OriginalSeconds(2));
		Assert.Equal(4, KinshoObject.ShimejiNumber(0));
		Assert.Equal(5, KinshoObject.ChangeRate3(0));

		Assert.Equal("あと01時間02分", KinshoObject.GetRestTime(3725));
		Assert.Equal("あと01時間00分", KinshoObject.GetRestTime(3600));
		Assert.Equal("あと59分59秒", KinshoObject.GetRestTime(3599));
		Assert.Equal("あと01分00秒", KinshoObject.GetRestTime(60));
		Assert.Equal("あと59秒", KinshoObject.GetRestTime(59));
		Assert.Equal("あと00秒", KinshoObject.GetRestTime(0));
	}

	// Runs the away catch-up with the quit time HOURS back; returns the parsed quit time.
	static DateTime Away(double hours) {
		var quit = DateTime.Now.AddHours(-hours).ToString();
		PlayerPrefs.SetString("quit", quit);
		typeof(SlugsObject).GetMethod("ProcessingSlugs", Any).Invoke(null, null);
		return DateTime.Parse(quit);
	}
	static int Ate(U.Slugs s) { return s.Shimeji.Sum(h => h.Qty); }

	[Fact]
	public void SlugsComeEveryEightHoursAwayAndEatInMealTimeOrder() {
		// Under eight hours, or no quit time at all: none come.
		Fresh();
		typeof(SlugsObject).GetMethod("ProcessingSlugs", Any).Invoke(null, null);
		Away(7.9);
		Assert.Empty(U.Ikusei.Instance.Slugs);

		// 17 hours, two wandering mushrooms: the first slug eats at 8h and 9h (hourly), the
		// second, come at 16h, finds nothing.
		Fresh();
		var ikusei = U.Ikusei.Instance;
		ikusei.Shimeji.AddRange(new[] { 1, 2 });
		var quit = Away(17);
		Assert.Equal(new[] { 1, 2 }, ikusei.Slugs.Select(s => s.id));
		Assert.Equal(new[] { 1, 2 }, ikusei.Slugs[0].Shimeji.Select(h => h.Id).OrderBy(i => i));
		Assert.Equal(quit.AddHours(10), ikusei.Slugs[0].Next_Eat_date);
		Assert.Empty(ikusei.Slugs[1].Shimeji);
		Assert.Equal(quit.AddHours(16), ikusei.Slugs[1].Next_Eat_date);
		Assert.Empty(ikusei.Shimeji);

		// 40 hours with one slug already there: two more (three in all), renumbered 1-3,
		// meals shared in time order: 10 mushrooms, first eats 8h-15h, both at 16h.
		Fresh();
		ikusei = U.Ikusei.Instance;
		ikusei.Slugs.Add(new U.Slugs { id = 9, Next_Eat_date = DateTime.Now.AddHours(1) });
		ikusei.Shimeji.AddRange(Enumerable.Repeat(3, 10));
		quit = Away(40);
		Assert.Equal(new[] { 1, 2, 3 }, ikusei.Slugs.Select(s => s.id));
		Assert.Equal(new[] { 0, 9, 1 }, ikusei.Slugs.Select(Ate));
		Assert.Equal(9, ikusei.Slugs[1].Shimeji.Single().Qty);
		Assert.Equal(quit.AddHours(17), ikusei.Slugs[1].Next_Eat_date);
		Assert.Equal(quit.AddHours(17), ikusei.Slugs[2].Next_Eat_date);

		// 10 hours, beds: at 8h the finished bed is eaten; at 9h nothing is ready, so the slug
		// waits for the next bed (done 30 minutes ago) and eats then; a bed not yet done is left.
		Fresh();
		ikusei = U.Ikusei.Instance;
		var done = new U.Area { Id = 0, KinshoId = 0, StartTime = DateTime.Now.AddDays(-1), CompletionSeconds = 60, OccurrenceQty = 1 };
		var later = new U.Area { Id = 1, KinshoId = 0, StartTime = DateTime.Now.AddHours(-1), CompletionSeconds = 1800, OccurrenceQty = 1 };
		var growing = new U.Area { Id = 2, KinshoId = 0, StartTime = DateTime.Now, CompletionSeconds = 3600, OccurrenceQty = 3 };
		ikusei._area.AddRange(new[] { done, later, growing });
		Away(10);
		var slug = ikusei.Slugs.Single();
		Assert.Equal(2, Ate(slug));
		Assert.All(slug.Shimeji, h => Assert.Contains(h.Id, new[] { 1, 2 }));
		Assert.Equal(0, done.OccurrenceQty);
		Assert.Equal(0, later.OccurrenceQty);
		Assert.Equal(3, growing.OccurrenceQty);
		Assert.Equal(later.StartTime.AddSeconds(1800 + 3600), slug.Next_Eat_date);
	}

	[Fact]
	public void TweetsAndRewardsCountOncePerDay() {
		Fresh();
		var ikusei = U.Ikusei.Instance;
		Assert.False(ikusei.IsTweeted(5));
		ikusei.SaveTweeted(5);
		Assert.True(ikusei.IsTweeted(5));
		Assert.False(ikusei.IsTweeted(6));
		Get<Dictionary<int, string>>(typeof(U.Ikusei), "RareTweeted", ikusei)[5] = DateTime.Now.AddDays(-1).ToShortDateString();
		Assert.False(ikusei.IsTweeted(5));

		var reward = U.Reward.Instance;
		Assert.False(reward.IsGot(1));
		reward.SaveGot(1);
		Assert.True(reward.IsGot(1));
		Assert.False(reward.IsGot(2));
		// A claim dated yesterday is not today's.
		Get<Dictionary<int, DateTime>>(typeof(U.Reward), "Got", reward)[1] = DateTime.Now.AddDays(-1);
		Assert.False(reward.IsGot(1));
	}
}
