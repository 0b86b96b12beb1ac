using UnityEngine;
using DefineEnum;

/// <summary>
/// A row of the character stat list: one hero stat, its level, and the upgrade paid in gold.
/// </summary>
public class CharacterCellObject : MonoBehaviour
{
    public HeroStatType eStatType;
    public UILabel LevelLabel;

    /// <summary>Raises the stat one level at the Hero_Upgrade table's price; without the gold, nothing.</summary>
    public void UpgradeButtonClick()
    {
        long cost = DataManager.instance.GetStatUpgradeCost(eStatType, DataManager.instance.GetHeroStatLevel(eStatType));
        if (DataManager.instance.m_nGold < cost)
        {
            return;
        }

        DataManager.instance.UseGold(cost);
        DataManager.instance.CharacterStatLevelUp(eStatType, 1);
        UpgradeCell();
    }

    void UpgradeCell()
    {
        LevelLabel.text = "Lv." + DataManager.instance.GetHeroStatLevel(eStatType);
    }
}
