using UnityEngine;
using Midelio;

/// <summary>
/// Keeps the coin balance in PlayerPrefs under "Coins" and hands out the plane chosen in the shop.
/// </summary>
public class InventoryController : Singleton<InventoryController> {
    public int ShipSelected;

    public override void Awake() {
        base.Awake();
        GameEvents.OnCoinBalanceChange += CoinBalanceChange;

        // Claims the reward that a won mission left pending.
        CoinBalanceChange(PlayerPrefs.GetInt("CoinsPending", 0));
        PlayerPrefs.SetInt("CoinsPending", 0);
    }

    void OnDestroy() {
        GameEvents.OnCoinBalanceChange -= CoinBalanceChange;
    }

    public int GetCoins() {
        return PlayerPrefs.GetInt("Coins", 0);
    }

    public GameObject GetShip() {
        return Singleton<ShopController>.Instance.GetCurrentPlanePrefab();
    }

    private void CoinBalanceChange(int value) {
        PlayerPrefs.SetInt("Coins", GetCoins() + value);
    }
}
