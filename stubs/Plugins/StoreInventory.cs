// Stand-in of Soomla's billing (Soomla.Store): there is no app store here, so every purchase answers
// unpaid. Nothing outside the tests changes that answer.
using UnityEngine;

namespace Soomla.Store
{
	public static class StoreInventory
	{
		static bool paid;

		public static bool BuyItem (string itemId)
		{
			Debug.Log ("Billing: " + itemId + (paid ? " paid" : " not paid"));
			return paid;
		}
	}
}
