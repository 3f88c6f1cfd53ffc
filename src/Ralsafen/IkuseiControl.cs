/*
 * Scene controller. On Start it loads the background, builds the characters and the five plots
 * under Ground/Area, and saves. Characters live under a container that is created on demand.
 * Pausing or quitting saves through SlugsObject, and resuming rebuilds the characters and reloads
 * the plots. Plot loading counts owned category-5 shop items to decide which of the last two plots
 * show. It then puts a KinshoObject in each active plot that has data, and that object either
 * counts down or harvests at once. The button handlers open dialogs.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using Ralsafen.Data.Model.User;
using Ralsafen.Data.Model.Master;
using Ralsafen.Ikusei.Dialog;

namespace Ralsafen
{
namespace Ikusei
{
public class IkuseiControl : SingletonMonoBehaviour<IkuseiControl>
{
	public GameObject KinshoPrefab;
	public GameObject KinshoUsedEiyoPrefab;
	public GameObject ShimejiPrefab;
	public GameObject SlugsPrefab;
	public GameObject SlugsWindowPrefab;
	public GameObject ChangeWindowPrefab;
	public GameObject ShopWindowPrefab;
	public GameObject HeartPrefab;
	public GameObject SmokePrefab;

	private GameObject _objCharacters;
#region shimeji area
	IEnumerator Start() {
		LoadBG();
		SlugsObject.ShowSlugs();
		KinshoObject.ShowShimeji();
		LoadArea();
		FadeManager.Compreate(true);
		Ralsafen.Data.Model.User.Ikusei.Save();
		yield return null;
	}

	void OnApplicationQuit() {
		Debug.Log("OnApplicationQuit");
		SlugsObject.QuitSave();
	}
	void OnApplicationPause(bool pauseStatus) {
		Debug.Log("OnApplicationPause");
		if (pauseStatus) {
			SlugsObject.QuitSave();
		} else {
			UpdateCharacters();
			UpdateArea();
		}
	}

    public GameObject ObjCharacters {
		get {
			// The container is created again on the first access after UpdateCharacters clears the
			// field.
			if (_objCharacters == null) {
				_objCharacters = NGUITools.AddChild(gameObject);
			}
			return _objCharacters;
		}
    }

	void UpdateCharacters() {
		// 地下スクロールを作り直す
		Destroy(_objCharacters);
		// Nulling the field makes the getter build a new container right away, because Destroy
		// only takes effect at the end of the frame.
		_objCharacters = null;
		// しめじを再生成
		SlugsObject.ShowSlugs();
		KinshoObject.ShowShimeji();
		// 最後に保存
		Ralsafen.Data.Model.User.Ikusei.Save();
	}
#endregion

#region blackout
	/// <summary>
	/// 表示中の栽培区画を再作成
	/// </summary>
	public void UpdateArea() {
		Transform tr = transform.FindChild("Ground/Area");
		for (int i = 0; i < 5; i++) {
			// オブジェクト取得
			GameObject obj = tr.GetChild(4-i).gameObject;
			// Plots are reactivated before reloading because LoadArea hides the ones that have not
			// been bought.
			obj.SetActive(true);
			// 子供削除
			foreach (Transform child in obj.transform) {
				Destroy(child.gameObject);
			}
		}
		LoadArea();
	}
	void LoadArea() {
		// 表示区画数を判定
		int num = 0;
		foreach (var item in Ralsafen.Data.Model.Master.Shop.Data.Where(s => s.category == 5).ToList()) {
			// グラウンド区画
			if (Ralsafen.Data.Model.User.Shop.Instance.IsGot(item.product_id)) {
				num++;
			}
		}

		Transform tr = transform.FindChild("Ground/Area");
		for (int i = 0; i < 5; i++) {
			// 先4つは非表示判定
			if (i > 2) {
				// 5番目の区画を表示するか
				if (num > 0) {
					num--;
				} else {
					GameObject obj = tr.GetChild(4-i).gameObject;
					obj.SetActive(false);
				}
			}
			// データ取得
			Ralsafen.Data.Model.User.Area data = Ralsafen.Data.Model.User.Ikusei.Instance.GetAreaObj(i);
			if (data != null) {
				GameObject obj = tr.GetChild(4-i).gameObject;
				// A hidden plot is skipped even when it has data.
				if (obj.activeSelf)
					LoadArea(obj, data);
			}
		}
	}
	void LoadArea(GameObject obj, Ralsafen.Data.Model.User.Area area)
	{
		GameObject kobj = Dialog.Area._ShowArea(obj, area, area.KinshoId);
		KinshoObject kobjcon = kobj.GetComponent<KinshoObject>();
		kobjcon.Area = area;
		kobjcon.CreateUsedEiyoTable();

		// 経過時間からしめじを表示するか判定
		var sec = Math.Max(0, (int)(DateTime.Now-area.StartTime).TotalSeconds);
		var rest = area.CompletionSeconds - sec;
		if (rest < 0) {
			kobjcon.Area = area;
			// CreateShimeji puts the smoke on this plot.
			kobjcon.CreateShimeji();
		} else {
			kobjcon.StartCount(area);
		}
	}

	public void LoadBG() { StartCoroutine(LoadBG(Ralsafen.Data.Model.User.Ikusei.Instance.KankyoId)); }
	IEnumerator LoadBG(int i) {
		var bg = IkuseiControl.Instance.transform.FindChild("Ground/Sky").GetComponent<UITexture>();
		bg.width = (int)(ScreenSize.Aspect*960f);
		// Resourcesからのロードを行う
		var resReq =  Resources.LoadAsync<Texture>(String.Format("Ikusei/BG/BG_{0:D2}", i));
		while (!resReq.isDone) yield return null;
		Texture tex = resReq.asset as Texture;
		// 取得したTextureを差し替える
		bg.mainTexture = tex;
		tex = null;
		// Unloading after the swap frees the previous background texture once nothing else
		// references it.
		Resources.UnloadUnusedAssets();
	}
#endregion

#region Button events
	public void OnShop() {
		var obj = DialogControl.CreateScrollView<Dialog.Shop>();
		var tp = TweenPosition.Begin(obj, 0.15f, Vector3.zero);
		// The shop slides in over 0.15 s from 1000 units left to the origin.
		tp.from = Vector3.left*1000;
		// The prefab's own local position is reapplied to the added window.
		var localPos = ShopWindowPrefab.transform.localPosition;
		var shopWindow = NGUITools.AddChild(obj, IkuseiControl.Instance.ShopWindowPrefab);
		shopWindow.transform.localPosition = localPos;
	}

	public void OnZukan() { ScheneSwitcher.LoadScene("ikusei_zukan", false); }
	public void OnKinsho() { DialogControl.CreateScrollView<Dialog.Kinsho>(); }
	public void OnArea() {
		var btn = UIButton.current;
		if (btn == null) return;
		// A plot button that already has children, meaning something is growing there, opens the
		// EiyoUse dialog instead of the Area dialog.
		if (btn.transform.childCount > 0) {
			OnUseEiyo();
			return;
		}
		// The pressed plot is stored statically so the opened dialog knows which plot it acts on.
		Dialog.Area.AreaObject = btn.gameObject;
		DialogControl.CreateScrollView<Dialog.Area>();
	}
	public void OnKankyo() { DialogControl.CreateScrollView<Dialog.Kankyo>(); }
	public void OnEiyo() { DialogControl.CreateScrollView<Dialog.Eiyo>(); }

	public void OnUseEiyo() {
		var btn = UIButton.current;
		if (btn == null) return;
		Dialog.Area.AreaObject = btn.gameObject;
		DialogControl.CreateScrollView<Dialog.EiyoUse>();
	}
#endregion
}
}
}
