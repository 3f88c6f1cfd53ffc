// The home scene ("home"): under a UI root scaled as NGUI's (960 pixels to two units), the buttons to the
// growing and rhythm games, the news button with its web dialog template, the song choice (a scroll view
// whose grid wraps and centres the CDs, the CD templates by song id, left, right, play, the heart price,
// the sound button), the song shop (an item per song id with its name, price and buy button, the ad item,
// the quiz button and dialog template), StoreInit, the StoreManager kept across scenes, the dialogs and
// the fade.
using Ralsafen.Ikusei;
using UnityEngine;
using static Build;

static partial class Scenes {
	// The songs' names as the shop items' labels hold them, by song id.
	static readonly string[] songNames = { "きのこの森", "しめじマーチ", "雨上がりのワルツ", "星降る夜", "ひだまりポルカ", "月夜の舞踏会" };

	static void Home() {
		var root = Obj("UI Root");
		root.transform.localScale = Vector3.one * (2f / 960);

		var home = Obj("Home", root.transform).AddComponent<HomeScript>();
		Button("Ikusei", home.transform, home, "OnIkusei", -120, -400);
		Button("Otoge", home.transform, home, "OnOtoge", 120, -400);

		// NewsSelect adds the web dialog to its parent, the root.
		var news = Obj("NewsSelect", root.transform).AddComponent<NewsSelect>();
		Button("News", news.transform, news, "OnNews", 200, 420);
		Set(news, "webDialog", WebDialog());

		var music = HomeMusic(root.transform);
		HomeShop(root.transform, music);

		Obj("StoreInit").AddComponent<StoreInit>();
		KeepStore();
		Dialogs();
		Fade();
	}

	/// <summary>The web dialog: its title, and a close button.</summary>
	static GameObject WebDialog() {
		var root = Prefab("WebDialog");
		var dialog = root.AddComponent<DialogObject>();
		Widget<UIWidget>("Frame", root.transform, 540, 872, 0, -44);
		Set(root.AddComponent<WebScript>(), "titleLabel", Label("Title", root.transform, "", 0, 400));
		Button("Close", root.transform, dialog, "OnCloseMe", 200, 400);
		return root;
	}

	/// <summary>The CDs stand on the grid under the scroll view, a thousand pixels apart; the scene starts
	/// with one of each song, which MusicSelect replaces with clones of the templates for the owned songs.</summary>
	static MusicSelect HomeMusic(Transform parent) {
		var select = Obj("MusicSelect", parent, 0, 150).AddComponent<MusicSelect>();
		var view = Obj("ScrollView", select.transform);
		view.AddComponent<UIPanel>();
		Set(select, "scrollView", view.AddComponent<UIScrollView>());
		var grid = Obj("Grid", view.transform);
		select.wrap = grid.AddComponent<UIWrapContent>();
		select.scroll = grid.AddComponent<UICenterOnChild>();
		select.cdPrefabs = new UISprite[6];
		select.cds = new UISprite[6];
		for (int i = 0; i < 6; i++) {
			select.cdPrefabs[i] = Prefab("CD" + i).AddComponent<UISprite>();
			select.cdPrefabs[i].spriteName = "cd_" + i;
			select.cdPrefabs[i].width = select.cdPrefabs[i].height = 300;
			select.cds[i] = Image(i.ToString(), grid.transform, "cd_" + i, 300, 300, 1000 * i);
		}
		Button("Left", select.transform, select, "OnCDChangeLeft", -220, 0);
		Button("Right", select.transform, select, "OnCDChangeRight", 220, 0);
		Set(select, "playButton", Button("Play", select.transform, select, "OnOngaku", 0, -200).gameObject);
		select.livesLabel = Label("Hearts", select.transform, "", 0, -140);
		// A button with no handler of its own: ButtonPlayer adds its click sound.
		select.sound = Button("Sound", select.transform, null, null, 220, 420).gameObject.AddComponent<ButtonPlayer>();
		return select;
	}

	/// <summary>An item per song id (its name, price and buy button handed the name label), the ad item
	/// with its coin label, the quiz button and the quiz dialog template. Two blank items follow the songs:
	/// SetUpItems shows the last two as fillers when fewer than three items are left.</summary>
	static void HomeShop(Transform parent, MusicSelect music) {
		var shop = Obj("Shop", parent, 0, -150).AddComponent<ShopController>();
		shop.musicSelect = music;
		shop.songObjects = new UISprite[8];
		for (int i = 0; i < 6; i++) {
			var item = Image("Song" + i, shop.transform, "shop_item", 480, 110);
			var name = Label("Name", item.transform, songNames[i], -60, 0);
			Label("Price", item.transform, "", 100, 0);
			Button("Buy", item.transform, shop, "OnBuySong", 180, 0).onClick[0].parameters[0].obj = name;
			shop.songObjects[i] = item;
		}
		for (int i = 6; i < 8; i++)
			shop.songObjects[i] = Image("Filler" + (i - 5), shop.transform, "shop_item", 480, 110);
		shop.addCoinObject = Image("AdItem", shop.transform, "shop_item", 480, 110).gameObject;
		shop.coinsLabel = Label("Coins", shop.addCoinObject.transform, "", 100, 0);
		Button("Ad", shop.addCoinObject.transform, shop, "OnAdds", 180, 0);
		Button("Quiz", shop.transform, shop, "OnQuiz", -180, 120);

		var quiz = Prefab("QuizDialog");
		var dialog = quiz.AddComponent<DialogObject>();
		Widget<UIWidget>("Frame", quiz.transform, 440, 320);
		Set(quiz.AddComponent<QuizScript>(), "questionLabel", Label("Question", quiz.transform, "", 0, 60));
		Button("Close", quiz.transform, dialog, "OnCloseMe", 0, -100);
		shop.quizDialog = quiz;
	}
}
