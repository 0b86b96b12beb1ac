/*
 * Offers a jump to the store. InitializePopup fills three labels from TextManager, and
 * GotoStoreButtonClick switches the main screen to the store tab, then closes every open popup.
 */
using UnityEngine;
using DefineEnum;
using DefineStruct;
using HDTextLanguage;
using HDPopup;


public class GotoStorePopup : PopupBase 
{
    public UILabel CloseLabel;
    public UILabel GotoButtonLabel;
    public UILabel TextLabel;


    protected override void InitializePopup()
    {
        m_MeObject = this.gameObject;

        SetAppearAnimationType(PopupAnimationType.Scale2);

        TextLabel.text = TextManager.instance.GetText("Popup_GotoStoreText");
        GotoButtonLabel.text = TextManager.instance.GetText("Popup_GotoStoreButtonText");
        CloseLabel.text = TextManager.instance.GetText("Common_Close");
    }


    protected override void StartPopup()
    {
        
    }


    protected override void EnablePopup()
    {
        
    }


    protected override void DisablePopup()
    {
        
    }


    protected override void UpdatePopup()
    {
        
    }


    protected override void LateUpdatePopup()
    {
        
    }


    public void GotoStoreButtonClick()
    {
        // Opens the store toggle, scrolls its list back to the start and refreshes each cell, then
        // records Store as the active tab.
        DataManager.instance.GM.StoreToggleObject.Set(true);
        DataManager.instance.GM.StoreScrollView.ResetPosition();
        DataManager.instance.GM.StoreScrollGrid.UpdateAllCellData();
        DataManager.instance.m_eActiveTabType = ActiveTabType.Store;
        // When the hide flag is set, ClickHideTab toggles the tab area back before the popups
        // close.
        if (DataManager.instance.m_bHideFlag)
            DataManager.instance.GM.ClickHideTab();
        PopupManager.instance.CloseAllPopup();
    }
}
