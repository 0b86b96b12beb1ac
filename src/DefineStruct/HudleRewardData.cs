using DefineEnum;
using System.Collections.Generic;
using UnityEngine;
using DefineStruct;


namespace DefineStruct
{
    //스테이지 보상 데이터
    public class HudleRewardData
    {
        public int                          nWaveIndex;//웨이브 인덱스
        public bool                         bCompleteFlag;//받을 수 있나
        /// <summary>
        /// Starts null unless a list is assigned; readers must check before iterating.
        /// </summary>
        public List<HudleRewardInfo>        RewardInfo;//리스트
    }
}
