// The encyclopedia's scene ("ikusei_zukan"): the Zukan scroll view of pages (its grid centred on a child),
// the drag-only view that leads the paging, the page and cell templates, the detail window template, the
// back and paging buttons, the dialogs and the fade. Sprites are blank placeholders.
using Ralsafen.Ikusei;
using UnityEngine;
using static Build;

static partial class Scenes {
	static void IkuseiZukan() {
		IkuseiScreen();
		// One layout unit a world unit, so `show` tells where each page sits (at 270 480 when centred).
		var camera = Obj("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>().orthographicSize = 480;
		var view = Obj("Zukan");
		view.AddComponent<UIPanel>();
		view.AddComponent<UIScrollView>();
		var zukan = view.AddComponent<Zukan>();
		var grid = Obj("Grid", view.transform).AddComponent<UIGrid>();
		grid.cellHeight = 960;
		grid.gameObject.AddComponent<UICenterOnChild>();

		var drag = Obj("DragOnly");
		drag.AddComponent<UIPanel>();
		var dragView = drag.AddComponent<UIScrollView>();
		var dragGrid = Obj("Grid", drag.transform).AddComponent<UIGrid>();
		dragGrid.cellHeight = 960;
		dragGrid.gameObject.AddComponent<UICenterOnChild>();
		Set(zukan, "DragOnlyScrollView", dragView);

		Set(zukan, "BG", new Texture2D(540, 960) { name = "zukan_bg" });
		Set(zukan, "DetailWindow", DetailWindow());
		Set(zukan, "ItemPrefab", Cell());
		// A page: the background texture (with a blank sprite that shows where it is) and the grid of its cells.
		var page = Prefab("Page").AddComponent<UITexture>();
		page.width = 540;
		page.height = 960;
		SpriteObj(page.gameObject, Sprite("page", 5.4f, 9.6f));
		Obj("Grid", page.transform).AddComponent<UIGrid>().cellWidth = 130;
		Set(zukan, "InnerGridPrefab", page.gameObject);
		Set(zukan, "InnerCount", 4);

		Button("ModoruButton", null, zukan, "ModoruButton", -180, 420);
		Button("LeftButton", null, zukan, "LeftButton", -200, -420);
		Button("RightButton", null, zukan, "RightButton", 200, -420);
		Dialogs();
		Fade();
	}

	/// <summary>A cell: "shimeji" (child 0) holding the icon with the legs below it, then the number.</summary>
	static GameObject Cell() {
		var cell = Prefab("Cell");
		cell.AddComponent<ItemObject>();
		cell.AddComponent<UIButton>();
		cell.AddComponent<BoxCollider>();
		var body = Obj("shimeji", cell.transform);
		var icon = Image("Icon", body.transform, "", 100, 100);
		var legs = Image("Ashi", icon.transform, "", 40, 20);
		Set(legs.gameObject.AddComponent<EnokiEffect>(), "shimeji", icon);
		Label("No", cell.transform, "", 0, -70);
		return cell;
	}

	/// <summary>Mask (0) and the window (1) with the name, description and right-hand text, and a close
	/// button; the tapped cell's icon is copied into the window.</summary>
	static GameObject DetailWindow() {
		UIWidget window;
		var dialog = DialogTemplate("Detail", "Window", 480, 640, out window);
		Label("Title", window.transform, "", 0, 260);
		Label("Description", window.transform, "", 0, -120);
		Label("RightText", window.transform, "", 120, 60);
		Button("閉じる", window.transform, dialog, "OnClose", 0, -270);
		return dialog.gameObject;
	}
}
