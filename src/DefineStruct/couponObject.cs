/*
 * Carries one coupon's text, its limit as a DateTime, and a product type with a count.
 */
using System;
using DefineEnum;
using DefineStruct;

namespace DefineStruct
{
    public class couponObject
    {
        public string strCouponText;    //쿠폰 텍스트
        public DateTime dateTimeLimit;    // 쿠폰 기간
        public CouponProductType ProductType;
        public int ProductCount;
    }
}
