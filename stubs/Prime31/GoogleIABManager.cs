// Stand-in for Prime31's GoogleIABManager: the billing events GoogleIAB raises.
using System;
using System.Collections.Generic;

namespace Prime31
{
	// The store here never raises the events that only a real store's answers would.
#pragma warning disable CS0067
	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;
#pragma warning restore CS0067

		internal static void billingSupported()
		{
			billingSupportedEvent.fire();
		}

		internal static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			queryInventorySucceededEvent.fire(purchases, skus);
		}

		internal static void purchaseSucceeded(GooglePurchase purchase)
		{
			purchaseSucceededEvent.fire(purchase);
		}

		internal static void purchaseFailed(string error, int response)
		{
			purchaseFailedEvent.fire(error, response);
		}
	}
}
