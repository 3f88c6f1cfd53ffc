// The growing game's scene ("ikusei"): the IkuseiControl with its field (the sky, and the five plot
// buttons stored in reverse, plot i at child 4-i), the goal, the menu buttons, and the prefabs it is
// handed (bed, used-fertiliser icon, mushroom, slug, slug window, change window, shop window, heart,
// smoke); the dialogs, the fade and the store kept across scenes. Sprites are blank placeholders.
using Ralsafen.Ikusei;
using UnityEngine;
using static Build;

static partial class Scenes {
	static void Ikusei() {
		IkuseiScreen();
		var control = Obj("Ikusei").AddComponent<IkuseiControl>();
		var ground = Obj("Ground", control.transform);
		Widget<UITexture>("Sky", ground.transform, 540, 960);
		// Plot i sits at child 4-i: the two extra plots (3 and 4) are the first children, at the back.
		var area = Obj("Area", ground.transform, 0, -150);
		float[] xs = { -150, 0, 150, -80, 80 }, ys = { 0, 0, 0, 130, 130 };
		for (int i = 4; i >= 0; i--) {
			var plot = Button("Plot" + (i + 1), area.transform, control, "OnArea", xs[i], ys[i]);
			plot.GetComponent<UISprite>().spriteName = "ground";
			plot.gameObject.AddComponent<ItemObject>().index = i;
		}
		Image("Goal", control.transform, "goal", 160, 160, 194, -384).gameObject.AddComponent<GoalObject>();

		string[] handlers = { "OnShop", "OnZukan", "OnKinsho", "OnKankyo", "OnEiyo" };
		string[] names = { "ShopButton", "ZukanButton", "KinshoButton", "KankyoButton", "EiyoButton" };
		for (int i = 0; i < handlers.Length; i++) Button(names[i], control.transform, control, handlers[i], -200 + 100 * i, 420);

		control.KinshoPrefab = Bed();
		var used = PrefabImage("UsedEiyo", "", 40, 40);
		Label("Label", used.transform, "", 20, -20);
		control.KinshoUsedEiyoPrefab = used.gameObject;
		control.ShimejiPrefab = Mushroom();
		control.SlugsPrefab = Slug();
		control.SlugsWindowPrefab = SlugWindow();
		control.ChangeWindowPrefab = ChangeWindow();
		var shop = PrefabImage("ShopWindow", "shop_window", 400, 120);
		shop.transform.localPosition = new Vector3(0, 300);
		control.ShopWindowPrefab = shop.gameObject;
		control.HeartPrefab = Heart();
		var smoke = PrefabImage("Smoke", "ef_smork_01", 120, 120);
		smoke.gameObject.AddComponent<SmokeEffect>();
		control.SmokePrefab = smoke.gameObject;

		Dialogs();
		Fade();
		KeepStore();
	}

	/// <summary>The widget the layout fits to the screen (960 high, width by the aspect).</summary>
	static void IkuseiScreen() {
		var root = Widget<UIWidget>("UI Root", null, 540, 960);
		root.gameObject.AddComponent<ScreenSize>();
	}

	/// <summary>A template sprite under the inactive prefab holder.</summary>
	static UISprite PrefabImage(string name, string spriteName, int width, int height) {
		var sprite = Prefab(name).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		sprite.width = width;
		sprite.height = height;
		return sprite;
	}

	/// <summary>The bed: its countdown label (the first label in it), bar (child 1), ad button (inactive)
	/// and the table of the fertilisers used.</summary>
	static GameObject Bed() {
		var bed = PrefabImage("Kinsho", "base_01", 200, 120);
		bed.gameObject.AddComponent<BoxCollider>();
		bed.gameObject.AddComponent<UIButton>();
		var kinsho = bed.gameObject.AddComponent<KinshoObject>();
		Label("Time", bed.transform, "", 0, -70);
		var bar = Image("Bar", bed.transform, "bar", 160, 16, 0, -90);
		bar.fillAmount = 0;
		var ad = Button("AdButton", bed.transform, kinsho, "OnAdButton", 80, 60);
		ad.gameObject.SetActive(false);
		Set(kinsho, "AdsButton", ad);
		Set(kinsho, "TableUsedEiyo", Obj("UsedEiyo", bed.transform, -80, 60).AddComponent<UITable>());
		return bed.gameObject;
	}

	/// <summary>The mushroom: body ("shimeji") holding the sprite (a disabled collider and ShimejiSprite
	/// pointing back) with the walking legs (inactive) below it.</summary>
	static GameObject Mushroom() {
		var root = Prefab("Shimeji");
		var mushroom = root.AddComponent<ShimejiObject>();
		var body = Obj("shimeji", root.transform);
		mushroom.sprite = Image("Sprite", body.transform, "simeji_half", 60, 80);
		mushroom.sprite.gameObject.AddComponent<BoxCollider>().enabled = false;
		Set(mushroom.sprite.gameObject.AddComponent<ShimejiSprite>(), "so", mushroom);
		var legs = Image("Ashi", mushroom.sprite.transform, "", 40, 20, 0, -5.8f);
		mushroom.ee = legs.gameObject.AddComponent<EnokiEffect>();
		Set(mushroom.ee, "shimeji", mushroom.sprite);
		legs.gameObject.SetActive(false);
		return root;
	}

	static GameObject Slug() {
		var slug = PrefabImage("Namekuji", "namekuji", 100, 60);
		slug.gameObject.AddComponent<BoxCollider>();
		slug.gameObject.AddComponent<SlugsObject>();
		return slug.gameObject;
	}

	/// <summary>An eaten mushroom in the slug's window: icon, count label, legs.</summary>
	static GameObject SlugWindow() {
		var icon = PrefabImage("Eaten", "", 100, 100);
		Label("Count", icon.transform, "", 40, -40);
		var legs = Image("Ashi", icon.transform, "", 40, 20);
		Set(legs.gameObject.AddComponent<EnokiEffect>(), "shimeji", icon);
		return icon.gameObject;
	}

	/// <summary>Before (0), after (1), and the arrow (2, inactive).</summary>
	static GameObject ChangeWindow() {
		var window = Prefab("ChangeWindow");
		Label("Before", window.transform, "", -80);
		Label("After", window.transform, "", 80);
		Image("Arrow", window.transform, "arrow", 40, 40).gameObject.SetActive(false);
		return window;
	}

	static GameObject Heart() {
		var heart = PrefabImage("Heart", "heart", 40, 40);
		heart.gameObject.AddComponent<TweenPosition>().duration = 1.5f;
		Label("Label", heart.transform);
		return heart.gameObject;
	}
}
