/*
 * Links store buttons to purchases. On Start, each non-discount button adds itself to a shared
 * static list, looks up its product id by index in GameConfigs2018.mee.inappIds_All, and shows a
 * price text stored in PlayerPrefs under that id. It then either greys out as already bought or
 * sends clicks to Zenritro_IABManager.mee.BUY. After a purchase, lockMyButton walks the shared
 * list, refreshes every price text and disables the matching button. Discount buttons only get the
 * click listener and never join the list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class InappButtonLocker : MonoBehaviour {

	/// <summary>
	/// Shared by all instances and never cleared here; lockMyButton skips entries whose object or
	/// button has since been destroyed.
	/// </summary>
	public static List<InappButtonLocker> AllInappButtons = new List<InappButtonLocker>();
    public bool isDiscount = false;
	public Button thisButton;
	public Text priceText;
    public int zeroBasedIndex = -1;
    string myinappID = string.Empty;
	// Use this for initialization
	void Start ()
	{
        // Discount buttons need no index or product id, so they get only the listener and are
        // never reached by lockMyButton.
        if (isDiscount)
        {
            thisButton.onClick.AddListener(TaskOnClick);
            return;
        }
        // The index must be set to 0 or more and thisButton assigned; otherwise a toast names the
        // object and the button stays without a listener.
        if (zeroBasedIndex <= -1 || thisButton == null)
        {
            Zenritro_Utils2018.jarToast("Check InappButtonLocker inspector on=" + this.gameObject.name);
            return;
        }
        if (!AllInappButtons.Contains(this))
			AllInappButtons.Add (this);
        // The index selects the product id, e.g. zeroBasedIndex 2 takes the third entry of
        // inappIds_All.
        myinappID = GameConfigs2018.mee.inappIds_All[zeroBasedIndex];
        if (priceText != null)
            priceText.text = PlayerPrefs.GetString(myinappID, "BUY");
        Debug.Log ("myInappID=" + myinappID + " onButton=" + this.gameObject.name);
        // A product counts as bought only when both keys exist, e.g. id "x" needs "xonetime" and
        // "xgiven"; otherwise the click is wired to buy.
        if (PlayerPrefs.HasKey (myinappID + "onetime") && PlayerPrefs.HasKey (myinappID + "given")) {
            
			
            thisButton.interactable = false;

            if (priceText != null)
                priceText.color = Color.grey;
            Debug.Log ("Already Purchased At=" + zeroBasedIndex);
		} else {
			thisButton.onClick.AddListener(TaskOnClick);
		}		
	}
	private void TaskOnClick()
	{
        Debug.Log("BUY on =" + zeroBasedIndex+" button="+this.gameObject.name);
        Zenritro_IABManager.mee.BUY(zeroBasedIndex);
	}
	
	public static void lockMyButton(string thisInAppBought)
	{
		for (int i = 0; i < AllInappButtons.Count; i++) {
			if(AllInappButtons[i] != null && AllInappButtons[i].thisButton!=null)
			{
                if (AllInappButtons[i].priceText != null)
                    AllInappButtons[i].priceText.text = PlayerPrefs.GetString(AllInappButtons[i].myinappID, "BUY");
				// Only a button whose own "onetime" key exists and whose id equals the bought id
				// is disabled; price texts are refreshed for every live entry.
				if(PlayerPrefs.HasKey(AllInappButtons[i].myinappID+"onetime"))
				{
					if(AllInappButtons[i].myinappID!=string.Empty && AllInappButtons[i].myinappID==thisInAppBought)
					{
						AllInappButtons[i].thisButton.interactable = false;
						Debug.Log("Locked my Button="+ AllInappButtons[i].gameObject.name+ " buttonName="+ AllInappButtons[i].thisButton.name);
					}
				}

			}
			else
			{
				Debug.Log("mee="+AllInappButtons[i]);
			}
		}
		
	}
}
