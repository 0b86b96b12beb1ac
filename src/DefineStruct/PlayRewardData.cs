using DefineEnum;
using DefineStruct;

namespace DefineStruct
{
    //플레이 보상 데이터
    public class PlayRewardData
    {
        public int nIndex;							// 플레이 보상 아이템의 인덱스(테이블)
        /// <summary>
        /// In seconds, e.g. 600 means ten minutes of play before the reward.
        /// </summary>
        public int nPlayTime;						// 플레이 보상을 받기 위한 시간(단위 : 초)
        public PlayRewardType eRewardType;			// 보상의 종류 (골드, 젬, 기타 아이템 등)
        public int nRewardCount;					// 보상의 개수
		public bool bRewardCompleteFlag;			//보상 완료 Flag
    }
}
