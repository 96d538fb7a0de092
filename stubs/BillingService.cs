// Stand-in for the app store's billing service behind Midelio.Store. It answers unpaid: nothing is
// bought unless a test's own call marks a product bought.
using System.Collections.Generic;

public static class BillingService
{
    private static readonly List<string> _bought = new List<string>();

    /// <summary>
    /// For tests only.
    /// </summary>
    public static void MarkBought(string productKey)
    {
        _bought.Add(productKey);
    }

    public static string[] RestorePurchases()
    {
        return _bought.ToArray();
    }

    internal static void Clear()
    {
        _bought.Clear();
    }
}
