/*
 * Quit confirmation popup. Its labels come from localized text keys, cancel resumes the game and
 * closes, and OK quits the application.
 */
using UnityEngine;
using HDTextLanguage;

public class ExitPopup : HDPopup.PopupBase
{
    public UILabel ExitTopLabel;
    public UILabel ExitTextLabel;
    public UILabel ExitBottomLabel;
    public UILabel ExitButtonLabel;
    public UILabel ExitCancelLabel;

	protected override void InitializePopup()
    {
        m_MeObject = gameObject;
        SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

        ExitTopLabel.text = TextManager.instance.GetText("Popup_ExitTitle");
        ExitTextLabel.text = TextManager.instance.GetText("Popup_ExitTitle2");
        ExitBottomLabel.text = TextManager.instance.GetText("Popup_ExitTitle3");
        ExitButtonLabel.text = TextManager.instance.GetText("Common_Exit");
        ExitCancelLabel.text = TextManager.instance.GetText("Popup_Coupon_Cancel");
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

    public void CancelButtonClick()
    {
        // Unpauses the game through DataManager before closing, so play continues when the popup
        // is dismissed.
        DataManager.instance.GamePause(false);
        ClosePopup();
    }
    public void OKButtonClick()
    {
        // Application.Quit has no effect in the Unity editor, and nothing else runs after it here.
        Application.Quit();
    }
}
