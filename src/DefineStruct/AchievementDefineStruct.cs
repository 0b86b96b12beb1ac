using System;
using DefineEnum;
using DefineStruct;

namespace DefineStruct
{
    // 업적 데이터
    public class AchievementInfo
    {
        public int                          nIndex;                         // 인덱스
        public AchievementRewardType        eRewardType;                    // 보상 타입
        public AchievementType              eType;                          // 업적 분류
        public int                          nOrder;                         // 나열 순서
        public int                          nRewardCount;                   // 보상 수치
        public string                       strName;                        // 업적 제목
        public string                       strText;                        // 업적 보상 설명
        /// <summary>
        /// Int64 so counts that grow past the int range still compare against the goal.
        /// </summary>
        public Int64                        nRewardConditionCountMax;       // 보상 조건 수치 MAX
        /// <summary>
        /// Progress toward nRewardConditionCountMax; kept as Int64 to match it.
        /// </summary>
        public Int64                        nRewardConditionCount;          // 현재 보상 조건 수치
        public bool                         bCompleteFlag;                  // 업적 달성 여부
    }

    // 구글 업적 데이터
    public class GPAchievementInfo
    {
        public int nIndex;
        public AchievementType eType;
        public string strCode;
        /// <summary>
        /// Held as int, unlike the Int64 counts of the in-game achievement record.
        /// </summary>
        public int nRewardCondition;
        public bool bCompleteFlag;
    }
}
