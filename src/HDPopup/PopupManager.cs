using System.Collections.Generic;
using UnityEngine;
using DefineEnum;

namespace HDPopup
{
    /// <summary>
    /// Creates popups from their Resources/Popup/&lt;type&gt; prefabs and keeps the open ones in order.
    /// </summary>
    public class PopupManager : MonoBehaviour
    {
        private static PopupManager _instance = null;
        public static PopupManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<PopupManager>();

                    if (_instance == null)
                    {
                        GameObject Object = new GameObject("PopupManager");
                        DontDestroyOnLoad(Object);
                        _instance = Object.AddComponent<PopupManager>();
                    }
                }

                return _instance;
            }
        }

        public EquipmentBuyPaymentType eEquipmentBuymethod;

        private List<PopupBase> m_vPopupList = new List<PopupBase>();
        private GameObject m_PopupRoot;

        /// <summary>
        /// Makes the scene's popup root that new popups are put under; popups of an earlier scene
        /// are forgotten.
        /// </summary>
        public void PopupSetting()
        {
            m_vPopupList.Clear();
            m_PopupRoot = new GameObject("PopupRoot");
        }

        /// <summary>Overlap puts the new popup over those already open.</summary>
        public GameObject CreatePopup(PopupType type, PopupAddType addType)
        {
            GameObject popupObject = Instantiate(Resources.Load("Popup/" + type) as GameObject);
            popupObject.name = type.ToString();
            if (m_PopupRoot != null)
            {
                popupObject.transform.parent = m_PopupRoot.transform;
            }

            PopupBase popup = popupObject.GetComponent<PopupBase>();
            m_vPopupList.Add(popup);
            popup.CallCreateInit();
            return popupObject;
        }

        public GameObject CreateTextPopup(string text, PopupAddType addType)
        {
            GameObject popupObject = CreatePopup(PopupType.TextPopup, addType);
            popupObject.GetComponent<TextPopup>().TextLabel.text = text;
            return popupObject;
        }

        /// <summary>True while any popup is open, so the back key leaves it to that popup.</summary>
        public bool AndroidBackKeyPopupCheck()
        {
            m_vPopupList.RemoveAll(popup => popup == null);
            return m_vPopupList.Count > 0;
        }

        public void CloseAllPopup()
        {
            foreach (PopupBase popup in m_vPopupList.ToArray())
            {
                if (popup != null)
                {
                    popup.ClosePopup();
                }
            }
            m_vPopupList.Clear();
        }

        internal void RemovePopup(PopupBase popup)
        {
            m_vPopupList.Remove(popup);
        }
    }
}
