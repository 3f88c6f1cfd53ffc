/*
 * Starts the product query once master data has loaded, asking for every Shop row's product_id. It
 * sets the static isReady when StoreManager reports product data, and it listens to StoreManager's
 * static events only while enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Fabric.Answers;
using System.Text;
using System.Linq;
using Store;

public class StoreInit : MonoBehaviour {

	public static bool isReady;

	void OnEnable() {

		Debug.Log ("StoreInit.OnEnable");

		StoreManager.onBillingSupportedEvent += onBillingSupportedEvent;
		StoreManager.onProductDataReceivedEvent += onProductDataReceivedEvent;
	}

	void OnDisable() {
		
		Debug.Log ("StoreInit.OnDisable");
	
		StoreManager.onBillingSupportedEvent -= onBillingSupportedEvent;
		StoreManager.onProductDataReceivedEvent -= onProductDataReceivedEvent;
	}

	private void onBillingSupportedEvent(bool isSupported) {
		Debug.LogWarning("onBillingSupportedEvent: " + isSupported );
	}

	private void onProductDataReceivedEvent() {
	
		Debug.LogWarning("onProductDataReceivedEvent");
		var buf = new StringBuilder();
		StoreManager.productData.ForEach((StoreItem data) => {
			buf.AppendLine( string.Format("({0},{1})", data.productId, data.price) );
		});
		// isReady is only set to true, here, and nothing in this class resets it.
		isReady = true;
	}

	IEnumerator Start () {
	
		// WaitUntil re-checks the flag every frame, so the query waits for the Shop rows.
		yield return new WaitUntil( () => MasterDataScript.isLoaded);
		StoreManager.requestProductData(
			Ralsafen.Data.Model.Master.Shop.Data.ConvertAll<string>(item => item.product_id).ToArray()
		);
	
		yield return null;
	}

}
