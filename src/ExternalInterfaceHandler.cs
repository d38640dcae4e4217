/*
 * Receives sign-in, sign-out, ad and return callbacks through a static instance set in Awake,
 * answering sign events with a toast and the others by restoring normal time.
 */
using UnityEngine;

public enum eVIDEO_ADS_STATE { ResumeGame }
public enum eBUTTON_CALL_STATE { None }

public class ExternalInterfaceHandler : MonoBehaviour {

	public static ExternalInterfaceHandler Instance;

	void Awake () {
		Instance=this;
	}

	public void OnSignedInResponse()
	{
		ShowToastMsg("Signed In");
	}

	public void OnSignedOutResponse()
	{
		ShowToastMsg("Signed Out");
	}

	// Back in play after the ad or the store.
	public void OnVideoAdsViewSuccess(eVIDEO_ADS_STATE state)
	{
		// The state argument is not read, so any value resumes normal speed.
		Time.timeScale = 1;
	}

	public void OnReturn(eBUTTON_CALL_STATE state)
	{
		Time.timeScale = 1;
	}

	public void ShowToastMsg(string msg)
	{
		Zenritro_Utils2018.jarToast(msg);
	}
}
