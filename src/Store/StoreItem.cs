/*
 * Product record built either from separate strings or from a Google IAB SKU, with read-only
 * title, price, description and id. SendLog reports a purchase to Answers, parsing price as a
 * decimal and passing currencyCode, which neither constructor sets.
 */
using UnityEngine;
using Prime31;
using Fabric.Answers;

namespace Store
{
	/// <summary>
	/// StoreManagerから取得した商品情報を扱うクラス.
	/// </summary>
	public class StoreItem
	{
		public string currencyCode;

		public StoreItem(string title, string price, string description, string productId)
		{
			this.title = title;
			this.price = price;
			this.description = description;
			this.productId = productId;
		}

		/// <summary>
		/// GoogleIABから取得したデータからStoreItemを生成するコンストラクタ.
		/// </summary>
		/// <param name="product">Product.</param>
		public StoreItem(GoogleSkuInfo product)
		{
			this.title = product.title;
			this.price = product.price;
			this.description = product.description;
			this.productId = product.productId;
		}

		public string title { get; private set; }
		
		public string price { get; private set; }

		public string description { get; private set; }
		
		public string productId { get; private set; }

		// Answers.LogPurchase にログ送る
		public void SendLog(bool success = false, string itemType = null)
		{
			Answers.LogPurchase
			(
				price:decimal.Parse(price), 
				currency:currencyCode,
				success:success,
				itemName:title,
				itemType:itemType,
				itemId:productId,
				customAttributes:null
			);
		}
	}
}
