using UnityEngine;
using DefineEnum;

/// <summary>
/// A row of the fairy change list: which fairy it shows and the popup that lists it.
/// </summary>
public class FairyCellObject : MonoBehaviour
{
    public FairyType eFairyType;
    public int m_nFairyIndex;
    public FairyChangePopup m_ParentPopup;

    public void DataSetting(FairyType type, int index, FairyChangePopup popup)
    {
        eFairyType = type;
        m_nFairyIndex = index;
        m_ParentPopup = popup;
    }
}
