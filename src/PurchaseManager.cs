/*
 * Sets up Unity IAP with eight products, each mapped to an Apple App Store id and a Google Play
 * id, and grants the content when a purchase goes through. Start calls InitializePurchasing, and
 * UnityPurchasing.Initialize reports back through OnInitialized, which puts the controller and
 * extensions into static fields, syncs the unlimited-jumps flag from its receipt and raises
 * Initialized. The Buy methods log analytics and pass through BuyProductID to InitiatePurchase;
 * the store then calls ProcessPurchase or OnPurchaseFailed. Grants go into PlayerPrefs flags,
 * AssetManager jump counts or the shared character manager. The static price and ownership getters
 * read the static controller, so they need OnInitialized to have run first.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class PurchaseManager : MonoBehaviour,IStoreListener
{
	//Id продуктов
	public const string kProductIDConsumable_1jumpset = "cons_1jumpset";
	public const string kProductIDConsumable_2jumpset = "cons_2jumpset";
	public const string kProductIDNonConsumable_infinitejumps = "noncons_infinitejumps";

	public const string kProductIDNonConsumable_character1 = "noncons_character1";
	public const string kProductIDNonConsumable_character2 = "noncons_character2";
    public const string kProductIDNonConsumable_character3 = "noncons_character3";
    public const string kProductIDNonConsumable_character4 = "noncons_character4";
   
	public const string kProductIDNonConsumable_noads = "no_ads";
	
	/// <summary>
	/// Apple App Store ids used in the IDs maps of InitializePurchasing.
	/// </summary>
	static string kProductNameAppleConsumable = "com.unity3d.test.services.purchasing.consumable";
	static string kProductNameAppleNonConsumable = "com.unity3d.test.services.purchasing.nonconsumable";
	static string kProductNameAppleSubscription = "com.unity3d.test.services.purchasing.subscription";

	/// <summary>
	/// On Google Play each store id equals the product id, so one string names the product both in
	/// the store and in the checks in ProcessPurchaseInternal.
	/// </summary>
	static string kProductNameGooglePlayConsumable_1jumpset = kProductIDConsumable_1jumpset;
	static string kProductNameGooglePlayConsumable_2jumpset = kProductIDConsumable_2jumpset;
	
	static string kProductNameGooglePlayNonConsumable_infinitejumps = kProductIDNonConsumable_infinitejumps;
    
	static string kProductNameGooglePlayNonConsumable_character1 = kProductIDNonConsumable_character1;
	static string kProductNameGooglePlayNonConsumable_character2 = kProductIDNonConsumable_character2;
    static string kProductNameGooglePlayNonConsumable_character3 = kProductIDNonConsumable_character3;
    static string kProductNameGooglePlayNonConsumable_character4 = kProductIDNonConsumable_character4;

    static string kProductNameGooglePlayNonConsumable_noads = kProductIDNonConsumable_noads;

	/// <summary>
	/// Static, so the controller outlives this component and any instance in a later scene sees it.
	/// Only OnInitialized assigns them, and until then they are null.
	/// </summary>
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// When true, ProcessPurchaseInternal reloads SelectCharacterScene after granting any product.
    /// </summary>
    internal static bool IsCharacterScene;

    /// <summary>
    /// Raised only from OnPurchaseFailed, not after a successful purchase.
    /// </summary>
    public event Action PurchaseProcesEnded;

    /// <summary>
    /// The three jump products set this to true, and this class never sets it back to false.
    /// </summary>
    public static bool HasNewJumpPurchase;

	public delegate void SuccessInitializedHandler();
	/// <summary>
	/// Raised at the end of OnInitialized. PurchasePriceSetter subscribes to it to refresh its
	/// price labels once prices can be read.
	/// </summary>
	public event SuccessInitializedHandler Initialized;

	void Start()
	{
        // This checks the static field, so once any instance has initialized the store, later
        // instances skip initialization.
        if (m_StoreController == null)
		{
		    Debug.Log("InitializePurchasing: Start");
			InitializePurchasing();
            Debug.Log("InitializePurchasing: PASS");
		}
	}
	
	public void InitializePurchasing()
	{
		// IsInitialized needs both static fields to be non-null.
		if (IsInitialized())
		{
			return;
		}
		
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		
		builder.AddProduct(kProductIDConsumable_1jumpset, ProductType.Consumable, new IDs()
		                   {
			{ kProductNameAppleConsumable, AppleAppStore.Name },
			{ kProductNameGooglePlayConsumable_1jumpset, GooglePlay.Name },
		});
		
		builder.AddProduct(kProductIDConsumable_2jumpset, ProductType.Consumable, new IDs()
		                   {
			{ kProductNameAppleNonConsumable, AppleAppStore.Name },
			{ kProductNameGooglePlayConsumable_2jumpset, GooglePlay.Name },
		});
		
		builder.AddProduct(kProductIDNonConsumable_infinitejumps, ProductType.NonConsumable, new IDs()
		                   {
			{ kProductNameAppleNonConsumable, AppleAppStore.Name },
			{ kProductNameGooglePlayNonConsumable_infinitejumps, GooglePlay.Name },
		});

		builder.AddProduct(kProductIDNonConsumable_character1, ProductType.NonConsumable, new IDs()
		                   {
			{ kProductNameAppleNonConsumable, AppleAppStore.Name },
			{ kProductNameGooglePlayNonConsumable_character1, GooglePlay.Name },
		});
		
		builder.AddProduct(kProductIDNonConsumable_character2, ProductType.NonConsumable, new IDs()
		                   {
			{ kProductNameAppleNonConsumable, AppleAppStore.Name },
			{ kProductNameGooglePlayNonConsumable_character2, GooglePlay.Name },
		});

        builder.AddProduct(kProductIDNonConsumable_character3, ProductType.NonConsumable, new IDs()
		                   {
			{ kProductNameAppleNonConsumable, AppleAppStore.Name },
			{ kProductNameGooglePlayNonConsumable_character3, GooglePlay.Name },
		});

        builder.AddProduct(kProductIDNonConsumable_character4, ProductType.NonConsumable, new IDs()
		                   {
			{ kProductNameAppleNonConsumable, AppleAppStore.Name },
			{ kProductNameGooglePlayNonConsumable_character4, GooglePlay.Name },
		});

		builder.AddProduct(kProductIDNonConsumable_noads, ProductType.NonConsumable, new IDs()
		                   {
			{ kProductNameAppleNonConsumable, AppleAppStore.Name },
			{ kProductNameGooglePlayNonConsumable_noads, GooglePlay.Name },
		});

		// Asynchronous: the result comes back later through OnInitialized or OnInitializeFailed on
		// this object.
		UnityPurchasing.Initialize(this, builder);
	}

	/// <summary>
	/// The store calls this for each purchase it delivers, restored ones included. The Complete
	/// result from ProcessPurchaseInternal tells Unity IAP that processing is finished.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		return ProcessPurchaseInternal(args.purchasedProduct.definition.id, false);
	}

	/// <summary>
	/// byVideo only skips the analytics event, so the grant is the same as for a store purchase.
	/// The checks are separate ifs rather than else-ifs. An unknown id grants nothing but still
	/// returns Complete.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchaseInternal(string productId,bool byVideo)
	{
		if (!byVideo)
		{
			Analitics.Provider.LogEvent("События Purchase Manager", "ProcessPurchase", productId, 0);
        }
	    
        if (string.Equals(productId, kProductIDConsumable_1jumpset, StringComparison.Ordinal))
		{
			AssetManager.AddJumpsCount1set();
			Debug.Log(string.Format("Total jumps: '{0}'", AssetManager.GetJumpsCount()));
            HasNewJumpPurchase = true;
        }
        if (string.Equals(productId, kProductIDConsumable_2jumpset, StringComparison.Ordinal))
		{
			AssetManager.AddJumpsCount2set();
			Debug.Log(string.Format("Total jumps: '{0}'", AssetManager.GetJumpsCount()));
            HasNewJumpPurchase = true;
        }

        if (string.Equals(productId, kProductIDNonConsumable_infinitejumps, StringComparison.Ordinal))
		{
			// Save writes the flag at once instead of waiting for the normal PlayerPrefs flush.
			PlayerPrefs.SetInt("HasUnlimJump", 1);
			PlayerPrefs.Save();
			Debug.Log("Buy unlim jumps");

            HasNewJumpPurchase = true;
        }

		if (string.Equals(productId, kProductIDNonConsumable_character1, StringComparison.Ordinal))
		{
            // Character products map in order to character ids "4" to "7". For example, character1
            // makes "4" available and selects it at once.
            Quest1.ResourceManagerBehaviour.characterManager.SetCharacterAvailable("4");
            Quest1.ResourceManagerBehaviour.characterManager.SetCurrentCharacterID("4");
			Debug.Log("Buy character id=4");
		}
		if (string.Equals(productId, kProductIDNonConsumable_character2, StringComparison.Ordinal))
		{
            Quest1.ResourceManagerBehaviour.characterManager.SetCharacterAvailable("5");
            Quest1.ResourceManagerBehaviour.characterManager.SetCurrentCharacterID("5");
			Debug.Log("Buy character id=5");
		}

        if (string.Equals(productId, kProductIDNonConsumable_character3, StringComparison.Ordinal))
		{
            Quest1.ResourceManagerBehaviour.characterManager.SetCharacterAvailable("6");
            Quest1.ResourceManagerBehaviour.characterManager.SetCurrentCharacterID("6");
			Debug.Log("Buy character id=6");
		}

        if (string.Equals(productId, kProductIDNonConsumable_character4, StringComparison.Ordinal))
		{
            Quest1.ResourceManagerBehaviour.characterManager.SetCharacterAvailable("7");
            Quest1.ResourceManagerBehaviour.characterManager.SetCurrentCharacterID("7");
			Debug.Log("Buy character id=7");
		}

        if (string.Equals(productId, kProductIDNonConsumable_noads, StringComparison.Ordinal))
		{
			PlayerPrefs.SetInt("NoAds", 1);
			PlayerPrefs.Save();

			Debug.Log("Buy NoAds");
		}

	    // HasNewJumpPurchase is static and not cleared here, so after one jump purchase this line
	    // logs on every later purchase in the session.
	    if (HasNewJumpPurchase)
	    {
	        Debug.Log("-----------------HasNewJumpPurchase");
	    }

		Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", productId));

        // Reloading the scene makes the character screen rebuild itself with the newly unlocked
        // character.
        if(IsCharacterScene)
            Application.LoadLevel("SelectCharacterScene");

        return PurchaseProcessingResult.Complete;
	}

	/// <summary>
	/// A missing key counts as 0, and only the exact value 1 means ads were bought.
	/// </summary>
	public static bool IsNoAds()
	{
		int i = PlayerPrefs.HasKey("NoAds") ? PlayerPrefs.GetInt("NoAds") : 0;

        return i == 1;
    }

	public bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}
	
	/// <summary>
	/// Returns true only when the product is in the catalog and has a receipt. It reads
	/// m_StoreController directly, so it throws if called before OnInitialized; both callers in
	/// this document wrap the call in try/catch.
	/// </summary>
	public static bool HasProduct(string productId)
	{
		Debug.Log(string.Format("HasProduct: Product string for searching: '{0}'", productId));
        var product = m_StoreController.products.WithID(productId);

        if(product != null)
            Debug.Log(String.Format("HasProduct: Product was found: '{0}', hasReceipt = {1}", productId,product.hasReceipt));

	    return product != null && product.hasReceipt;
	}

	public void BuyConsumable_1jumpset()
	{
		Analitics.Provider.LogEvent("Игровые покупки", "Покупка набора прыжка 1", string.Empty, 0);
		BuyProductID(kProductIDConsumable_1jumpset);
	}

	/// <summary>
	/// Returns the store's localized price text, or "?" when the id is not in the loaded catalog.
	/// </summary>
	public static string GetPriceConsumable_1jumpset()
	{
		Debug.Log(string.Format("GetPriceConsumable_1jumpset"));
		Product product = m_StoreController.products.WithID(kProductIDConsumable_1jumpset);
		if (product != null)
		{
			Debug.Log(string.Format("GetPriceConsumable_1jumpset: Product price: '{0}'", product.metadata.localizedPriceString));
		}
		
		if (product != null)
		{
			return product.metadata.localizedPriceString;
		}
		else
		{
			return "?";
		}
	}

	public void BuyConsumable_2jumpset()
	{
		Analitics.Provider.LogEvent("Игровые покупки", "Покупка набора прыжка 2", string.Empty, 0);
		BuyProductID(kProductIDConsumable_2jumpset);
	}
	
	public static string GetPriceConsumable_2jumpset()
	{
		Product product = m_StoreController.products.WithID(kProductIDConsumable_2jumpset);
		if (product != null)
		{
			return product.metadata.localizedPriceString;
		}
		else
		{
			return "?";
		}
	}
	
	public void BuyNonConsumable_infinitejumps()
	{
		Analitics.Provider.LogEvent("Игровые покупки", "Покупка бесконечного прыжка", string.Empty, 0);
		BuyProductID(kProductIDNonConsumable_infinitejumps);
	}
	
	public static string GetPriceNonConsumable_infinitejumps()
	{
		Product product = m_StoreController.products.WithID(kProductIDNonConsumable_infinitejumps);
		if (product != null)
		{
			return product.metadata.localizedPriceString;
		}
		else
		{
			return "?";
		}
	}
	
	public void BuyNoAds()
	{
	    Analitics.Provider.LogEvent("Игровые покупки", "Покупка отключения рекламы", string.Empty, 0);
		BuyProductID(kProductIDNonConsumable_noads);
	}
	
	/// <summary>
	/// p is the product id to look up. When NoAds is already 1 it returns an empty string before
	/// touching the store, so it does not need the store to be initialized in that case.
	/// </summary>
	public static string GetPriceNonConsumable_noads(string p)
	{
		int i = PlayerPrefs.HasKey("NoAds") ? PlayerPrefs.GetInt("NoAds") : 0;
		if (i == 1)
		{
			return string.Empty;
		}

		Product product = m_StoreController.products.WithID(p);
		if (product != null)
		{
			return product.metadata.localizedPriceString;
		}
		else
		{
			return "?";
		}
	}

	/// <summary>
	/// product is passed straight to BuyProductID, so it must be one of the character product ids
	/// to match a catalog entry.
	/// </summary>
	public void BuyNonConsumable_character(string product)
	{
		Analitics.Provider.LogEvent("Игровые покупки", "Покупка персонажа " + product, string.Empty, 0);
		BuyProductID(product);
	}
	
	public static string GetPriceNonConsumable_character(string p)
	{
		Product product = m_StoreController.products.WithID(p);
		if (product != null)
		{
			return product.metadata.localizedPriceString;
		}
		else
		{
			return "?";
		}
	}

	/// <summary>
	/// Only starts a purchase; the outcome arrives later through ProcessPurchase or
	/// OnPurchaseFailed. Every failure, including exceptions, is only logged and reported to
	/// analytics, so callers get no signal.
	/// </summary>
	void BuyProductID(string productId)
	{
		Analitics.Provider.LogEvent("События Purchase Manager", "BuyProductID", productId, 0);
		try
		{
			if (IsInitialized())
			{
				Product product = m_StoreController.products.WithID(productId);
				
				// The product must be in the loaded catalog and reported as purchasable.
				if (product != null && product.availableToPurchase)
				{
					Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
					m_StoreController.InitiatePurchase(product);
				}
				else
				{
					Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
					Analitics.Provider.LogEvent("События Purchase Manager", "BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase", string.Empty, 0);
				}
			}
			else
			{
				Debug.Log("BuyProductID FAIL. Not initialized.");
				Analitics.Provider.LogEvent("События Purchase Manager", "BuyProductID FAIL. Not initialized.", string.Empty, 0);
			}
		}
		catch (Exception ex)
		{
			Debug.Log("BuyProductID: FAIL. Exception during purchase. " + ex);
			Analitics.Provider.LogEvent("События Purchase Manager", "BuyProductID: FAIL. Exception during purchase. " + ex, string.Empty, 0);
		}
	}

	/// <summary>
	/// Only Apple platforms are handled. Restored transactions come back through ProcessPurchase,
	/// and the callback only logs the overall result.
	/// </summary>
	public void RestorePurchases()
	{
		if (!IsInitialized())
		{
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}
		
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
		    Application.platform == RuntimePlatform.OSXPlayer)
		{
			Debug.Log("RestorePurchases started ...");
			
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			apple.RestoreTransactions((result) => {
				Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		}
		else
		{
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}
	
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");
		// The fields must be set before HasProduct below, because HasProduct reads
		// m_StoreController.
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
		try
		{
			// A receipt found at startup sets the unlimited-jumps flag again even if PlayerPrefs
			// no longer has it. Any exception is swallowed, so Initialized is still raised.
			if (HasProduct(kProductIDNonConsumable_infinitejumps))
			{
				PlayerPrefs.SetInt("HasUnlimJump", 1);
				PlayerPrefs.Save();
			}
		}
		catch
		{
		}

		if (Initialized != null) Initialized();
	}

	/// <summary>
	/// Only logs. The static fields stay null, so IsInitialized stays false and later BuyProductID
	/// calls take the "Not initialized" branch.
	/// </summary>
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	/// <summary>
	/// Listeners of PurchaseProcesEnded are notified before the failure goes to analytics.
	/// </summary>
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
		if(PurchaseProcesEnded != null)
            PurchaseProcesEnded();
	    Analitics.Provider.LogEvent("События Purchase Manager", "OnPurchaseFailed", string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason), 0);
	    
    }
}
