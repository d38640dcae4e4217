/*
 * Buys the product whose id sits at the given index of the configured list. A refused purchase
 * gives only a toast and leaves the button unlocked. A confirmed one is granted through the ads
 * manager before its buy button is locked.
 */
using UnityEngine;

public class Zenritro_IABManager : MonoBehaviour {

	public static Zenritro_IABManager mee;

	void Awake () {
		mee=this;
	}

	public void BUY(int index)
	{
		string id = GameConfigs2018.mee.inappIds_All[index];
		if (!Billing.Purchase(id))
		{
			Zenritro_Utils2018.jarToast("Purchase failed: " + id);
			return;
		}
		// 0 remove ads, 1 to 5 coin packs, 6 levels, 7 trains, 8 everything, 9 the discount offer.
		if (index >= 1 && index <= 5)
		{
			MyAdsManager.Instance.InAppCoinPurchase(index);
		}
		else
		{
			if (index == 0) MyAdsManager.Instance.NoAdsSuccess();
			if (index == 6) MyAdsManager.Instance.InAppSuccess_Levels();
			if (index == 7) MyAdsManager.Instance.InAppSuccess_Upgrades();
			if (index == 8) MyAdsManager.Instance.InAppSuccess_All();
			if (index == 9) MyAdsManager.Instance.InAppDiscountSuccess();
			// Every product that is not a coin pack records both flags, each keyed as the product
			// id followed by its suffix.
			PlayerPrefs.SetString(id + "onetime", "true");
			PlayerPrefs.SetString(id + "given", "true");
		}
		InappButtonLocker.lockMyButton(id);
	}
}
