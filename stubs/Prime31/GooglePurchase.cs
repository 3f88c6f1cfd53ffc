// Stand-ins for Prime31's GooglePurchase and GoogleSkuInfo: a purchase and a catalogue entry.
namespace Prime31
{
	public class GooglePurchase
	{
		public enum GooglePurchaseState { Purchased, Canceled, Refunded }

		public string productId;
		public GooglePurchaseState purchaseState;
		public string originalJson;
		public string signature;

		public override string ToString()
		{
			return string.Format("<GooglePurchase> productId: {0}, purchaseState: {1}, originalJson: {2}", productId, purchaseState, originalJson);
		}
	}

	public class GoogleSkuInfo
	{
		public string title;
		public string price;
		public string description;
		public string productId;

		public override string ToString()
		{
			return string.Format("<GoogleSkuInfo> productId: {0}, title: {1}, price: {2}", productId, title, price);
		}
	}
}
