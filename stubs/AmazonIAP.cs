// Stand-in for the Amazon in-app purchasing plugin, which is not on these machines. It answers unpaid: a
// purchase fails unless a test's own call approved that SKU. The store's listing is filled by its caller.
using System;
using System.Collections.Generic;
using System.Linq;

public class AmazonItem
{
    public string sku;
    /// <summary>"ENTITLED" or "CONSUMABLE".</summary>
    public string type;
}

public class AmazonReceipt
{
    public string sku;

    public override string ToString() => "AmazonReceipt " + sku;
}

/// <summary>Declares the plugin's events; the ones for purchase updates, SDK and user ID nothing raises here.</summary>
public static class AmazonIAPManager
{
    public static Action itemDataRequestFailedEvent;
    public static Action<List<string>, List<AmazonItem>> itemDataRequestFinishedEvent;
    public static Action<string> purchaseFailedEvent;
    public static Action<AmazonReceipt> purchaseSuccessfulEvent;
    public static Action purchaseUpdatesRequestFailedEvent;
    public static Action<List<string>, List<AmazonReceipt>> purchaseUpdatesRequestSuccessfulEvent;
    public static Action<bool> onSdkAvailableEvent;
    public static Action<string> onGetUserIdResponseEvent;
}

public static class AmazonIAP
{
    /// <summary>The items that the store lists.</summary>
    public static readonly List<AmazonItem> listing = new List<AmazonItem>();

    static readonly HashSet<string> approved = new HashSet<string>();

    /// <summary>Lets the next purchases of the SKU succeed; only a test calls it.</summary>
    internal static void ApproveForTest(string sku) => approved.Add(sku);

    public static void initiateItemDataRequest(string[] skus)
    {
        if (skus.Length == 0)
        {
            AmazonIAPManager.itemDataRequestFailedEvent?.Invoke();
            return;
        }
        List<AmazonItem> available = listing.Where(item => skus.Contains(item.sku)).ToList();
        List<string> unavailable = skus.Where(sku => !available.Any(item => item.sku == sku)).ToList();
        AmazonIAPManager.itemDataRequestFinishedEvent?.Invoke(unavailable, available);
    }

    public static void initiatePurchaseRequest(string sku)
    {
        if (approved.Contains(sku))
            AmazonIAPManager.purchaseSuccessfulEvent?.Invoke(new AmazonReceipt { sku = sku });
        else
            AmazonIAPManager.purchaseFailedEvent?.Invoke("payment declined for " + sku);
    }
}
