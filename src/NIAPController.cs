/*
 * Wraps Unity IAP: on first access Singleton creates a persistent controller whose Init registers
 * the configured consumable, subscription and extra product IDs, then waits for OnInitialized to
 * supply the controller and extensions that every purchase needs. Purchase requests store a
 * callback in NcallBack and start a purchase; ProcessPurchase later matches the bought ID against
 * the ID arrays, may write remove-ads, premium or subscription flags to PlayerPrefsX, and invokes
 * the callback. Purchase, on the IStore side, shows the NWaiting indicator that OnPurchaseFailed
 * and OnPurchaseSucceeded hide. StoreObject is a plain record of one product's name, IDs, price
 * and unit count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.UI;

/// <summary>
/// A product record whose apple and android IDs both start as the constructor's id;
/// CalibrateProduct later replaces the store name and price.
/// </summary>
public class StoreObject
{
    public string name;
    public string storeName;
    public string id;
    public string appleId;
    public string andriodId;
    public string price;
    public bool isSC;
    public int units;

    public StoreObject(string name, string id, string price, bool isSC = false, int units = 0)
    {
        this.name = name;
        this.storeName = storeName;
        this.id = id;
        appleId = id;
        andriodId = id;
        this.price = price;
        this.isSC = isSC;
        this.units = units;
    }

    public void CalibrateProduct(string storeName, string price)
    {
        this.storeName = storeName;
        this.price = price;
    }
    public void BuyMe()
    {
        if (isSC)
        {
        }
        else
        {
        }
    }
}

public class NIAPController : MonoBehaviour, IStoreListener, IStore
{
    /// <summary>
    /// Static state is shared by every NIAPController instance, not only the Singleton.
    /// </summary>
    static List<StoreObject> _StoreList;
    static bool restoring;
    static StoreObject currentStoreObject;
    /// <summary>
    /// Prefix that RequestBuyItem(string) joins to the caller's id with a dot.
    /// </summary>
    static string SKUS = "com.talbeza.zombie";
    static string dummyId = string.Empty;
    /// <summary>
    /// Both are set only by OnInitialized, and IsInitialized requires both to be non-null before
    /// any purchase.
    /// </summary>
    IStoreController controller;
    IExtensionProvider extensions;
	/// <summary>
	/// Single pending callback: each request overwrites it, so only the most recent caller is
	/// notified by ProcessPurchase.
	/// </summary>
	public Action NcallBack;
    public bool isRemoveAds;
	
    /// <summary>
    /// Field initializers run when the component is constructed, so NConfigGame.Instance must
    /// already be set or building these arrays throws NullReferenceException. Order matters:
    /// ProcessPurchase and RequestBuyItem(int) treat positions 0 to 8 as fixed products.
    /// </summary>
    public string[] comsumableIDApple = new string[]
    {
        NConfigGame.Instance.IAP_ID_pack1Coin,
        NConfigGame.Instance.IAP_ID_pack2Coin,
        NConfigGame.Instance.IAP_ID_pack3Coin,
        NConfigGame.Instance.IAP_ID_pack4Coin,

        NConfigGame.Instance.IAP_ID_hc1Coin,
        NConfigGame.Instance.IAP_ID_hc2Coin,
        NConfigGame.Instance.IAP_ID_hc3Coin,
        NConfigGame.Instance.IAP_ID_hc4Coin,
        NConfigGame.Instance.IAP_ID_hc5Coin,
    };

    private string[] nonComsumableIDApple = new string[]
    {
        "GDX",
    };

    /// <summary>
    /// Holds one ID, so 0 is the only valid index for BuySubscription.
    /// </summary>
    public string[] subIDSubscription = new string[]
{
        NConfigGame.Instance.IAP_ID_Subscription,
};

    /// <summary>
    /// Same IDs in the same order as comsumableIDApple; this array is the one registered with the
    /// store and used to match purchases.
    /// </summary>
    public string[] comsumableIDGoogle = new string[]
   {
          NConfigGame.Instance.IAP_ID_pack1Coin,
        NConfigGame.Instance.IAP_ID_pack2Coin,
        NConfigGame.Instance.IAP_ID_pack3Coin,
        NConfigGame.Instance.IAP_ID_pack4Coin,

        NConfigGame.Instance.IAP_ID_hc1Coin,
        NConfigGame.Instance.IAP_ID_hc2Coin,
        NConfigGame.Instance.IAP_ID_hc3Coin,
        NConfigGame.Instance.IAP_ID_hc4Coin,
        NConfigGame.Instance.IAP_ID_hc5Coin,
   };

    private string[] nonComsumableIDGoogle = new string[]
    {
        "gdx",
    };


    public static NIAPController Singleton
    {
        get
        {
            // Unity's object bool check also treats a destroyed component as missing, so a fresh
            // controller on a new persistent GameObject replaces it.
            if (!_Singleton)
            {
                parentObject = new GameObject("IAPController");
                DontDestroyOnLoad(parentObject);
                // _Singleton is assigned before Init runs, so Init's own use of Singleton returns
                // this instance rather than recursing.
                _Singleton = parentObject.AddComponent<NIAPController>();
                _Singleton.Init();
            }
            return _Singleton;
        }
    }

    /// <summary>
    /// Host object created by Singleton; DontDestroyOnLoad keeps it and the controller across scene
    /// loads.
    /// </summary>
    static GameObject parentObject;
    public bool isIni = false;
    static NIAPController _Singleton;

    public void Init()
    {
        if (isIni)
        {
            return;
        }

        // Reads the saved remove-ads flag so it survives restarts; ProcessPurchase writes the same
        // key.
        isRemoveAds = PlayerPrefsX.GetBool("isRemoveAds");

        // Initialization always runs on the Singleton instance, whichever instance Init was called
        // on.
        if (Singleton.controller == null)
        {
            Singleton.InitializePurchasing();
        }
    }

    public void RequestBuyItem(string id, Action NcallBack = null)
    {
        // The callback is stored before the initialization check, so when the store is not ready
        // it stays pending while InitializePurchasing starts and nothing is bought; the caller has
        // to ask again after OnInitialized.
        this.NcallBack = NcallBack;
        if (!IsInitialized())
        {
            InitializePurchasing();
            return;
        }
        Debug.Log("Current Store Object: " + SKUS + "." + id);
        // For id "coin1" the product ID becomes "com.talbeza.zombie.coin1", and BuyProductID only
        // buys it if the store has a product with that exact ID.
        dummyId = SKUS + "." + id;
        restoring = false;
        BuyProductID(SKUS + "." + id);
    }

    public string GetAndSetProductMeta(string id)
    {
        // Before OnInitialized there is no controller, so a fixed price string is returned instead
        // of the store's localized price.
        if (controller == null)
            return "$0.01";
        return controller.products.WithID(id).metadata.localizedPriceString;
    }

    public void BuySubscription(int id,Action NcallBack = null )
    {
        this.NcallBack = NcallBack;
         // Unlike RequestBuyItem this does not start initialization; before OnInitialized,
         // BuyProductID only logs a failure.
         BuyProductID(subIDSubscription[id]);
    }

    public void RequestBuyItem(int id, Action NcallBack = null)
    {
        this.NcallBack = NcallBack;
        if (!IsInitialized())
        {
            InitializePurchasing();
            return;
        }
        // The log shows the Apple array entry while the purchase uses the Google array entry at
        // the same index; both arrays are built from the same NConfigGame fields in the same
        // order, and id must be 0 to 8.
        Debug.Log("Current Store Object: " + comsumableIDApple[id]);
        dummyId = comsumableIDGoogle[id];
        restoring = false;
        BuyProductID(comsumableIDGoogle[id]);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        this.controller = controller;
        this.extensions = extensions;
        // For every product with a receipt the subscription flag is overwritten, so the last such
        // product in the collection decides it: true if its ID is the subscription ID, false
        // otherwise.
        foreach (var p in controller.products.all)
        {
            GooglePurchaseData data = new GooglePurchaseData(p.receipt);
            if(p.hasReceipt)
            {
              
                Debug.Log(data.json.autoRenewing);
              
                Debug.Log(data.json.orderId);
              
                Debug.Log(data.json.packageName);
                Debug.Log(data.json.productId);
              
                Debug.Log(data.json.purchaseTime);
                Debug.Log(data.json.purchaseState);
                Debug.Log(data.json.purchaseToken);
                if (data.json.productId == subIDSubscription[0])
                {
                    PlayerPrefsX.SetBool("isSubscription", true);
                }
                else
                {
                    PlayerPrefsX.SetBool("isSubscription", false);
                }
            }
        }
    }

    #region Purchase Methods
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        // Consumables are registered for Google Play only, the subscription for both Google Play
        // and the Apple App Store, and the nonComsumableIDGoogle entries also as consumables.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        
        for (int i = 0; i < comsumableIDGoogle.Length; i++)
        {
            builder.AddProduct(comsumableIDGoogle[i], ProductType.Consumable, new IDs
            {
                { comsumableIDGoogle[i], GooglePlay.Name }
            });
        }

        for (int i = 0; i < subIDSubscription.Length; i++)
        {
            builder.AddProduct(subIDSubscription[i], ProductType.Subscription, new IDs
            {
                { subIDSubscription[i], GooglePlay.Name },
               { subIDSubscription[i], AppleAppStore.Name }

            });
        }

        for (int i = 0; i < nonComsumableIDGoogle.Length; i++)
        {
            builder.AddProduct(nonComsumableIDGoogle[i], ProductType.Consumable, new IDs
            {
                { nonComsumableIDGoogle[i], GooglePlay.Name }
            });
        }

        // Asynchronous: the store reports back through OnInitialized or OnInitializeFailed, and
        // IsInitialized stays false until OnInitialized stores the controller and extensions.
        UnityPurchasing.Initialize(this, builder);
    }  

    private bool IsInitialized()
    {
        return controller != null && extensions != null;
    }

    public void BuyConsumable(string productId)
    {
        BuyProductID(productId);
    }

    private void BuyProductID(string productId)
    {
        restoring = false;
        if (IsInitialized())
        {
            Product product = controller.products.WithID(productId);
            // availableToPurchase is false for products the store cannot currently sell, so a
            // registered ID can still end in the failure log.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The result arrives later through ProcessPurchase or OnPurchaseFailed.
                controller.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void RestorePurchases(Action callback = null)
    {
        // The callback is kept in NcallBack so ProcessPurchase can invoke it for restored
        // products.
        NcallBack = callback;
        restoring = true;
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restore is requested only on Apple platforms; elsewhere it just logs.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = extensions.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions(OnTransactionsRestored);
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    void OnTransactionsRestored(bool success)
    {
        if(success)
        {
        }
        Debug.Log("Transactions restored: " + success);
    }

    //  
    // --- IStoreListener
    //

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Debug.Log("Purchase Complete -"+args.purchasedProduct.transactionID);

        // The outer loop finds the entry equal to the bought ID, and the else-if chain then
        // compares that ID against fixed indexes to choose the reward. If several entries hold the
        // same ID, the loop matches once per entry and the chain's first matching branch runs each
        // time.
        for (int i = 0; i < comsumableIDGoogle.Length; i++)
        {
            if (String.Equals(args.purchasedProduct.definition.id, comsumableIDGoogle[i], StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

                // Index 0 sets the remove-ads flag in memory and in PlayerPrefsX, which Init reads
                // back on the next start.
                if (comsumableIDGoogle[0] == args.purchasedProduct.definition.id)
                {
                    isRemoveAds = true;

                    PlayerPrefsX.SetBool("isRemoveAds", isRemoveAds);

                    MonoBehaviour.print("Remove Ads");
                    if (NcallBack != null)
                    {
                        NcallBack();
                    }
                }

             else   if (comsumableIDGoogle[1] == args.purchasedProduct.definition.id)
                {
                    // Indexes 1 to 5 write no flag here themselves; they only invoke the callback
                    // and log.
                    if (NcallBack != null)
                    {
                        NcallBack();
                    }

                    MonoBehaviour.print("HC 1");
                  
                }
                else if (comsumableIDGoogle[2] == args.purchasedProduct.definition.id)
                {
                    if (NcallBack != null)
                    {
                        NcallBack();
                    }
                    MonoBehaviour.print("HC 2");
                }
                else if (comsumableIDGoogle[3] == args.purchasedProduct.definition.id)
                {
                    if (NcallBack != null)
                    {
                        NcallBack();
                    }
                    MonoBehaviour.print("HC 3");
                }
                else if (comsumableIDGoogle[4] == args.purchasedProduct.definition.id)
                {
                    if (NcallBack != null)
                    {
                        NcallBack();
                    }
                    MonoBehaviour.print("HC 4");
                }
                else if (comsumableIDGoogle[5] == args.purchasedProduct.definition.id)
                {
                    if (NcallBack != null)
                    {
                        NcallBack();
                    }
                    MonoBehaviour.print("HC 5");
                }
                else if (comsumableIDGoogle[6] == args.purchasedProduct.definition.id)
                {
                    // Indexes 6 to 8 set both the remove-ads and the premium flag to true.
                    isRemoveAds = true;

                    PlayerPrefsX.SetBool("isRemoveAds", isRemoveAds);
                    PlayerPrefsX.SetBool("isPremium", isRemoveAds);
                    MonoBehaviour.print("Premium");
                    if (NcallBack != null)
                    {
                        NcallBack();
                    }


                }

                else if (comsumableIDGoogle[7] == args.purchasedProduct.definition.id)
                {
                    isRemoveAds = true;

                    PlayerPrefsX.SetBool("isRemoveAds", isRemoveAds);
                    PlayerPrefsX.SetBool("isPremium", isRemoveAds);

                    MonoBehaviour.print("Premium");
                    if (NcallBack != null)
                    {
                        NcallBack();
                    }


                }
                else if (comsumableIDGoogle[8] == args.purchasedProduct.definition.id)
                {
                    isRemoveAds = true;

                    PlayerPrefsX.SetBool("isRemoveAds", isRemoveAds);
                    PlayerPrefsX.SetBool("isPremium", isRemoveAds);

                    MonoBehaviour.print("Premium");
                    if (NcallBack != null)
                    {
                        NcallBack();
                    }


                }
                else if (comsumableIDGoogle[9] == args.purchasedProduct.definition.id)
                {
                    isRemoveAds = true;

                    PlayerPrefsX.SetBool("isRemoveAds", isRemoveAds);
                    PlayerPrefsX.SetBool("isPremium", isRemoveAds);

                    MonoBehaviour.print("Premium");
                    if (NcallBack != null)
                    {
                        NcallBack();
                    }

                }

            }
        }

        // The subscription branch clears NcallBack after invoking it, unlike the consumable
        // branches, which leave it set for the next purchase.
        for (int i = 0; i < subIDSubscription.Length; i++)
        {
            if (String.Equals(args.purchasedProduct.definition.id, subIDSubscription[i], StringComparison.Ordinal))
            {
                if (subIDSubscription[0] == args.purchasedProduct.definition.id)
                {
                    // This is the same key that OnInitialized sets from receipts and
                    // NSubscriptManager.SetButton reads to choose its buttons.
                    PlayerPrefsX.SetBool("isSubscription", true);

                    MonoBehaviour.print("subscription");
                    if (NcallBack != null)
                    {
                        NcallBack();
                    }
                    NcallBack = null;
                }
            }
        }
        // These IDs are only logged; no flag or callback is tied to them.
        for (int i = 0; i < nonComsumableIDGoogle.Length; i++)
        {
            if (String.Equals(args.purchasedProduct.definition.id, nonComsumableIDGoogle[i], StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            }
        }
  
        // Complete tells Unity IAP the purchase is fully handled so it is not delivered again;
        // every ID takes this path, matched or not.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        NWaiting.Instance.HideWaiting();
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    public void OnPurchaseSucceeded(Product product, PurchaseFailureReason failureReason)
    {
        // Hides the indicator that Purchase shows through NWaiting, as OnPurchaseFailed does.
        NWaiting.Instance.HideWaiting();
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }


    void GetProductMeta()
    {
        // Uses controller, so it can only run after OnInitialized.
        foreach (var p in controller.products.all)
        {
            Debug.Log(p.metadata.localizedTitle); //title
            Debug.Log(p.metadata.localizedDescription); //description
            Debug.Log(p.metadata.localizedPriceString); //price e.g., $2.99
        }
    }

    #endregion

    #region IStore implementation

    public void Initialize(IStoreCallback callback)
    {
        this.callback = callback;
    }
    IStoreCallback callback;
    public void RetrieveProducts(ReadOnlyCollection<ProductDefinition> products)
    {
        foreach (ProductDefinition p in products)
        {
        }
    }

    public void Purchase(ProductDefinition product, string developerPayload)
    {
        // Only shows the waiting indicator; OnPurchaseFailed or OnPurchaseSucceeded hides it.
        NWaiting.Instance.ShowWaiting();
    }

    public void FinishTransaction(ProductDefinition product, string transactionId)
    {
    }

    #endregion
}
