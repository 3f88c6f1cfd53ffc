/*
 * Debug panel. On Start it loads the master CSV data and a version text. Each button handler then
 * changes the saved Header coin or heart totals, toggles the static HiryoDebug or SlugsSec values,
 * or marks every master shop product as bought, and redraws Label. OnShop and OnStart only act
 * once MasterDataScript.isLoaded is true; otherwise they append a waiting note to the label.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Ralsafen.Data.Model;
using Ralsafen.Data.Model.User;


public class DebugScript : MonoBehaviour {
	#pragma warning disable
	[SerializeField]
	UILabel Label;
	#pragma warning restore

	/// <summary>
	/// Multiplier shown on the label; OnHiryo flips it between 1 and 10. Being static, it keeps its
	/// value after this object is destroyed.
	/// </summary>
	private static Int32 _HiryoDebug = 1;
	public static Int32 HiryoDebug{
		get{ return _HiryoDebug;}
		private set{ _HiryoDebug = value;}
	}
	/// <summary>
	/// Seconds value that OnTime toggles between 3600 and 60; it starts at 3600.
	/// </summary>
	private static Int32 _SlugsSec = 3600;
	public static Int32 SlugsSec{
		get{ return _SlugsSec;}
		private set{ _SlugsSec = value;}
	}
	private String ver;

	void Start(){
		MasterDataScript.LoadCSV();
        TextAsset textAsset = (TextAsset)Resources.Load("CSV/test");
        // Carriage returns and newlines are removed so the version sits on one label line; a
        // trailing CRLF disappears entirely.
        ver = textAsset.text.Replace("\n", string.Empty).Replace("\r", string.Empty);
        
        UpdateLabel();
	}

	void UpdateLabel(){
		Label.text = string.Format("コイン : {0}\nハート : {1}\n肥料と環境効果 {2} 倍\n{3}個購入済み\nバージョン : {4}",Header.Instance.Coin,Header.Instance.Heart,HiryoDebug, Shop.Instance.Got.Count,ver);
	}

	public void OnCoinMinus1(){
		// Subtraction is clamped at 0 with Math.Max, so 3000 coins minus 5000 gives 0 rather than
		// -2000; the plus handlers have no upper clamp.
		Header.Instance.Coin = Math.Max(0,Header.Instance.Coin -5000);
		UpdateLabel ();
	}

	public void OnCoinMinus2(){
		Header.Instance.Coin = Math.Max(0,Header.Instance.Coin - 100);
		UpdateLabel ();
	}

	public void OnCoinPlus1(){
		Header.Instance.Coin += 100;
		UpdateLabel ();
	}

	public void OnCoinPlus2(){
		Header.Instance.Coin += 5000;
		UpdateLabel ();
	}
	

	public void OnHeartMinus1(){
		Header.Instance.Heart = Math.Max(0,Header.Instance.Heart - 5000);
		UpdateLabel ();
	}

	public void OnHeartMinus2(){
		Header.Instance.Heart = Math.Max(0,Header.Instance.Heart - 10);
		UpdateLabel ();
	}

	public void OnHeartPlus1(){
		Header.Instance.Heart += 10;
		UpdateLabel ();
	}

	public void OnHeartPlus2(){
		Header.Instance.Heart += 5000;
		UpdateLabel ();
	}

	
	public void OnHiryo(){
		// 10 goes back to 1, and any other value becomes 10.
		HiryoDebug = HiryoDebug == 10 ? 1 : 10;
		UpdateLabel ();
	}

	public void OnTime(){
		SlugsSec = SlugsSec == 3600 ? 60 : 3600;
		UpdateLabel ();
	}

	public void OnShop(){
		// Redrawing first means the waiting note below is appended to fresh text instead of piling
		// up on repeated taps.
		UpdateLabel ();
		if (!MasterDataScript.isLoaded) {
			Label.text += "\nマスタデータ読み込み待ち（まだ購入状態にはできない）";
		} else {
			// SaveGot skips ids already in Shop.Got, so pressing the button again adds nothing.
			foreach (var m in Ralsafen.Data.Model.Master.Shop.Data) {
				Shop.Instance.SaveGot (m.product_id);
			}
			UpdateLabel ();
		}
	}

	public void OnStart(){
		UpdateLabel ();
		if (!MasterDataScript.isLoaded) {
			Label.text += "\nマスタデータ読み込み待ち（もう1秒後にスタートおして。）";
		} else {
            // Cleared before loading the title scene, so a later check reads false until something
            // sets it again.
            MasterDataScript.isLoaded = false;
            SceneManager.LoadScene ("title");
        }
	}


}
