using UnityEngine;

/// <summary>
/// The Main scene's screen: the store tab's widgets and the tab bar, registered with DataManager.
/// </summary>
public class GameManager : MonoBehaviour
{
    public UIToggle StoreToggleObject;
    public UIScrollView StoreScrollView;
    public UIReuseGrid StoreScrollGrid;

    void Awake()
    {
        DataManager.instance.GM = this;
    }

    /// <summary>Shows or hides the tab bar.</summary>
    public void ClickHideTab()
    {
        DataManager.instance.m_bHideFlag = !DataManager.instance.m_bHideFlag;
    }
}
