/*
 * Runs the social reward panel: Subscribe, LikeGame and Follow each open a web page, store a
 * PlayerPrefs flag and, three seconds later, grant the coin amount from socialAmountsLocal at
 * index 0, 1 or 2. Coins are passed to GameConfigs2018.mee through
 * SendMessage("AddCoinsCallBack"). SetBtnEnableStatus labels each text from the same list and
 * shows its parent button when needSocial is true, and hides it otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class NewUI : MonoBehaviour {

    public static bool needSocial = true;
    public static NewUI Instance;
    public static string rated = "ratedNew";
    public static string liked = "liked";
    public static string unlocked = "unlocked";
    public static string followed = "followed";
    public static string subscribed = "subscribed";
    public Text[] allTxts;
    /// <summary>
    /// Needs at least as many entries as allTxts and three for the social actions; Awake only warns
    /// when it is empty.
    /// </summary>
    public List<int> socialAmountsLocal;
    void Awake()
    {
        Instance = this;
        if (socialAmountsLocal == null || this.socialAmountsLocal.Count == 0)
        {
            Zenritro_Utils2018.jarToast("Pls change socialAmountsLocal in NewUI");
        }
        HideNewAllUI();
    }
    void OnEnable()
    {
        Debug.Log("OnEnable");
    }
    void OnDisable()
    {
        SetBtnEnableStatus();
    }
    public void ShowBanner()
    {
         

    }
    public void HideBanner()
    {
       
    }

    public void HideNewAllUI()
    {
        HideBanner();
        SetBtnEnableStatus();

        Debug.Log("--HideNewAllUI");
    }

    public void Subscribe()
    {
        Application.OpenURL("https://www.youtube.com/user/examplegames/feed");
		
        SetStatus(subscribed, true);
        // The coroutine runs on this component, so if its object is disabled or destroyed within
        // the three seconds, no coins are granted.
        StartCoroutine(BonusCash(socialAmountsLocal[0]));
        if (DiscountPopup.Instance != null)
        {
            DiscountPopup.Instance.refreshButtons();
        }
    }

    public void Follow()
    {
        Application.OpenURL("https://twitter.com/examplegames");
		 
        SetStatus(followed, true);
        StartCoroutine(BonusCash(socialAmountsLocal[2]));
        if (DiscountPopup.Instance != null)
        {
            DiscountPopup.Instance.refreshButtons();
        }

    }

    public void LikeGame()
    {
        Application.OpenURL("https://www.facebook.com/examplegames/");
		 
        SetStatus(liked, true);
        StartCoroutine(BonusCash(socialAmountsLocal[1]));
        if (DiscountPopup.Instance != null)
        {
            DiscountPopup.Instance.refreshButtons();
        }
    }


    /// <summary>
    /// Stores "true" under the given key whatever status holds, then refreshes the labels.
    /// </summary>
    public void SetStatus(string str, bool status)
    {
        PlayerPrefs.SetString(str, "true");
        SetBtnEnableStatus();
    }
    IEnumerator BonusCash(int amount)
    {
        yield return new WaitForSeconds(3);
        AddCoins(amount);
    }
    void SetBtnEnableStatus()
    {
        Debug.Log("-->> Need Social"+needSocial);
        for (int i = 0; i < allTxts.Length; i++)
        {
            if (needSocial)
            {
                // Text i shows amount i, e.g. socialAmountsLocal[1] of 500 gives "Get 500 Coins"
                // on the second text.
                allTxts[i].text = "Get "+ socialAmountsLocal[i]+" Coins";
                allTxts[i].transform.parent.gameObject.SetActive(true);
				
            }

            else
            {
                allTxts[i].text = " For \nupdates";
                allTxts[i].transform.parent.gameObject.SetActive(false);
            }
        }
    }

    public void AddCoins(int addedcoins = 0)
    {
        // SendMessage needs a component on that object with a method named AddCoinsCallBack that
        // takes the amount.
        GameConfigs2018.mee.SendMessage("AddCoinsCallBack", addedcoins);
    }
}
