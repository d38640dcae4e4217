/*
 * Drives a star-rating popup: choosing a star count lights that many stars and shows Rate for four
 * or more, or Thank you otherwise. Both closing paths record "rated" in PlayerPrefs and destroy
 * the popup.
 */
using UnityEngine.UI;
using UnityEngine;

public class RatepopupDynamic : MonoBehaviour {

	public static RatepopupDynamic mee;

	public Text _Assigntext;

	public GameObject Set;
	
	public GameObject Thankyoubtn;
	public GameObject Ratebtn;

	public Image[] _Allstars;

	Color col ;

	// Use this for initialization
	void Awake () {
		mee=this;
	}

	void OnEnable () {
		Thankyoubtn.SetActive(false);
		Ratebtn.SetActive(false);
		for(int i=0;i<_Allstars.Length;i++)
		{
			_Allstars[i].gameObject.SetActive(false);
		}
	}

	//RATE
	public void Rateclicked(){
		Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
		Closebtnclicked();
	}

	public void Closebtnclicked(){
		PlayerPrefs.SetString ("rated", "true");
		Destroy(gameObject);
	}

	/// <summary>
	/// For example, number 3 lights stars 0 to 2 and shows Thankyoubtn, while 4 shows Ratebtn.
	/// </summary>
	public void Checkstarcount(int number){
		for(int i=0;i<_Allstars.Length;i++)
		{
			_Allstars[i].gameObject.SetActive(false);
			if(i<number)
			{
				_Allstars[i].gameObject.SetActive(true);
			}
		}
		Thankyoubtn.SetActive(false);
		Ratebtn.SetActive(false);
		if(number>=4){
			Ratebtn.SetActive(true);
		}else{
			Thankyoubtn.SetActive(true);
		}
	}
}
