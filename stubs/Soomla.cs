// Plain stand-in for the Soomla store (billing): it answers unpaid, so no purchase event comes
// and a line says so. Only a test's own call to PayForTests makes it pay.
using System;

namespace Soomla.Store
{
	public static class StoreEvents
	{
		public static Action<string> OnItemPurchased;
	}

	public static class StoreInventory
	{
		static bool pays;

		public static void PayForTests() => pays = true;

		public static void BuyItem(string itemId)
		{
			if (!pays)
			{
				Console.WriteLine("store: purchase of " + itemId + " not paid");
				return;
			}
			Console.WriteLine("store: purchase of " + itemId + " paid");
			StoreEvents.OnItemPurchased?.Invoke(itemId);
		}
	}
}
