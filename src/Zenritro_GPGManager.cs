/*
 * Makes Play Games the active social platform on Awake and offers a static sign-out.
 */
using UnityEngine;
using GooglePlayGames;

public class Zenritro_GPGManager : MonoBehaviour {

	void Awake () {
		PlayGamesPlatform.Activate();
	}

	public static void signOut()
	{
		PlayGamesPlatform.Instance.SignOut();
	}
}
