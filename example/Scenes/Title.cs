// The title scene ("title"): the TitleScript that starts the server calls and loads the sound effects, the
// ConnectionWindow kept across scenes (the connecting text, the error window with its OK button, the mask,
// and the registration dialog template), the DialogControl the registration dialog and the birthday
// window open under, and the fade.
using UnityEngine;
using static Build;

static partial class Scenes {
	static void Title() {
		Obj("Title").AddComponent<TitleScript>();

		var connection = Obj("ConnectionWindow").AddComponent<ConnectionWindow>();
		// Child 0's child 0: the connecting text ("通信中", "初期化中", "ログイン中").
		var connecting = Obj("Connecting", connection.transform, 0, 400);
		Label("Label", connecting.transform);
		connection.Mask = Widget<UIWidget>("Mask", connection.transform, 540, 960);
		connection.Mask.alpha = 0;
		// The error window: its label (0), and its button row (1) whose first child is the OK button;
		// the server connection sets what OK does.
		connection._connectionWindow = Widget<UIWidget>("ErrorWindow", connection.transform, 440, 320);
		connection._connectionWindow.alpha = 0;
		connection._connectionWindowLabel = Label("Label", connection._connectionWindow.transform, "", 0, 60);
		var buttons = Obj("Buttons", connection._connectionWindow.transform, 0, -100);
		Button("OK", buttons.transform, null, null);
		Set(connection, "RegistDialogPrefab", RegistDialog());

		Dialogs();
		Fade();
	}

	/// <summary>The registration dialog: name, birthday (yyyy-MM-dd) and gender fields, and OK to send.</summary>
	static GameObject RegistDialog() {
		var root = Prefab("RegistDialog");
		var dialog = root.AddComponent<RegistDialog>();
		Set(dialog, "nameInput", Obj("Name", root.transform, 0, 120).AddComponent<UIInput>());
		Set(dialog, "birthdayInput", Obj("Birthday", root.transform, 0, 40).AddComponent<UIInput>());
		Set(dialog, "genderInput", Obj("Gender", root.transform, 0, -40).AddComponent<UIInput>());
		Button("OK", root.transform, dialog, "OnOK", 0, -140);
		return root;
	}
}
