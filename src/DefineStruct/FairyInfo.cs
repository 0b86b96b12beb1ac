using DefineEnum;
using DefineStruct;

namespace DefineStruct
{
    //요정 정보
    public class FairyInfo
    {
        public int                  nIndex;             //요정 인덱스
        public FairyType            nFairyType;         //요정 타입
        public int                  nFairyIndex;        //요정 그룹 인덱스
        public int                  nFairySkillType;    //요정 스킬 타입
        public string               strName;            //요정 이름
        public string               strSkillComment;    //요정 스킬 설명

        public int                  nFairyPrice;        //미구매시 금액
        /// <summary>
        /// Defaults to FairyState.Purchase for every new record until set otherwise.
        /// </summary>
        public FairyState           ePurchaseState = FairyState.Purchase;     //구매 상황 enum
    }
}
