// The scene builders' registry and the parts several scenes share: the fade kept across scenes, and the
// DialogControl with the window and list-dialog templates that DialogControl, DialogObject and the views
// look into (child order as their GetChild/FindChild calls read it).
using Ralsafen.Ikusei;
using UnityEngine;
using static Build;

static partial class Scenes {
	internal static void Register() {
		EngineHost.RegisterScene("otoge-", Otoge);
		EngineHost.RegisterScene("finish", Finish);
		EngineHost.RegisterScene("debug", DebugPanel);
		EngineHost.RegisterScene("home", Home);
		EngineHost.RegisterScene("ikusei", Ikusei);
		EngineHost.RegisterScene("ikusei_zukan", IkuseiZukan);
		EngineHost.RegisterScene("title", Title);
	}

	/// <summary>A full-screen black widget; a later scene's copy destroys itself, the first is kept.</summary>
	static void Fade() {
		var black = Widget<UIWidget>("FadeManager", null, 540, 960);
		black.alpha = 0;
		black.gameObject.AddComponent<FadeManager>();
	}

	/// <summary>The store, made by the first scene that needs it; it keeps itself across scenes once started.</summary>
	static void KeepStore() {
		if (Object.FindObjectOfType(typeof(Store.StoreManager)) == null) Obj("StoreManager").AddComponent<Store.StoreManager>();
	}

	static DialogControl Dialogs() {
		var control = Obj("DialogControl").AddComponent<DialogControl>();
		control.window = Window();
		control.dialog = ListDialog();
		return control;
	}

	/// <summary>Mask (0), and the window (1) that slides in, with its label (0) and button row (1) whose
	/// first child is the button template; a button closes its window.</summary>
	static DialogObject Window() {
		UIWidget window;
		var dialog = DialogTemplate("Window", "Window", 440, 320, out window);
		Label("Label", window.transform, "", 0, 60);
		var row = Obj("Buttons", window.transform, 0, -100).AddComponent<UIGrid>();
		row.pivot = UIWidget.Pivot.Center;
		Button("Button", row.transform, dialog, "OnClose").gameObject.AddComponent<ButtonObject>();
		return dialog;
	}

	/// <summary>Mask (0), and the info panel (1): title (0), scroll view with its grid (1), scroll bar (2),
	/// close button; ItemPrefab is the list item the views fill.</summary>
	static DialogObject ListDialog() {
		UIWidget info;
		var dialog = DialogTemplate("Dialog", "Info", 500, 820, out info);
		Label("Title", info.transform, "", 0, 360);
		var view = Obj("ScrollView", info.transform);
		view.AddComponent<UIPanel>();
		view.AddComponent<UIScrollView>();
		Obj("Grid", view.transform).AddComponent<UIGrid>().cellHeight = 140;
		Obj("ScrollBar", info.transform);
		Button("Close", info.transform, dialog, "OnClose", 0, -370);
		dialog.ItemPrefab = Item();
		return dialog;
	}

	/// <summary>A dialog template: the DialogObject on a root holding the mask (child 0) and the panel (child 1)
	/// that slides in, as DialogObject.OnClose reads them.</summary>
	static DialogObject DialogTemplate(string name, string panelName, int width, int height, out UIWidget panel) {
		var root = Prefab(name);
		var dialog = root.AddComponent<DialogObject>();
		Widget<UITexture>("Mask", root.transform, 540, 960);
		panel = Widget<UIWidget>(panelName, root.transform, width, height);
		var slide = panel.gameObject.AddComponent<TweenPosition>();
		slide.from = new Vector3(0, -1000);
		slide.to = Vector3.zero;
		slide.duration = 0.2f;
		return dialog;
	}

	/// <summary>Icon (child 0), the labels, and the toggle: price with its label and coin (0), the
	/// select label (1), the in-use mark (2).</summary>
	static GameObject Item() {
		var item = Prefab("Item");
		item.AddComponent<UIWidget>().width = 480;
		item.AddComponent<ItemObject>();
		item.AddComponent<BoxCollider>();
		item.AddComponent<UIButton>();
		Image("Icon", item.transform, "", 100, 100, -180);
		Label("LabelHave", item.transform, "", -60, 40);
		Label("LabelTitle", item.transform, "", 0, 0);
		Label("LabelDescription", item.transform, "", 0, -40);
		var toggle = Obj("Toggle", item.transform, 180);
		var price = Obj("Price", toggle.transform);
		Label("Label", price.transform);
		Image("Coin", price.transform, "coin", 30, 30, -40);
		var select = Obj("Select", toggle.transform);
		Label("Label", select.transform, "変更");
		select.SetActive(false);
		var inUse = Obj("InUse", toggle.transform);
		Label("Label", inUse.transform, "使用中");
		inUse.SetActive(false);
		return item;
	}
}
