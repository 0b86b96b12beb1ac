/*
 * Receives Purchaser's results once SetPurchaseDelegate has registered it, then clears the buying
 * flag, hides the indicator and passes the result to a PackagePopup found in the scene.
 */
using UnityEngine;

namespace HDStore
{
    /// <summary>
    /// The store's purchase flow: marks a purchase under way and hands its result to the open
    /// package popup.
    /// </summary>
    public class StoreManager : MonoBehaviour
    {
        private static StoreManager _instance = null;
        public static StoreManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<StoreManager>();

                    if (_instance == null)
                    {
                        GameObject Object = new GameObject("StoreManager");
                        DontDestroyOnLoad(Object);
                        _instance = Object.AddComponent<StoreManager>();
                    }
                }

                return _instance;
            }
        }

        public bool m_bNowBuyFlag = false;

        public void SetPurchaseDelegate()
        {
            // Assigning replaces any earlier delegate, so this manager becomes Purchaser's only
            // listener.
            Purchaser.Instance.m_PurchaseDelegate = PurchaseResult;
        }

        void PurchaseResult(Purchaser.IAPProduct product, bool succeed)
        {
            // Success and failure both end the purchase, so the flag and indicator are cleared
            // first.
            m_bNowBuyFlag = false;
            Indicator.instance.SetIndicator(false);

            PackagePopup popup = FindObjectOfType<PackagePopup>();
            // With no PackagePopup open the result goes no further.
            if (popup != null)
            {
                popup.PurchaseDelegator(product, succeed);
            }
        }
    }
}
