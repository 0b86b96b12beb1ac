/*
 * Connects to BillingService on Awake with an id for every IAPProduct, and BuyProduct routes each
 * outcome, including one refused before the store is asked, through PurchaseResult to
 * m_PurchaseDelegate. Product ids are the enum names in lower case; for example, PACKAGE_2 becomes
 * package_2.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// In-app purchases through the store's billing service. It connects for every product when it
/// starts, and reports each purchase's result to m_PurchaseDelegate.
/// </summary>
public class Purchaser : MonoBehaviour
{
    // The first four are the packages 0 to 3, in order.
    public enum IAPProduct
    {
        PACKAGE_TRIAL_1,
        PACKAGE_2,
        PACKAGE_3,
        PACKAGE_4,
        PACKAGE_FAIRY_1,
        PACKAGE_EVENT_1,
    }

    private static Purchaser _instance = null;
    public static Purchaser Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Purchaser>();

                if (_instance == null)
                {
                    GameObject Object = new GameObject("Purchaser");
                    DontDestroyOnLoad(Object);
                    _instance = Object.AddComponent<Purchaser>();
                }
            }

            return _instance;
        }
    }

    public Action<IAPProduct, bool> m_PurchaseDelegate;
    private bool m_bInitialized = false;

    void Awake()
    {
        // The flag holds what Connect returns for the full product list; if it is false, every
        // purchase fails at once.
        m_bInitialized = BillingService.Connect(Enum.GetValues(typeof(IAPProduct)).Cast<IAPProduct>().Select(ProductId));
    }

    public bool IsInitialized()
    {
        return m_bInitialized;
    }

    public string GetLocalizePrice(IAPProduct product)
    {
        return BillingService.GetLocalizedPrice(ProductId(product));
    }

    public void BuyProduct(IAPProduct product)
    {
        if (!m_bInitialized)
        {
            // Without a connection the purchase is reported as failed right away, so listeners
            // still end their wait.
            PurchaseResult(product, false);
            return;
        }

        BillingService.Purchase(ProductId(product), (id, paid) => PurchaseResult(product, paid));
    }

    void PurchaseResult(IAPProduct product, bool succeed)
    {
        Debug.Log("Purchase " + product + (succeed ? " succeeded" : " failed"));
        // With no listener registered, as before StoreManager.SetPurchaseDelegate runs, the result
        // is only logged.
        if (m_PurchaseDelegate != null)
        {
            m_PurchaseDelegate(product, succeed);
        }
    }

    static string ProductId(IAPProduct product)
    {
        return product.ToString().ToLowerInvariant();
    }
}
