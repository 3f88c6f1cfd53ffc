/*
 * Represents one growing plot. StartCount polls every second, fills a progress bar, shows the
 * remaining time, adds half-grown shimeji once the bar passes half, and harvests when time runs
 * out. CreateShimeji tops up the count to OccurrenceQty, moves each one to the shared character
 * container, rolls its type, records it and tweens it upward, then removes the plot data and
 * destroys itself. Static helpers combine Kinsho master data with the current Kankyo bonuses. A
 * finished ad zeroes CompletionSeconds. ShowShimeji recreates the recorded characters at random
 * spots.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Ralsafen.Data.Model.User;
using Ralsafen.Data.Model.Master;

namespace Ralsafen
{
namespace Ikusei
{
public class KinshoObject : MonoBehaviour
{
	[SerializeField] private UIButton AdsButton;
	[SerializeField] private UITable TableUsedEiyo;
	public Ralsafen.Data.Model.User.Area Area;

	/// <summary>
	/// Guards the half-grown batch so it is created only once; CountTime and CreateShimeji clear
	/// it.
	/// </summary>
	private bool isShowHalf = true;

	// ------------- 広告 -------------- //
	///
	/// 広告ボタンを表示する
	///
	public void ShowAdButton() {
		if (MonoSingleton<UnityAdsScript>.instance.IsReady())
			AdsButton.gameObject.SetActive(true);
		else
			Debug.Log("広告準備未完了");
	}

	///
	/// 広告ボタンが押下された
	///
	public void OnAdButton() {
		AdsButton.gameObject.SetActive(false);
		MonoSingleton<UnityAdsScript>.instance.OnShowAd(FinishedAd);
	}
	private void FinishedAd(UnityEngine.Advertisements.ShowResult result)
	{
		switch (result)
		{
			case UnityEngine.Advertisements.ShowResult.Finished:
				Debug.Log("Video completed. User rewarded");
				// With CompletionSeconds at 0, any elapsed second makes the next CountTime tick
				// see negative remaining time and harvest.
				Area.CompletionSeconds = 0;
				break;
			case UnityEngine.Advertisements.ShowResult.Skipped:
				Debug.LogWarning("Video was skipped.");
				break;
			case UnityEngine.Advertisements.ShowResult.Failed:
				Debug.LogError("Video failed to show.");
				break;
		}
	}

	public void CreateUsedEiyoTable()
	{
		// かぶってたら一回削除
		foreach (Transform child in TableUsedEiyo.transform)
		{
			Destroy(child.gameObject);
		}
		foreach (Ralsafen.Data.Model.User.Have eq in Area.UsedEiyo)
		{
			GameObject obj = NGUITools.AddChild(TableUsedEiyo.gameObject, IkuseiControl.Instance.KinshoUsedEiyoPrefab);
			UISprite sprite = obj.GetComponent<UISprite>();
			UILabel label = obj.GetComponentInChildren<UILabel>();
			// An Id of 4 gives the sprite "eiyou_04", with Qty as the label.
			sprite.spriteName = string.Format("eiyou_{0:D2}", eq.Id);
			label.text = eq.Qty.ToString();
		}
		// width更新反映のため手動でリポジション
		TableUsedEiyo.Reposition();
	}

	/// カウント開始
	internal void StartCount(Ralsafen.Data.Model.User.Area area) {
		Area = area;
		StartCoroutine(CountTime());
	}
	private IEnumerator CountTime() {
		UILabel labelTime = gameObject.GetComponentInChildren<UILabel>();
		UISprite spriteBar = transform.GetChild(1).GetComponent<UISprite>();
		// The bar divides by the base seconds, while the remaining time uses
		// Area.CompletionSeconds, which may be shorter. With a base of 1000, a completion of 800
		// and 300 s elapsed, restSec is 500 and the fill is 0.5.
		float sec = OriginalSeconds(Area.KinshoId);
		while (true) {
			var nowSec = Math.Max(0, (int)(DateTime.Now-Area.StartTime).TotalSeconds);
			var restSec = Area.CompletionSeconds - nowSec;
			if (restSec < 0) {
				CreateShimeji();
				break;
			}
			spriteBar.fillAmount = 1f-(restSec/sec);
			labelTime.text = GetRestTime(restSec);
			// 半分を過ぎた
			if (isShowHalf && spriteBar.fillAmount >= 0.5f) {
				isShowHalf = false;
				CreateShimejiHalf(Area.OccurrenceQty);
			}
			yield return new WaitForSeconds(1f);
		}
	}
	/// 残り時間文字列
	public static string GetRestTime(int sec) {
		// 3725 s gives h 1 and m 2, which shows "あと01時間02分"; seconds are dropped whenever hours
		// are shown.
		int h = (sec/60)/60;
		int m = (sec/60)%60;
		sec %= 60;
		if (h > 0)
			return String.Format("あと{0:D2}時間{1:D2}分", h, m);
		if (m > 0)
			return String.Format("あと{0:D2}分{1:D2}秒", m, sec);
		return String.Format("あと{0:D2}秒", sec);
	}
	static Kankyo GetKankyo() {
		// KankyoId is offset by one to match master ids, and First throws if no entry matches.
		var kid = Ralsafen.Data.Model.User.Ikusei.Instance.KankyoId+1;
		return Kankyo.Data.Where(o => o.id == kid).First();
	}

	/// 金宝の効果を反映
	public static int ShimejiType(Ralsafen.Data.Model.User.Area area) {
		var kinsho = Kinsho.Data[area.KinshoId];
		// Range(0, 100) yields 0–99, so a rate of 30 passes 30 rolls in 100. The stage-2 roll
		// happens only when the stage-3 roll fails.
		var per = UnityEngine.Random.Range(0, 100);
		// 3段階目のしめじになる確率が更新された
		if (per < area.ChangeRate3)
			return kinsho.type_3;
		per = UnityEngine.Random.Range(0, 100);
		// 2段階目のしめじになる確率が更新された
		if (per < kinsho.growth_rate_2)
			return kinsho.type_2;
		// 1段階目のしめじ
		return kinsho.type_1;
	}
	/// 環境の効果が反映
	public static int ChangeRate3(int kinsho_id) {
		var val = Kinsho.Data[kinsho_id].change_rate_3;
		// 3段階目のしめじになる確率を加算
		val += GetKankyo().change_increase_rate*DebugScript.HiryoDebug;
		return  val;
	}
	/// 完了までに必要な秒数
	public static int CompletionSeconds(int kinsho_id) {
		var val = OriginalSeconds(kinsho_id);
		// dif is a percentage. A base of 1000 with dif 20 gives 1000 - 200 = 800, the cast
		// truncates, and a dif of zero or less keeps the base.
		var dif = GetKankyo().shortening_growth_seconds*DebugScript.HiryoDebug;
		if (dif > 0)
			val -= (int)(val*0.01*dif);
		return val;
	}

	/// 基本完了秒数
	public static int OriginalSeconds(int kinsho_id) {
		return Kinsho.Data[kinsho_id].completion_seconds;
	}

	/// 育成するしめじの数
	public static int ShimejiNumber(int kinsho_id) {
		// 金宝のしめじ総数
		var kinsho = Kinsho.Data[kinsho_id];
		var val = kinsho.occurrence_total_number;
		// 発生するしめじの数が加算された
		val += GetKankyo().occurrence_increase_number*DebugScript.HiryoDebug;
		return val;
	}

	public void AddHalf(int num) {
		if (isShowHalf)
			return;
		CreateShimejiHalf(num);
	}
	void CreateShimejiHalf(int num) {
		// Each one lands at a random point inside the Kinsho's range, with x shifted left by half
		// this sprite's width.
		for (int i = 0; i < num; i++) {
			UISprite sprite = GetComponent<UISprite>();
			var size = sprite.width/2f;
			Kinsho data = Kinsho.Data[Area.KinshoId];
			var y = UnityEngine.Random.Range(data.start_point_y, data.end_point_y);
			var x = UnityEngine.Random.Range(data.start_point_x-size, data.end_point_x-size);
			_CreateHalf(gameObject, x, y);
		}
	}
	private static GameObject _CreateHalf(GameObject parent, float x, float y) {
		GameObject obj = NGUITools.AddChild(parent, IkuseiControl.Instance.ShimejiPrefab);
		obj.transform.localPosition = Vector3.up*y + Vector3.right*(x);
		// Depth falls as y rises, so lower sprites draw in front; y 20 gives depth 300.
		obj.GetComponent<ShimejiObject>().sprite.depth = 320-(int)y;
		return obj;
	}

	/// 全てのしめじを作り親を自分にする
	public void CreateShimeji() {
		// 数が足りない場合補填する
		ShimejiObject[] obj = GetComponentsInChildren<ShimejiObject>();
		// Only the shortfall is added.
		if (Area.OccurrenceQty > obj.Count()) {
			isShowHalf = false;
			CreateShimejiHalf(Area.OccurrenceQty-obj.Count());
		}
		// The query runs again so the children just added are included.
		obj = GetComponentsInChildren<ShimejiObject>();
		// 親をいじくもの用フィールドに
		foreach (ShimejiObject item in obj) {
			// 親を変える
			item.transform.parent = IkuseiControl.Instance.ObjCharacters.transform;

			// しめじ種類を決定
			int id = KinshoObject.ShimejiType(Area);
			// 図鑑に追加
			Ralsafen.Data.Model.User.Ikusei.Instance.Shimeji.Add(id);
			// しめじを生成
			_CreateShimeji(id, item);

			// 親に行く演出
			var pos = item.transform.localPosition;
			var toPos = new Vector3(pos.x, 600f, 0f);
			// Each one rises to y 600 over 1 s, and then OnFallStart is called on its
			// ShimejiObject.
			TweenPosition tp = TweenPosition.Begin(item.gameObject, 1f, toPos);
			tp.onFinished = new List<EventDelegate> { new EventDelegate(item, "OnFallStart") };
		}
		SmokeEffect.Create(transform.parent.gameObject);

		// データ上の区画情報も削除したいけど平均しめじ数は出しておきたい
		Ralsafen.Data.Model.User.Ikusei.Instance.RemoveArea(Area);

		// 区画オブジェクトは削除
		Destroy(gameObject);
	}
	private static void _CreateShimeji(int id, ShimejiObject obj) {
		// 使われた金宝によって発生するしめじを変更
		obj.id = id;
		obj.sprite.spriteName = Zukan.SpriteName(id);
		obj.sprite.MakePixelPerfect();
	}
	public static void ShowShimeji() {
		foreach (int id in Ralsafen.Data.Model.User.Ikusei.Instance.Shimeji) {
			// Recorded characters appear at random spots with x in -180..180 and y in -250..300.
			float y = UnityEngine.Random.Range(-250f, 300f);
			float x = UnityEngine.Random.Range(-180f, 180f);
			var obj = _CreateHalf(IkuseiControl.Instance.ObjCharacters, x, y);

			ShimejiObject con = obj.GetComponent<ShimejiObject>();

			// しめじを生成
			_CreateShimeji(id, con);
			// Box 復帰
			con.sprite.GetComponent<BoxCollider>().enabled = true;
			// EEの歩行モーションを始めるために初回のみアニメーションを呼ぶ
			con.ee.Animation(id);
			// 移動を始める
			TweenPosition tp = TweenPosition.Begin(obj, 0.01f, obj.transform.localPosition);
			tp.onFinished = new List<EventDelegate> { new EventDelegate(con, "OnMoveStart") };
		}
	}
}
}
}
