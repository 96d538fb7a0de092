/*
 * When clicked, asks the shared Store singleton to restore past transactions.
 */
using UnityEngine;

public class RestoreOnClick : MonoBehaviour {

	void OnClick () {
		Midelio.Singleton<Midelio.Store>.Instance.RestoreTransactions();
	}
}
