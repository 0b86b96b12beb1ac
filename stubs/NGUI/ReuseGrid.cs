// Stand-in for the reuse-grid add-on to NGUI: a grid whose cells are refilled from row data.
using System.Collections.Generic;
using UnityEngine;

public interface IReuseCellData
{
    int Index { get; set; }
}

public class UIReuseGrid : MonoBehaviour
{
    public List<IReuseCellData> cellDatas = new List<IReuseCellData>();

    /// <summary>Refills every cell from its row, numbering the rows in order.</summary>
    public void UpdateAllCellData()
    {
        for (int i = 0; i < cellDatas.Count; i++) cellDatas[i].Index = i;
    }
}
