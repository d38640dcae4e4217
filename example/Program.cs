// Plays Unity's part for the scripts in src/: builds the scene on the engine stand-in, then reads
// the player's and the engine's commands from standard input, one a line (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Every scene object by its name; commands and tests reach objects only through it, a repeated
	/// name replaces the earlier entry, and Build empties it.
	/// </summary>
	public static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

	static void Main()
	{
		Build();
		string line;
		while ((line = Console.ReadLine()) != null) Do(line);
	}

	// A scene load: the old scene goes, each object is built inactive, given its inspector fields,
	// then activated (children before parents), and one engine step runs the Starts.
	public static void Build()
	{
		// The previous scene's objects are destroyed before the registry forgets them, so a
		// rebuild leaves only the new scene running.
		foreach (var old in objects.Values) UnityEngine.Object.Destroy(old);
		objects.Clear();
		// Set before any component starts, since the rate popup's market address is expected to
		// carry this identifier.
		Application.bundleIdentifier = "com.example.game";
		var c = Add<GameConfigs2018>("GameConfigs");
		c.inappIds_All = new[] { "noads", "coins1", "coins2", "coins3", "coins4", "coins5", "levels", "trains", "all", "discount" };
		c.videoRewardCoinsToAdd = 100;
		Add<Zenritro_IABManager>("IABManager");
		Add<Zenritro_GPGManager>("GPGManager");
		Add<ExternalInterfaceHandler>("ExternalInterfaceHandler");
		Add<GameManager>("GameManager");
		var ads = Add<MyAdsManager>("MyAdsManager");
		Add<WatchVideoPop>("WatchVideoPop");
		// One buy button per product id: indices 0 to 8 become Buy0 to Buy8, and index 9 becomes
		// DiscountBuy with isDiscount set, each with a child price text such as Buy1Price.
		for (int i = 0; i < c.inappIds_All.Length; i++)
		{
			var b = Add<Button>(i < 9 ? "Buy" + i : "DiscountBuy");
			var l = b.gameObject.AddComponent<InappButtonLocker>();
			l.thisButton = b;
			l.priceText = Txt(b.name + "Price", b);
			l.zeroBasedIndex = i;
			l.isDiscount = i == 9;
		}
		var d = Add<DiscountPopup>("DiscountPopup");
		var ui = Add<NewUI>("NewUI");
		// The amounts, texts, names and handlers below share one index, so index 0 pairs 500 with
		// Subscribe and SubscribeText.
		ui.socialAmountsLocal = new List<int> { 500, 1000, 1500 };
		ui.allTxts = new Text[3];
		d.socialButtons = new GameObject[3];
		string[] social = { "Subscribe", "Like", "Follow" };
		Action[] clicks = { ui.Subscribe, ui.LikeGame, ui.Follow };
		for (int i = 0; i < social.Length; i++)
		{
			ui.allTxts[i] = Txt(social[i] + "Text", Btn(social[i], clicks[i]));
			// Each social action also gets a second button in the discount popup, without a text,
			// calling the same handler.
			d.socialButtons[i] = Btn("Discount" + social[i], clicks[i]).gameObject;
		}
		Btn("SignIn", ads.OnCallAuthenticate);
		Btn("FacebookLogin", ads.FBLogin);
		var r = Add<RatepopupDynamic>("RatePopup");
		r._Assigntext = Add<Text>("RateText");
		r.Set = Make("Set");
		r._Allstars = new Image[5];
		for (int i = 0; i < 5; i++)
		{
			// n is copied inside the loop so each lambda keeps its own 1-based star number; the
			// shared loop variable would read 5 in every lambda.
			int n = i + 1;
			r._Allstars[i] = Add<Image>("StarImage" + n);
			Btn("Star" + n, () => r.Checkstarcount(n));
		}
		r.Ratebtn = Btn("Rate", r.Rateclicked).gameObject;
		r.Thankyoubtn = Btn("ThankYou", r.Closebtnclicked).gameObject;
		Btn("Close", r.Closebtnclicked);
		Add<Loading>("Loading").loadingTxt = Add<Text>("LoadingText").gameObject;
		var cube = Make("Cube");
		cube.AddComponent<Renderer>();
		cube.AddComponent<BoxCollider>();
		var h = cube.AddComponent<HoverEffect>();
		h.NormalTexxture = new Texture { name = "normal" };
		h.HoverTexture = new Texture { name = "hover" };
		foreach (var g in objects.Values.Reverse()) g.SetActive(true);
		// The video popup is activated with the rest and then hidden, so the scene starts with it
		// inactive.
		objects["WatchVideoPop"].SetActive(false);
		Time.Advance(0);
	}

	static GameObject Make(string name)
	{
		var g = new GameObject(name);
		g.SetActive(false);
		return objects[name] = g;
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return Make(name).AddComponent<T>();
	}

	static Button Btn(string name, Action click)
	{
		var b = Add<Button>(name);
		b.onClick.AddListener(click);
		return b;
	}

	static Text Txt(string name, Component parent)
	{
		var t = Add<Text>(name);
		t.transform.parent = parent.transform;
		return t;
	}

	/// <summary>
	/// A line splits on single spaces into verb, object name, message and argument; wait and prefs
	/// take no object, and every other verb needs a registered name.
	/// </summary>
	public static void Do(string line)
	{
		var w = line.Split(' ');
		if (w[0] == "wait")
		{
			Time.Advance(float.Parse(w[1]));
			return;
		}
		if (w[0] == "prefs")
		{
			// The fallback given to GetString is the key's int value when the key exists, else
			// "(none)".
			Console.WriteLine(w[1] + " = " + PlayerPrefs.GetString(w[1], PlayerPrefs.HasKey(w[1]) ? "" + PlayerPrefs.GetInt(w[1]) : "(none)"));
			return;
		}
		GameObject o;
		if (w.Length < 2 || !objects.TryGetValue(w[1], out o))
		{
			Console.WriteLine("No object named in: " + line);
			return;
		}
		if (w[0] == "click") o.GetComponent<Button>()?.Click();
		if (w[0] == "send")
		{
			int n;
			// Purchase results are never sent by hand: NoAdsSuccess and any message starting with
			// InApp are refused.
			if (w[2] == "NoAdsSuccess" || w[2].StartsWith("InApp")) Console.WriteLine("Refused: purchases come from the billing service");
			else o.SendMessage(w[2], w.Length < 4 ? null : int.TryParse(w[3], out n) ? n : w[3]);
		}
		if (w[0] == "show")
		{
			var t = o.GetComponent<Text>();
			var b = o.GetComponent<Button>();
			var r = o.GetComponent<Renderer>();
			// A destroyed object tests false, as Unity objects do, and each missing component adds
			// nothing to the line.
			Console.WriteLine(w[1] + (!o ? " destroyed" : o.activeSelf ? " active" : " inactive") + (t ? " text=" + t.text : "") + (b ? " interactable=" + b.interactable : "") + (r ? " texture=" + r.material.mainTexture?.name : ""));
		}
	}
}
