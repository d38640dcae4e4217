/*
 * Drives the scene through the same text commands as the console program and checks stored prefs,
 * object state and captured console output. xUnit makes a new instance per test, so the
 * constructor resets shared static state and rebuilds the scene each time. Tests that need stored
 * values at start set them and call Build again, because buttons read prices and owned products
 * while starting.
 */
using System;
using System.IO;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each feature through the example's scene, then the rules and branches it rests on.
public class GameTests
{
	StringWriter log = new StringWriter();

	public GameTests()
	{
		// Statics are reset before Build so its components start from an empty store, unpaid
		// billing, social buttons on and time running.
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Billing.Paid = false;
		NewUI.needSocial = true;
		Time.timeScale = 1;
		Program.Build();
	}

	static void Do(params string[] lines)
	{
		foreach (var line in lines) Program.Do(line);
	}

	static GameObject Find(string name)
	{
		return Program.objects[name];
	}

	static int Coins { get { return PlayerPrefs.GetInt("sTotalCoinsAvaliable"); } }

	[Fact]
	public void HoverShowsEachTextureAndKeepsTheMaterialWhenOneIsMissing()
	{
		var renderer = Find("Cube").GetComponent<Renderer>();
		Do("send Cube OnMouseOver");
		Assert.Equal("hover", renderer.material.mainTexture.name);
		Do("send Cube OnMouseExit");
		Assert.Equal("normal", renderer.material.mainTexture.name);
		// Without a hover texture, mouse-over leaves the normal texture in place.
		Find("Cube").GetComponent<HoverEffect>().HoverTexture = null;
		Do("send Cube OnMouseOver");
		Assert.Equal("normal", renderer.material.mainTexture.name);
	}

	[Fact]
	public void BuyButtonShowsItsPriceAndBuysItsProduct()
	{
		// Stored before the rebuild because the price is read at start; Buy2 has none and shows
		// BUY, and with billing unpaid the click only logs.
		PlayerPrefs.SetString("coins1", "0.99");
		Program.Build();
		Assert.Equal("0.99", Find("Buy1Price").GetComponent<Text>().text);
		Assert.Equal("BUY", Find("Buy2Price").GetComponent<Text>().text);
		Do("click Buy1");
		Assert.Contains("Billing: coins1 unpaid", log.ToString());
	}

	[Fact]
	public void OwnedProductIsLockedAtStartOnlyWithBothKeys()
	{
		// Buy6 is the levels product and locks because both its keys exist; trains has only its
		// onetime key, so Buy7 stays clickable.
		PlayerPrefs.SetString("levelsonetime", "true");
		PlayerPrefs.SetString("levelsgiven", "true");
		PlayerPrefs.SetString("trainsonetime", "true");
		Program.Build();
		Assert.False(Find("Buy6").GetComponent<Button>().interactable);
		Assert.Equal(Color.grey, Find("Buy6Price").GetComponent<Text>().color);
		Assert.True(Find("Buy7").GetComponent<Button>().interactable);
	}

	[Fact]
	public void UnsetButtonOnlyWarns()
	{
		// Built outside the scene with no product set; the zero step runs its Start, and the click
		// must only warn, never start a purchase.
		var locker = new GameObject("Unset").AddComponent<InappButtonLocker>();
		locker.thisButton = locker.gameObject.AddComponent<Button>();
		Time.Advance(0);
		locker.thisButton.Click();
		Assert.Contains("Toast: Check InappButtonLocker inspector on=Unset", log.ToString());
		Assert.DoesNotContain("BUY on", log.ToString());
	}

	[Fact]
	public void DiscountStaysClickableAndLockingPassesDestroyedButtons()
	{
		Billing.Paid = true;
		// Destroying Buy7 first checks that locking after a purchase passes over a destroyed
		// button; the discount button records its key yet stays clickable.
		UnityEngine.Object.Destroy(Find("Buy7"));
		Do("click DiscountBuy", "click Buy6");
		Assert.True(Find("DiscountBuy").GetComponent<Button>().interactable);
		Assert.True(PlayerPrefs.HasKey("discountonetime"));
		Assert.False(Find("Buy6").GetComponent<Button>().interactable);
	}

	[Fact]
	public void PaidPurchasesGiveWhatTheirProductsStandFor()
	{
		Billing.Paid = true;
		// Buy3, Buy0 and Buy7 are coins3, noads and trains: the coin pack sets no onetime key and
		// stays clickable, while trains unlocks every train and locks.
		Do("click Buy3", "click Buy0", "click Buy7");
		Assert.Equal(55000, Coins);
		Assert.True(Find("Buy3").GetComponent<Button>().interactable);
		Assert.False(PlayerPrefs.HasKey("coins3onetime"));
		Assert.Contains("Toast: Congratulations !, Ads Removed", log.ToString());
		Assert.Equal(GlobalVariables.iTotalTrains, PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedTrains));
		Assert.Equal(0, PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels));
		Assert.True(PlayerPrefs.HasKey("trainsonetime") && PlayerPrefs.HasKey("trainsgiven"));
		Assert.False(Find("Buy7").GetComponent<Button>().interactable);
		Do("click Buy6");
		Assert.Equal(GlobalVariables.iTotalLevels, PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels));
		Do("click Buy8", "click DiscountBuy");
		// Splitting gives one more piece than there are matches, so the count of "Levels" is three
		// and of "Levels & Cars" two.
		Assert.Equal(3, log.ToString().Split("Levels").Length - 1);
		Assert.Equal(2, log.ToString().Split("Levels & Cars").Length - 1);
	}

	[Fact]
	public void UnpaidPurchaseOrAnIndexOutsideTheCoinPacksGivesNothing()
	{
		// Unpaid clicks get a failure toast and no key, and index 6 given straight to the coin
		// purchase adds nothing.
		Do("click Buy1", "click Buy6");
		Assert.Contains("Toast: Purchase failed: levels", log.ToString());
		Assert.False(PlayerPrefs.HasKey("levelsonetime"));
		Assert.True(Find("Buy6").GetComponent<Button>().interactable);
		MyAdsManager.Instance.InAppCoinPurchase(6);
		Assert.Equal(0, Coins);
	}

	[Fact]
	public void VideoRewardsAddCoinsTogglePopupAndResumeTheGame()
	{
		// The first reward adds videoRewardCoinsToAdd, 100, and shows the popup; the double adds
		// 200 more and hides it; resuming sets timeScale back to 1.
		Do("send MyAdsManager VideoSucces_WatchandEarn");
		Assert.Equal(100, Coins);
		Assert.True(Find("WatchVideoPop").activeSelf);
		Do("send MyAdsManager VideoSucces_WatchandEarnDouble");
		Assert.Equal(300, Coins);
		Assert.False(Find("WatchVideoPop").activeSelf);
		Time.timeScale = 0;
		Do("send MyAdsManager VideoSucces_ResumeGame");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CoinsAddUp()
	{
		Do("send GameConfigs AddCoinsCallBack 50", "send MyAdsManager Add_Coins 25");
		Assert.Equal(75, Coins);
	}

	[Fact]
	public void SignInTogglesAndAnswersEachWay()
	{
		Do("click SignIn");
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("Toast: Signed In", log.ToString());
		Do("click SignIn");
		Assert.False(Social.localUser.authenticated);
		Assert.Contains("Toast: Signed Out", log.ToString());
	}

	[Fact]
	public void FacebookLoginTakesEachBranch()
	{
		Do("click FacebookLogin");
		Assert.Contains("Logged in FB Done", log.ToString());
		// The answer is set before each click, so success, cancel and error each take their own
		// branch, and an uninitialized SDK only toasts.
		FB.Answer = new LoginResult { Cancelled = true };
		Do("click FacebookLogin");
		Assert.Contains("Cancelled in FB", log.ToString());
		FB.Answer = new LoginResult { Error = "denied" };
		Do("click FacebookLogin");
		FB.Answer = new LoginResult();
		Assert.Contains("Toast: FB Error..!", log.ToString());
		FB.IsInitialized = false;
		Do("click FacebookLogin");
		Assert.Contains("Toast: Facebook not initialized", log.ToString());
	}

	[Fact]
	public void AnalyticsLogsTheEventWithItsLevel()
	{
		Do("send MyAdsManager LevelCompleteEvent 3");
		Assert.Contains("Answers.LogCustom: LevelComplete_3", log.ToString());
	}

	[Fact]
	public void SubscribeOpensThePageSavesItsKeyAndPaysTheBonusLater()
	{
		Assert.Equal("Get 500 Coins", Find("SubscribeText").GetComponent<Text>().text);
		// The bonus is delayed: at 2 seconds the page is open, the key saved and the popup twin
		// hidden, and 2 more seconds pay the 500.
		Do("click Subscribe", "wait 2");
		Assert.Contains("OpenURL: https://www.youtube.com/user/examplegames/feed", log.ToString());
		Assert.True(PlayerPrefs.HasKey(NewUI.subscribed));
		Assert.False(Find("DiscountSubscribe").activeSelf);
		Assert.Equal(0, Coins);
		Do("wait 2");
		Assert.Equal(500, Coins);
	}

	[Fact]
	public void NoBonusWhenDisabledFirstAndNoButtonsWithoutSocial()
	{
		Do("click Like");
		// Disabling NewUI before the delay ends cancels the bonus; with needSocial off, a rebuild
		// leaves the social buttons inactive.
		Find("NewUI").SetActive(false);
		Do("wait 4");
		Assert.Equal(0, Coins);
		NewUI.needSocial = false;
		Program.Build();
		Assert.False(Find("Subscribe").activeSelf);
	}

	[Fact]
	public void RatePopupOffersRateFromFourStarsAndOpensTheMarket()
	{
		// Star 3 lights stars up to 3 and offers only ThankYou; from 4 stars Rate opens the store
		// page, saves "rated" and destroys the popup.
		Do("click Star3");
		Assert.True(Find("StarImage3").activeSelf);
		Assert.False(Find("StarImage4").activeSelf);
		Assert.True(Find("ThankYou").activeSelf);
		Assert.False(Find("Rate").activeSelf);
		Do("click Star4", "click Rate");
		Assert.Contains("OpenURL: market://details?id=com.example.game", log.ToString());
		Assert.True(PlayerPrefs.HasKey("rated"));
		Assert.False(Find("RatePopup"));
	}

	[Fact]
	public void LoadingTextAppearsAfterASecondAndTheScreenHidesOnLoad()
	{
		// The loading text stays hidden at 0.5 seconds and shows by 1.5; a level load hides the
		// whole screen.
		Do("wait 0.5");
		Assert.False(Find("LoadingText").activeSelf);
		Do("wait 1");
		Assert.True(Find("LoadingText").activeSelf);
		Do("send Loading OnLevelWasLoaded 1");
		Assert.False(Find("Loading").activeSelf);
	}
}
