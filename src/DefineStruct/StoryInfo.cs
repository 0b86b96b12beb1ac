using DefineEnum;
using DefineStruct;

namespace DefineStruct
{
    // 스토리 클리어 데이터
    public class StoryInfo
    {
        public int nIndex;                          // 스토리 인덱스
        /// <summary>
        /// An array of indices, one per request the story needs.
        /// </summary>
        public int[] nWantedIndex;                  // 의뢰지를 받아와야할 인덱스
        public int nWantedMaxCount;                 // 의뢰지의 최대 횟수
        public int nWantedNowCount;                 // 의뢰지의 현재횟수
        public int nBonusGold;                      // 스토리 보상
        public int nScenarioIndex;                  // 시나리오 인덱스
        /// <summary>
        /// Index of the world this story belongs to.
        /// </summary>
        public int                      nWorldIndex;//월드 인덱스
        public string strTitleText;                 // 스토리 타이틀
        public string strText;                      // 스토리 진행 내용
        public string strQuestText;                 // 퀘스트 의뢰지 내용
        public string strProgression;               // 의뢰지 진행 내용
        public bool bCompleteFlag;                  // 미션 완료 여부
        public bool bStoryScenePlayFlag;            // 스토리 진행시 플레이 여부
        /// <summary>
        /// Portrait index shown with the story text.
        /// </summary>
        public int nPortrait;                       // 초상화
    }
}
