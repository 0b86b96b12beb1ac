using DefineEnum;
using System.Collections.Generic;
using UnityEngine;
using DefineStruct;


namespace DefineStruct
{
    //패키지 상품 데이터
    public class PackageProductData
    {
        public int                              nPackageIndex;//패키지 번호
        public string                           strPackageTitle;//패키지 타이틀
        public string                           strPackageLittleTitle;//패키지 작은 타이틀
        public bool                             bPackageBuyFlag;//패키지 구입 유무
        /// <summary>
        /// Stage level that must be reached before the package can be bought.
        /// </summary>
        public int                              nPackageConditionLevel;//스테이지 구입조건 레벨
        /// <summary>
        /// Starts null until assigned; the field shares its type's name, so inside this class the
        /// name refers to the field.
        /// </summary>
        public List<PackageProductInfo>          PackageProductInfo;//리스트
    }
}
