namespace Midelio
{
    /// <summary>
    /// The app store's front: restoring raises OnItemPurchaseSucceed for each product already bought.
    /// </summary>
    public class Store : Singleton<Store>
    {
        public static System.Action<Item> OnItemPurchaseSucceed;

        public void RestoreTransactions() {
            foreach (string key in BillingService.RestorePurchases()) {
                if (OnItemPurchaseSucceed != null) {
                    OnItemPurchaseSucceed(new Item { Key = key });
                }
            }
        }
    }
}
