using UnityEngine;

public static class Zenritro_Utils2018 {

	// The toast of the Android plug-in; with no device here it goes to the log.
	public static void jarToast(string msg)
	{
		Debug.Log("Toast: " + msg);
	}
}
