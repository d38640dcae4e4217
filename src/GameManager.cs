/*
 * Marks every train unlocked by saving the total train count as the unlocked count.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager Instance;

	void Awake () {
		Instance=this;
	}

	public void UnlockAllTrains()
	{
		PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedTrains, GlobalVariables.iTotalTrains);
	}
}
