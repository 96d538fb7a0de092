/*
 * Loading the information simply makes the lost-game panel visible.
 */
using UnityEngine;

public class LostPanel : MonoBehaviour {

	[HideInInspector] public string AmountCoins;

	public void LoadInformation (StoryDTO dto, bool giveCoins) {
		gameObject.SetActive(true);
	}

	
}
