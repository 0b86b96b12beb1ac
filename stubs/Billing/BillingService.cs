// Stand-in for the app store's billing service. It knows only the products listed with it and
// answers every purchase unpaid; only a test's own call (ApprovePurchasesForTest) makes it pay.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class BillingService
{
    private static readonly Dictionary<string, string> listing = new Dictionary<string, string>();
    private static bool approvePurchases;

    /// <summary>Lists a product with its localized price, as the store's console would.</summary>
    public static void ListProduct(string productId, string localizedPrice) { listing[productId] = localizedPrice; }

    public static void ApprovePurchasesForTest(bool approve) { approvePurchases = approve; }

    public static void Reset()
    {
        listing.Clear();
        approvePurchases = false;
    }

    /// <summary>Connects for the given products; fails unless the store lists all of them.</summary>
    public static bool Connect(IEnumerable<string> productIds) { return productIds.All(listing.ContainsKey); }

    public static string GetLocalizedPrice(string productId)
    {
        string price;
        return listing.TryGetValue(productId, out price) ? price : null;
    }

    public static void Purchase(string productId, Action<string, bool> onResult)
    {
        bool paid = approvePurchases && listing.ContainsKey(productId);
        Debug.Log("Billing: " + productId + (paid ? " paid" : " not paid"));
        onResult(productId, paid);
    }
}
