using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// Overlap puts the new popup over those already open (the first popup of a scene keeps its
        /// prefab depth), then calls its CreateInit.
        /// </summary>
        public GameObject CreatePopup(PopupType type, PopupAddType addType)
        {
            GameObject popupObject = Instantiate(Resources.Load("Popup/" + type) as GameObject);
            popupObject.name = type.ToString();
            if (m_PopupRoot != null)
            {
                popupObject.transform.parent = m_PopupRoot.transform;
            }

            PopupBase popup = popupObject.GetComponent<PopupBase>();
            if (addType == PopupAddType.Overlap)
            {
                PlaceAbove(popupObject);
            }
            m_vPopupList.Add(popup);
            popup.CallCreateInit();
            return popupObject;
        }

        /// <summary>
        /// Moves the new popup's panels, keeping their places relative to its own panel, so that
        /// this panel is one depth and 20 render queue places above every open popup's panels.
        /// </summary>
        private void PlaceAbove(GameObject popupObject)
        {
            m_vPopupList.RemoveAll(popup => popup == null);
            UIPanel[] openPanels = m_vPopupList.SelectMany(popup => popup.GetComponentsInChildren<UIPanel>(true)).ToArray();
            UIPanel[] panels = popupObject.GetComponentsInChildren<UIPanel>(true);
            if (openPanels.Length == 0 || panels.Length == 0)
            {
                return;
            }

            int depthShift = openPanels.Max(panel => panel.depth) + 1 - panels[0].depth;
            int queueShift = openPanels.Max(panel => panel.startingRenderQueue) + 20 - panels[0].startingRenderQueue;
            foreach (UIPanel panel in panels)
            {
                panel.depth += depthShift;
                panel.startingRenderQueue += queueShift;
            }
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
