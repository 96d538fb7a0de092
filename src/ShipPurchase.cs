/*
 * Shop entry that treats a PlayerPrefs value of 1 under Name as owned. An owned entry loses its
 * collider, reads OWNED and becomes the selected ship. Clicking hands the entry to the
 * confirmation dialog only when coins cover Cost.
 */
using UnityEngine;
using Midelio;

public class ShipPurchase : MonoBehaviour {

	public string Name;
	public int Index;
	public int Cost;
	public AreYouSure Sure;
	public GameObject Ship;

	void OnEnable () {
		// SHIP 1 is marked owned before every refresh.
		if (Name == "SHIP 1") {
			PlayerPrefs.SetInt(Name, 1);

		}
		UpdateUI ();
	}

	public void HideShip(){
		Ship.SetActive (false);
	}

	public void ShowShip(){
		Ship.SetActive (true);
	}

	public void UpdateUI () {
		if(PlayerPrefs.GetInt(Name, 0) == 1) {
			GetComponent<Collider>().enabled = false;
			GetComponentInChildren<UILabel>().text = "OWNED";
			// Each owned entry that refreshes overwrites the selection, so the last one refreshed
			// wins.
			Singleton<InventoryController>.Instance.ShipSelected = Index;
			PlayerPrefs.SetInt("ShipSelected", Index);
			Debug.Log(Index);
		}
	}

	void OnClick() {
		if (Singleton<InventoryController>.Instance.GetCoins () >= Cost){
		Sure.Load(this);
		}
	}
}
