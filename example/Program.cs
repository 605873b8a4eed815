// The start: does the engine's part for the game's scripts (creates the GameObjects and components, sets
// their serialized fields, runs frames, clicks) and prints what the jobs report. Nothing here approves a
// purchase: the billing stand-ins answer unpaid.
using System;
using System.Collections.Generic;
using System.Linq;
using TordeRel.UnlockCode;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

GoogleIAB.listing.Add(new GoogleSkuInfo { productId = "google.coins", title = "Coins", description = "A bag of coins", price = "€0.99" });
GoogleIAB.listing.Add(new GoogleSkuInfo { productId = "google.fullgame", title = "Full game", description = "All levels", price = "1,99 US$" });
AmazonIAP.listing.Add(new AmazonItem { sku = "amazon.coins", type = "CONSUMABLE" });
AmazonIAP.listing.Add(new AmazonItem { sku = "amazon.fullgame", type = "ENTITLED" });
InAppStore.OnProductPurchase_Success = (product, receipt) => Console.WriteLine("Purchased " + product.productID + ", receipt '" + receipt + "'");
InAppStore.OnProductPurchase_Failure = (product, error) => Console.WriteLine("Purchase failed: " + error);

InAppStore CreateStore(params InAppStoreProduct[] products)
{
    InAppStore created = new GameObject("InAppStore").AddComponent<InAppStore>();
    created.products = products;
    return created;
}

void PrintStore(InAppStore shown)
{
    Console.WriteLine("State: " + InAppStore.state + ", product info obtained: " + InAppStore.wasProductInfoObtained);
    foreach (InAppStoreProduct product in shown.products)
        Console.WriteLine($"  {product.productID}: '{product.info.title}', '{product.info.description}', {product.info.formattedPrice} = price {product.info.price}, currency {product.info.currencySymbol}; purchased {product.purchased}");
}

Console.WriteLine("== Google store");
InAppStore store = CreateStore(
    new InAppStoreProduct { productID = "coins", productID_Google = "google.coins", productID_Amazon = "amazon.coins", consumable = true },
    new InAppStoreProduct { productID = "fullgame", productID_Google = "google.fullgame", productID_Amazon = "amazon.fullgame" });
store.GoogleBilling_PublicKey = "example-public-key";
InAppStore.Initialize();
PrintStore(store);
Console.WriteLine("Purchase('gems') returns " + InAppStore.Purchase("gems"));
Console.WriteLine("Purchase('fullgame') returns " + InAppStore.Purchase("fullgame"));
InAppStore.RestoreTransactions();
InAppStore.DeInitialize();
Console.WriteLine("State after DeInitialize: " + InAppStore.state);

Console.WriteLine("== Amazon store");
store.androidInAppBillingPlugin = InAppStore.AndroidInAppBillingPlugin.AMAZON;
InAppStore.Initialize();
PrintStore(store);
InAppStore.Purchase("coins");
InAppStore.RestoreTransactions();
InAppStore.DeInitialize();

Console.WriteLine("== Disabled store");
store.disabled = true;
InAppStore.Initialize();
InAppStore.Purchase("coins");
InAppStore.RestoreTransactions();
Object.Destroy(store.gameObject);

Console.WriteLine("== Google store without a public key");
store = CreateStore();
InAppStore.Initialize();
Console.WriteLine("State: " + InAppStore.state);
Object.Destroy(store.gameObject);

Console.WriteLine("== Amazon store without products");
store = CreateStore();
store.androidInAppBillingPlugin = InAppStore.AndroidInAppBillingPlugin.AMAZON;
InAppStore.Initialize();
Console.WriteLine("State: " + InAppStore.state);
Object.Destroy(store.gameObject);

Console.WriteLine("== Debug store implementation, constructed by its caller");
store = CreateStore(new InAppStoreProduct { productID = "fullgame" });
InAppStoreImplementation_Debug debugStore = new InAppStoreImplementation_Debug(store);
debugStore.Initialize(null);
PrintStore(store);
debugStore.Purchase(store.products[0]);
debugStore.Purchase(store.products[0]);

Console.WriteLine("== Joint movement");
GameObject effect = new GameObject("SelectionEffect");
GameObject moverObject = new GameObject("JointMover");
JointMover mover = moverObject.AddComponent<JointMover>();
Engine.SetSerializedField(mover, "maxLinkLength", 1.5f);
Engine.SetSerializedField(moverObject.AddComponent<JointMovementVisualizer>(), "selectionEffect", effect);
BridgeJoint left = new BridgeJoint(new Vector2(0, 0)), middle = new BridgeJoint(new Vector2(1, 0)), right = new BridgeJoint(new Vector2(2, 0));
List<BridgeLink> links = new List<BridgeLink> { new BridgeLink(left, middle), new BridgeLink(middle, right) };
mover.SelectJoint(middle, links);
foreach (GameObject copy in Object.FindObjectsOfType<GameObject>().Where(found => found.name == "SelectionEffect(Clone)"))
    Console.WriteLine("Selection effect at " + copy.transform.position);
foreach (Vector2 position in new[] { new Vector2(1, 0.5f), new Vector2(1, 2), new Vector2(1, 0) })
{
    mover.MoveSelectedJoint(position);
    Console.WriteLine($"Moved to {position}: valid {mover.isValidMovement}, links invalid: {string.Join(", ", links.Select(link => link.isInvalid))}");
}

Console.WriteLine("== Hidden unlock-code button");
SceneManager.LoadScene("MainMenu");
GameObject buttonObject = new GameObject("LogoButton");
Button button = buttonObject.AddComponent<Button>();
Engine.SetSerializedField(buttonObject.AddComponent<OpenUnlockCodeGuiButtonHandler>(), "sceneName", "UnlockCode");
void Click(int times)
{
    for (int i = 0; i < times; i++)
    {
        button.onClick.Invoke();
        Engine.RunFrames(0.2f);
    }
    Console.WriteLine(times + " click(s): active scene " + SceneManager.GetActiveScene().name);
}
Click(4);
Console.WriteLine("5.5 seconds of frames pass");
Engine.RunFrames(5.5f);
Click(1);
Click(4);
Console.WriteLine("Scene to load on exit: " + ServiceCodeHandling.sceneToLoadOnExit);
