/*
 * Wraps Google in-app billing behind static calls and static events. Start keeps the object across
 * scenes and initialises billing with publicKey, while OnEnable and OnDisable attach and detach
 * the library handlers. Those callbacks update the shared static state canMakePayments and
 * productData and forward results as the events above. requestProductData has to run before
 * restoreCompletedTransactions, since both query with productIds.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;
using System;

namespace Store
{
	/// <summary>
	/// アプリ内課金を管理するクラス.
	/// </summary>
	public class StoreManager : MonoBehaviour
	{
		/// <summary>
		/// Static events raised from the library callbacks below; subscribers attach to the class,
		/// not to an instance.
		/// </summary>
		static public event Action<bool> onBillingSupportedEvent;
		static public event Action onProductDataReceivedEvent;
		static public event Action<StorePurchase> onPurchaseSucceededEvent;
		static public event Action<string,int> onPurchaseFailedEvent;
		static public event Action onPurchaseRestoreEvent;

		public string publicKey;

		/// <summary>
		/// Last id list passed to requestProductData, reused by restoreCompletedTransactions.
		/// </summary>
		public static string[] productIds;
		/// <summary>
		/// Replaced as a whole on each successful inventory query.
		/// </summary>
		public static List<StoreItem> productData = new List<StoreItem>();
		public static bool canMakePayments;

		void Start()
		{
			Debug.LogWarning ("start StoreManager: " + gameObject);

			// Kept across scene loads, so the billing setup and event hooks outlive the scene that
			// created them.
			DontDestroyOnLoad( gameObject );

			Init();
		}
		
		public static void purchaseProduct(string productId)
		{
			// The outcome arrives later through purchaseSucceededEvent or purchaseFailedEvent.
			GoogleIAB.purchaseProduct( productId, string.Empty );
		}

		public static void consumeProduct(string productId)
		{
			GoogleIAB.consumeProduct( productId );
		}

		public static void requestProductData( string[] ids )
		{
			Debug.LogWarning( "requestProductData: " + ids.Length );

			productIds = ids;
			GoogleIAB.queryInventory( productIds );
		}

		public static StoreItem GetProductData(string productId)
		{
			if (productData == null)
				return null;
			// Returns the first item with exactly this id, or null when none matches.
			return productData.Find(p => p.productId == productId);
		}

		/// <summary>
		/// Google IAB 初期化処理.
		/// AppleのStoreKitに相当.
		/// </summary>
		private void Init()
		{
			GoogleIAB.init( publicKey );
		}

		void OnApplicationQuit()
		{
			Debug.LogWarning ("quit StoreManager");

			// Releases the billing service connection when the application quits.
			GoogleIAB.unbindService();
		}

		void OnEnable()
		{
			// Listen to all events for illustration purposes
			GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
			GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
			GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
			GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
			GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
			GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		}

		void OnDisable()
		{
			// Remove all event handlers
			GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
			GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
			GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
			GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
			GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
			GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		}

		// Google IAB ライブラリコールバック処理

		void billingSupportedEvent()
		{
			canMakePayments = true;
			
			Debug.Log( "billingSupportedEvent: " + productIds );

			// Supported and unsupported billing both raise this same event, with true or false.
			if ( onBillingSupportedEvent != null )
				onBillingSupportedEvent.fire(canMakePayments);
		}

		void billingNotSupportedEvent( string error )
		{
			canMakePayments = false;

			Debug.LogWarning( "billingNotSupportedEvent: " + error );

			if ( onBillingSupportedEvent != null )
				onBillingSupportedEvent.fire(canMakePayments);
		}

		void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
		{
			Debug.LogFormat( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count );
			Prime31.Utils.logObject( purchases );
			Prime31.Utils.logObject( skus );
			int count = 0;
			foreach( var p in purchases )
				Debug.LogFormat( "purchase[{0}] {1}, {2}", count++, p.productId, p.purchaseState );
			count = 0;
			foreach( var s in skus )
				Debug.LogFormat( "sku[{0}] {1}, {2}", count++, s.title, s.productId );

			// 商品情報受信
			productData = skus.ConvertAll(item => new StoreItem(item));

			// 商品情報受信成功
			if( onProductDataReceivedEvent != null )
				onProductDataReceivedEvent.fire();

			// リストア
			if ( onPurchaseRestoreEvent != null && purchases != null)
			{
				onPurchaseRestoreEvent.fire();
			}

			// リストア
			if ( onPurchaseSucceededEvent != null )
			{
				// Each owned purchase from the inventory is also raised as a success, so restored
				// purchases reach subscribers by the same path as new ones.
				purchases.ForEach( p => onPurchaseSucceededEvent.fire(new StorePurchase(p)));
			}
		}

		public static void restoreCompletedTransactions()
		{
			// StorePurchase型　(商品id、receipt,署名)
			GoogleIAB.queryInventory( productIds );
		}

		void queryInventoryFailedEvent( string error )
		{
			Debug.LogWarning( "queryInventoryFailedEvent: " + error );
		}

		void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
		{
			Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
		}

		void purchaseSucceededEvent( GooglePurchase purchase )
		{
			Debug.Log( "purchaseSucceededEvent: " + purchase );
			
			if ( onPurchaseSucceededEvent != null )
				onPurchaseSucceededEvent.fire(new StorePurchase(purchase));
		}

		void purchaseFailedEvent( string error, int response )
		{
			Debug.LogWarning( "purchaseFailedEvent: " + error + ", response: " + response );

			// Forwards the library's error text and response code unchanged.
			if ( onPurchaseFailedEvent != null )
				onPurchaseFailedEvent.fire(error, response);
		}

		void consumePurchaseSucceededEvent( GooglePurchase purchase )
		{
			Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
		}

		void consumePurchaseFailedEvent( string error )
		{
			Debug.LogWarning( "consumePurchaseFailedEvent: " + error );
		}
	}
}
