/*
 * Holds the values shown for one achievement entry; Index implements IReuseCellData by reading and
 * writing m_Index with no extra logic.
 */
using LitJson;
using System;
using DefineStruct;
using DefineEnum;

public class AchievementCellData : IReuseCellData
{
    public int m_Index;
    public string AchievementSpriteName;
    public AchievementConditionType AchieveType;
    public AchievementInfo m_AchievementInfo;
    public string ConditionCountText;
    public string RewardCountText;
    public bool m_bRefreshFlag;
    public int Index
    {
        get 
        {
            return m_Index;
        }
        set
        {
            m_Index = value;
        }
    }
}
