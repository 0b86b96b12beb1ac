using DefineEnum;
using DefineStruct;

namespace DefineStruct
{
    // 드롭 아이템 정보
    public class DropItemInfo
    {
        public int nIndex;                      // 인덱스
        public string strItemName;              // 아이템 이름
        public string strItemText;              // 아이템 설명
        public int nItemCount;                  // 아이템 수량
    }

    //상점 버프 데이터
    public class StoreBuffData
    {
        /// <summary>
        /// Buff duration as float; bUseFlag marks whether the buff is active.
        /// </summary>
        public float fTime;                     //버프 시간
        public bool bUseFlag;                   //사용중인지
    }





}
