/*
 * Component that holds a skin's price, which is set in the inspector.
 */
using UnityEngine;

public class Skin : MonoBehaviour {

	public int Price;

}
