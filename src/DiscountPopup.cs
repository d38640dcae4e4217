/*
 * Hides each social button whose key, paired with it by index, already exists in PlayerPrefs.
 */
using UnityEngine;

public class DiscountPopup : MonoBehaviour {

	public static DiscountPopup Instance;

	// In NewUI's order: 0 subscribe, 1 like, 2 follow.
	public GameObject[] socialButtons;

	void Awake () {
		Instance=this;
	}

	public void refreshButtons()
	{
		string[] keys = { NewUI.subscribed, NewUI.liked, NewUI.followed };
		for(int i=0;i<socialButtons.Length;i++)
		{
			// Only the key's presence counts, not its stored value.
			if(PlayerPrefs.HasKey(keys[i]))
				socialButtons[i].SetActive(false);
		}
	}
}
