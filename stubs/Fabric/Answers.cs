// Stand-in for Fabric's Answers: a purchase is written to the log, nothing else.
using System.Collections.Generic;

namespace Fabric.Answers
{
	public static class Answers
	{
		public static void LogPurchase(decimal? price = null, string currency = null, bool? success = null, string itemName = null, string itemType = null, string itemId = null, Dictionary<string, object> customAttributes = null)
		{
			UnityEngine.Debug.Log(string.Format("Answers.LogPurchase: price {0}, currency {1}, success {2}, item {3} ({4}, {5}), attributes {6}",
				price, currency, success, itemName, itemType, itemId, customAttributes == null ? 0 : customAttributes.Count));
		}
	}
}
