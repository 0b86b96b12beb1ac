/*
 * A singleton flag for the loading indicator; SetIndicator records whether it is shown and logs
 * the change.
 */
using UnityEngine;

/// <summary>
/// The loading indicator shown while the game waits (a scene load, a purchase).
/// </summary>
public class Indicator : MonoBehaviour
{
    private static Indicator _instance = null;
    public static Indicator instance
    {
        get
        {
            // Found in the scene or created on first use and kept across scene loads.
            if (_instance == null)
            {
                _instance = FindObjectOfType<Indicator>();

                if (_instance == null)
                {
                    GameObject Object = new GameObject("Indicator");
                    DontDestroyOnLoad(Object);
                    _instance = Object.AddComponent<Indicator>();
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// StoreManager clears it when a purchase result arrives.
    /// </summary>
    public bool m_bIndicatorFlag = false;

    public void SetIndicator(bool flag)
    {
        m_bIndicatorFlag = flag;
        Debug.Log(flag ? "Indicator: shown" : "Indicator: hidden");
    }
}
