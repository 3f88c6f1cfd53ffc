// Stand-in for Prime31's Google billing plug-in: a store that answers "unpaid". Billing is supported,
// the inventory holds no purchases and lists each asked id with no price (the store's catalogue is not
// here), and a purchase is cancelled by the user (response 1). Events are raised synchronously.
// Only a test's own code may set testPurchaseResponse for the next purchase: 0 = it succeeds,
// 7 = "Item Already Owned"; it is reset to null (unpaid) after one use.
using System.Collections.Generic;

namespace Prime31
{
	public static class GoogleIAB
	{
		public static int? testPurchaseResponse;

		public static void init(string publicKey)
		{
			UnityEngine.Debug.Log("GoogleIAB.init");
			GoogleIABManager.billingSupported();
		}

		public static void unbindService()
		{
			UnityEngine.Debug.Log("GoogleIAB.unbindService");
		}

		public static void queryInventory(string[] skus)
		{
			List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
			foreach (string sku in skus)
				infos.Add(new GoogleSkuInfo { productId = sku, title = sku, price = null, description = "" });
			GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(), infos);
		}

		public static void purchaseProduct(string productId, string developerPayload)
		{
			int? response = testPurchaseResponse;
			testPurchaseResponse = null;
			UnityEngine.Debug.Log("GoogleIAB.purchaseProduct " + productId + " -> " + (response.HasValue ? response.Value : 1));
			if (response == 0)
			{
				GooglePurchase purchase = new GooglePurchase();
				purchase.productId = productId;
				purchase.purchaseState = GooglePurchase.GooglePurchaseState.Purchased;
				purchase.originalJson = "{\"productId\":\"" + productId + "\"}";
				purchase.signature = "";
				GoogleIABManager.purchaseSucceeded(purchase);
			}
			else if (response == 7)
				GoogleIABManager.purchaseFailed("Item Already Owned", 7);
			else
				GoogleIABManager.purchaseFailed("User canceled", 1);
		}

		public static void consumeProduct(string productId)
		{
			UnityEngine.Debug.Log("GoogleIAB.consumeProduct " + productId + " (nothing to consume)");
		}
	}
}
