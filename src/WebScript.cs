using UnityEngine;

/// <summary>
/// The web dialog: its title, and the page opened outside the game.
/// </summary>
public class WebScript : MonoBehaviour {

	[SerializeField]
	UILabel titleLabel;

	/// <summary>
	/// left, top, right and bottom are the margins a web view would keep from the screen edges.
	/// </summary>
	public void Show(string url, string title, int left, int top, int right, int bottom) {
		titleLabel.text = title;
		Debug.LogFormat("WebView {0} margins: left {1}, top {2}, right {3}, bottom {4}", url, left, top, right, bottom);
		Application.OpenURL(url);
	}
}
