using DefineEnum;
using DefineStruct;

namespace DefineStruct
{
    // Monster 의 데이터
    public class MonsterDeathCountInfo
    {
        public int nMonsterIndex;		    // Monster ID
        /// <summary>
        /// Kill count for the monster whose ID is nMonsterIndex.
        /// </summary>
        public int nDeathCount;			    // 몬스터 킬 카운트
    }


}
