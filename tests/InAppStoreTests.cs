using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static InAppStore;
using Object = UnityEngine.Object;

// The tests share static state: the singleton, the store's static events, the stand-ins' stores.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class InAppStoreTests : IDisposable
{
	readonly List<(InAppStoreProduct, string)> succeeded = new List<(InAppStoreProduct, string)>();
	readonly List<string> failures = new List<string>();
	InAppStore store;

	static InAppStoreTests()
	{
		GoogleIAB.listing.Add(new GoogleSkuInfo { productId = "google.coins", title = "Coins", description = "A bag of coins", price = "€0.99" });
		AmazonIAP.listing.Add(new AmazonItem { sku = "amazon.fullgame", type = "ENTITLED" });
	}

	public InAppStoreTests()
	{
		OnProductPurchase_Success = (product, receipt) => succeeded.Add((product, receipt));
		OnProductPurchase_Failure = (product, error) => failures.Add(error);
	}

	public void Dispose()
	{
		Object.Destroy(store.gameObject);
		OnProductPurchase_Success = OnProductPurchase_Failure = null;
	}

	InAppStore Store(AndroidInAppBillingPlugin plugin, params InAppStoreProduct[] products)
	{
		store = new GameObject("InAppStore").AddComponent<InAppStore>();
		store.androidInAppBillingPlugin = plugin;
		store.GoogleBilling_PublicKey = "test-public-key";
		store.products = products;
		return store;
	}

	static InAppStoreProduct Product(string id, bool consumable = false)
	{
		return new InAppStoreProduct { productID = id, productID_Google = "google." + id, productID_Amazon = "amazon." + id, consumable = consumable };
	}

	static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); } finally { Console.SetOut(console); }
		return log.ToString();
	}

	[Fact]
	public void GoogleStoreTakesEachProductsInfoFromTheListing()
	{
		InAppStoreProduct coins = Product("coins", consumable: true);
		Store(AndroidInAppBillingPlugin.GOOGLE, coins, Product("unlisted"));
		Initialize();

		Assert.Equal(InitializationState.Initialized, state);
		Assert.True(wasProductInfoObtained);
		Assert.Equal(("Coins", "A bag of coins", "€0.99", "0.99", "€"),
			(coins.info.title, coins.info.description, coins.info.formattedPrice, coins.info.price, coins.info.currencySymbol));
	}

	[Fact]
	public void GoogleStoreWithoutPublicKeyFailsWithWarning()
	{
		Store(AndroidInAppBillingPlugin.GOOGLE).GoogleBilling_PublicKey = "";
		string log = Log(Initialize);

		Assert.Equal(InitializationState.InitializeFailed, state);
		Assert.Contains("Warning: InApp Purchases not supported: ", log);
	}

	[Fact]
	public void GooglePurchaseFailsUnpaidSucceedsOnceApprovedAndIsOwnedAfterReinitialize()
	{
		InAppStoreProduct level = Product("level");
		Store(AndroidInAppBillingPlugin.GOOGLE, level);
		Initialize();
		bool unknownPurchased = true;
		Assert.Contains("No product with ID unknown found to purchase.", Log(() => unknownPurchased = Purchase("unknown")));
		Assert.False(unknownPurchased);

		Assert.True(Purchase("level"));
		Assert.NotEmpty(failures);
		Assert.False(level.purchased);

		GoogleIAB.ApproveForTest("google.level");
		Purchase("level");
		Purchase("level");
		Assert.Equal(new[] { (level, "") }, succeeded);

		DeInitialize();
		Initialize();
		Assert.True(level.purchased);
	}

	[Fact]
	public void AmazonPurchaseFailsUnpaidSucceedsOnceApprovedAndEntitlementReturnsAfterReinitialize()
	{
		InAppStoreProduct fullgame = Product("fullgame");
		Store(AndroidInAppBillingPlugin.AMAZON, fullgame);
		Initialize();
		Assert.Equal(InitializationState.Initialized, state);

		Purchase("fullgame");
		Assert.NotEmpty(failures);
		Assert.False(fullgame.purchased);

		AmazonIAP.ApproveForTest("amazon.fullgame");
		Purchase("fullgame");
		Purchase("fullgame");
		Assert.Equal(new[] { (fullgame, "") }, succeeded);

		DeInitialize();
		Initialize();
		Assert.True(fullgame.purchased);
	}

	[Fact]
	public void AmazonStoreWithoutProductsFails()
	{
		Store(AndroidInAppBillingPlugin.AMAZON);
		Initialize();

		Assert.Equal(InitializationState.InitializeFailed, state);
	}

	[Fact]
	public void DisabledStoreOnlyWarns()
	{
		InAppStoreProduct coins = Product("coins", consumable: true);
		Store(AndroidInAppBillingPlugin.GOOGLE, coins).disabled = true;
		Initialize();
		string log = Log(() => { Purchase("coins"); RestoreTransactions(); });

		Assert.Contains("Warning: You are trying to buy a product, but your InAppStore is marked as disabled", log);
		Assert.Contains("Warning: You are trying to restore your transactions, but your InAppStore is marked as disabled", log);
		Assert.Empty(succeeded);
		Assert.Empty(failures);
	}

	[Theory]
	[InlineData(AndroidInAppBillingPlugin.GOOGLE)]
	[InlineData(AndroidInAppBillingPlugin.AMAZON)]
	public void RestoreWarnsAndSecondInitializeDoesNotDoubleEvents(AndroidInAppBillingPlugin plugin)
	{
		InAppStoreProduct coins = Product("coins", consumable: true);
		Store(plugin, coins);
		Initialize();
		Assert.Contains("Warning: This feature is not supported on", Log(RestoreTransactions));

		DeInitialize();
		Assert.Equal(InitializationState.NotInitialized, state);
		Initialize();
		Assert.Equal(InitializationState.Initialized, state);
		GoogleIAB.ApproveForTest("google.coins");
		AmazonIAP.ApproveForTest("amazon.coins");
		Purchase("coins");
		Assert.Equal(new[] { (coins, "") }, succeeded);
	}

	[Fact]
	public void DebugImplementationGivesPlaceholderInfoAndPurchasesOnce()
	{
		InAppStoreProduct fullgame = Product("fullgame");
		Store(AndroidInAppBillingPlugin.GOOGLE, fullgame).disabled = true;
		// The store's own implementation stays active, so that destroying the store has one to end.
		Initialize();
		InAppStoreImplementation_Debug debug = new InAppStoreImplementation_Debug(store);
		debug.Initialize(null);
		Assert.Equal(("DebugTitle: fullgame", "€1"), (fullgame.info.title, fullgame.info.formattedPrice));

		debug.Purchase(fullgame);
		debug.Purchase(fullgame);
		Assert.True(fullgame.purchased);
		Assert.Equal(new[] { (fullgame, "debugreceiptstring") }, succeeded);
	}
}

public class InAppStoreProductInfoTests
{
	[Theory]
	[InlineData("€0.99", "0.99", "€")]
	[InlineData("1,99 €", "1,99", "€")]
	[InlineData("US$1,234.56", "1,234.56", "US$")]
	public void FormattedPriceSplitsIntoNumberAndCurrencySymbol(string formattedPrice, string price, string currencySymbol)
	{
		InAppStoreProductInfo info = new InAppStoreProductInfo { formattedPrice = formattedPrice };
		info.SetPriceAndCurrencySymbolFromFormattedPrice();

		Assert.Equal((price, currencySymbol), (info.price, info.currencySymbol));
	}
}
