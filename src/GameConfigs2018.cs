using UnityEngine;

public class GameConfigs2018 : MonoBehaviour {

	public static GameConfigs2018 mee;

	// In the order of the buy buttons' zeroBasedIndex.
	public string[] inappIds_All;
	public int videoRewardCoinsToAdd;

	void Awake () {
		mee=this;
	}

	void AddCoinsCallBack(int coins)
	{
		MyAdsManager.Instance.Add_Coins(coins);
	}
}
