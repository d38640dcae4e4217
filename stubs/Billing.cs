// Stand-in for the store's billing service: every purchase answers unpaid. Only a test's own call
// sets Paid, to make it answer paid.
using UnityEngine;

public static class Billing
{
	public static bool Paid;
	public static bool Purchase(string productId)
	{
		Debug.Log("Billing: " + productId + (Paid ? " paid" : " unpaid"));
		return Paid;
	}
}
