/*
 * Serializable shop entry for a plane: name, price, stats, lock state and models.
 */
using UnityEngine;

[System.Serializable]
public class PlaneShop {

	public string Name;
	public int Price;
	public PlaneStats Stats;
	public bool Locked;
	public GameObject[] Planes;

}
