/*
 * On Awake it fills the close label and picks the scale animation; PopupManager writes the message
 * into TextLabel after creating the popup.
 */
using UnityEngine;
using HDTextLanguage;

namespace HDPopup
{
    /// <summary>
    /// Small popup showing one message, set by PopupManager.CreateTextPopup, with a close button.
    /// </summary>
    public class TextPopup : PopupBase
    {
        public UILabel TextLabel;
        public UILabel CloseLabel;

        protected override void InitializePopup()
        {
            // ClosePopup destroys m_MeObject, so pointing it at this object makes a close remove
            // the whole popup.
            m_MeObject = gameObject;
            // Scale2 makes Start play m_TweenScale.
            SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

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

        public void CloseButtonClick()
        {
            ClosePopup();
        }
    }
}
