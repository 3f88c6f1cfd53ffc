using System;
using UnityEngine;

/// <summary>
/// Shares a score or a rare mushroom on Twitter by opening a prepared post.
/// </summary>
public class TwitterScript : MonoSingleton<TwitterScript> {

	public static string GooglePlay;
	public static string AppStore;

	/// <summary>
	/// True while a post is being opened.
	/// </summary>
	public static bool IsLogining;

	public Texture2D texture;

	public void ScreenShot(string songName, int score) {
		Tweet(string.Format("「{0}」で{1}点をとりました！\n{2}", songName, score, GooglePlay));
	}

	/// <summary>
	/// Shares the rare mushroom and records today as its tweet day.
	/// </summary>
	public void Rare(int id) {
		var shimeji = Ralsafen.Data.Model.Master.Shimeji.Data.Find(o => o.id == id);
		Tweet(string.Format("レアなしめじ「{0}」を収穫しました！\n{1}", shimeji.name, GooglePlay));
		Ralsafen.Data.Model.User.Ikusei.Instance.SaveTweeted(id);
	}

	void Tweet(string text) {
		IsLogining = true;
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString(text));
		IsLogining = false;
	}
}
