using DefineEnum;
using DefineStruct;

namespace DefineStruct
{
    //스킬 데이터
    public class HeroSkillData
    {
        public int      nIndex;             //스킬 인덱스
        public int      nSkillLevel;        //스킬 레벨
        public int      nSkillUpCost;       //스킬 업가격
        public float    fSkillAbility;      //스킬 능력
        public bool     bSkillUseFlag;      //스킬 온오프 여부
        /// <summary>
        /// Stored as int, unlike fSkillAbility which is a float.
        /// </summary>
        public int      nSkillCoolTime;      //스킬 쿨타임
        public bool     bSkillUnlockStateFlag;      //해금 여부 
        /// <summary>
        /// Works together with nUnlockCount to describe the unlock condition.
        /// </summary>
        public int      nSkillUnlockType;       //해금 타입
        public int      nUnlockCount;       //해금 카운트
    }
}
