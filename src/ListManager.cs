using System.Collections.Generic;
using UnityEngine;
using DefineEnum;

/// <summary>
/// The cell lists that the open screens show, by list type, so that other screens can refresh them.
/// </summary>
public class ListManager
{
    public Dictionary<ListViewType, List<GameObject>> m_vListData = new Dictionary<ListViewType, List<GameObject>>();

    public void addList(ListViewType type, List<GameObject> cellList)
    {
        m_vListData[type] = cellList;
    }

    public void deleteList(ListViewType type)
    {
        m_vListData.Remove(type);
    }

    /// <summary>Asks every cell of the list to redraw itself (UpgradeCell).</summary>
    public void UpgradeAllCell(ListViewType type)
    {
        List<GameObject> cellList;
        if (m_vListData.TryGetValue(type, out cellList))
        {
            foreach (GameObject cell in cellList)
            {
                if (cell != null)
                {
                    cell.SendMessage("UpgradeCell");
                }
            }
        }
    }

    public static ListManager GetInstance()
    {
        if (pInstance == null)
        {
            pInstance = new ListManager();
        }

        return pInstance;
    }
    static ListManager pInstance = null;
}
