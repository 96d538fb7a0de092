/*
 * Runs the purchase confirmation. Load keeps the chosen ShipPurchase, shows its name and hides its
 * ship. Confirm stores 1 under that name, which UpdateUI reads as owned, and deducts the cost
 * before Ready shows the ship again.
 */
using Midelio;
using UnityEngine;

public class AreYouSure : MonoBehaviour {

	public SmartTween Sure;
	public SmartTween Shop;
	public UILabel Tittle;
	
	private string _name;
	private int _cost;
	private ShipPurchase _current;


	public void Load(ShipPurchase current){
		Sure.PlayTween ();
		_current = current;
		_name = _current.Name;
		_cost = _current.Cost;
		Tittle.text = _name;
		_current.HideShip ();
	}


	public void Confirm(){
		PlayerPrefs.SetInt (_name, 1);
		GameEvents.CoinBalanceChange (-_cost);
		Ready ();
	}

	public void Ready(){
		_current.ShowShip ();
		this.Shop.PlayTween();
	}

}
