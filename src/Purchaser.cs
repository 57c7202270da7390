using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    public static string kProductIDNonConsumable = "com.aldelio.shortlife.no_ads";  // noncomsumable
    /// <summary>
    /// Static, so the controller outlives scene loads, and a Purchaser in a later scene skips
    /// initialization.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    

    // Start is called before the first frame update
    void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized()) {
            return;
        }

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);             //vypnut reklamy

        UnityPurchasing.Initialize(this, builder);
    }


    private static bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    // Buy NON-CONSUMABLE
    public static void BuyNonConsumable()
    {
        singleton.log("BuyNonConsumable()");
        BuyProductID(kProductIDNonConsumable);
    }


    public static void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            // WithID gives null for an ID outside the catalog. The outcome arrives later through
            // ProcessPurchase or OnPurchaseFailed.
            Product product = m_StoreController.products.WithID(productId);
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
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


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP.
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
            // Restored items come back through ProcessPurchase. This callback only reports whether
            // the restore request finished.
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        // IsInitialized turns true only once both fields are set here. Until then, a second
        // InitializePurchasing call passes its guard again.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        // kontrola, ci mam purchase
        LeanTween.delayedCall(0.5f, () => {
            foreach (var product in controller.products.all)   // pre vsetky produkty zisti
            {
                if (product.receipt != null && product.metadata.localizedTitle.IndexOf("premium user") > -1)  //ci je zakupena
                {                                                  // produkt je kupeny
                    PlayerPrefs.SetInt("no_ads", 1);
                    PlayerPrefs.Save();
                }
            }

        });
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A non-consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            nastav_no_ads();
        }

        else   // Or ... an unknown product has been purchased by this user. Fill in additional products here....
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, and when that save is delayed.
        return PurchaseProcessingResult.Complete;

    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }


    public void nastav_no_ads2()
    {
        nastav_no_ads();
    }

    // pre kupenu inzerciu
    public static void nastav_no_ads()
    {
        // The flag is saved before any scene lookup, so the purchase persists even if a
        // GameObject.Find below returns null and throws.
        PlayerPrefs.SetInt("no_ads", 1);
        PlayerPrefs.Save();

        // restore menu posun na povodne miesto
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "_menu" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.IndexOf("lev") > -1)
        {
            LeanTween.moveX(GameObject.Find("Canvas_restore/restore_menu").GetComponent<RectTransform>(), 2500, 0);
            LeanTween.moveX(GameObject.Find("Canvas_restore/premium_menu").GetComponent<RectTransform>(), 2500, 0);
        }

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "_menu")
        {
            GameObject.Find("levelky").transform.Find("hero_btn").gameObject.SetActive(true);
            Camera.main.GetComponent<_menu>().nastav_levelky();
            _menu.nastav_hviezdy_hero();

            _game.dopln_zivoty();
            GameObject.Find("levelky/zivoty_txt").GetComponent<TMPro.TextMeshProUGUI>().text = "<sprite=3><sprite=2>";
            GameObject.Find("levelky/zivoty_txt/particles_zivoty").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Canvas/gramec").GetComponent<PlaySound>().zahraj_shot("positivewin");

            TMPro.TextMeshProUGUI textik_more = GameObject.Find("Canvas/more_btn").transform.Find("textik").GetComponent<TMPro.TextMeshProUGUI>();
            if (!PlayerPrefs.HasKey("no_ads")) { textik_more.text = "NEW LEVELS"; }
            else { textik_more.text = "MORE GAMES"; }
            
        }

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.IndexOf("lev") > -1)
        {
            _game.dopln_zivoty();
            Camera.main.GetComponent<_game>().animuj_zivoty_well_done();
        }

        // Resets the restore countdown to the current time and saves the game.
        _menu.restore_epoch_time = _menu.current_epoch_time();
        _menu.uloz_hru();
    }

}
