/*
 * Holds a purchase's product id, receipt and signature; the Google constructor copies the
 * purchase's original JSON as the receipt. The restore flag starts false, and neither constructor
 * sets it.
 */
using UnityEngine;
using Prime31;

namespace Store
{
	/// <summary>
	/// 購入情報を格納するstructクラス.
	/// </summary>
	public class StorePurchase
	{
		public string productId;
		public string receipt;
		public string signature;

		// リストアフラグ
		public bool restore;

		public StorePurchase() {
		}

		/// <summary>
		/// GoogleIABから取得したデータからStorePurchaseを生成するコンストラクタ.
		/// </summary>
		/// <param name="purchase">Purchase.</param>
		public StorePurchase (GooglePurchase purchase) {
			this.productId = purchase.productId;
			this.receipt = purchase.originalJson;
			this.signature = purchase.signature;
		}

	}
}
