// Stand-in for the Google Play billing plugin, which is not on these machines. It answers unpaid: a
// purchase fails unless a test's own call approved that SKU. The store's listing is filled by its caller.
using System;
using System.Collections.Generic;
using System.Linq;

public class GoogleSkuInfo
{
    public string productId;
    public string title;
    public string description;
    public string price;
}

public class GooglePurchase
{
    public enum GooglePurchaseState
    {
        Purchased
    }

    public string productId;
    public string developerPayload;
    public GooglePurchaseState purchaseState;
}

public static class GoogleIABManager
{
    public static Action billingSupportedEvent;
    public static Action<string> billingNotSupportedEvent;
    public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static Action<string> queryInventoryFailedEvent;
    public static Action<GooglePurchase> purchaseSucceededEvent;
    public static Action<string> purchaseFailedEvent;
}

public static class GoogleIAB
{
    /// <summary>The products that the store lists.</summary>
    public static readonly List<GoogleSkuInfo> listing = new List<GoogleSkuInfo>();

    static readonly HashSet<string> approved = new HashSet<string>();
    static readonly List<GooglePurchase> owned = new List<GooglePurchase>();
    static bool setUp;

    /// <summary>Lets the next purchases of the SKU succeed; only a test calls it.</summary>
    internal static void ApproveForTest(string sku) => approved.Add(sku);

    public static void init(string publicKey)
    {
        setUp = !string.IsNullOrEmpty(publicKey);
        if (setUp)
            GoogleIABManager.billingSupportedEvent?.Invoke();
        else
            GoogleIABManager.billingNotSupportedEvent?.Invoke("no public key given");
    }

    public static void unbindService()
    {
        setUp = false;
    }

    public static void queryInventory(string[] skus)
    {
        if (!setUp)
            GoogleIABManager.queryInventoryFailedEvent?.Invoke("billing is not set up");
        else
            GoogleIABManager.queryInventorySucceededEvent?.Invoke(owned.ToList(), listing.Where(info => skus.Contains(info.productId)).ToList());
    }

    public static void purchaseProduct(string sku, string developerPayload = "")
    {
        if (!approved.Contains(sku))
        {
            GoogleIABManager.purchaseFailedEvent?.Invoke("payment declined for " + sku);
            return;
        }
        GooglePurchase purchase = new GooglePurchase { productId = sku, developerPayload = developerPayload, purchaseState = GooglePurchase.GooglePurchaseState.Purchased };
        owned.Add(purchase);
        GoogleIABManager.purchaseSucceededEvent?.Invoke(purchase);
    }
}
