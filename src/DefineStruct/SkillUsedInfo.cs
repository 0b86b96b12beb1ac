/*
 * Pairs a skill's saved use state with its waiting time.
 */
using DefineEnum;
using DefineStruct;

namespace DefineStruct
{
    //스킬 사용 데이터
    public class SkillUsedInfo
    {
        public DefineEnum.SkillUseDataSaveState eNowUsedState;
        public int nWaitTime;//대기시간
    }
}
