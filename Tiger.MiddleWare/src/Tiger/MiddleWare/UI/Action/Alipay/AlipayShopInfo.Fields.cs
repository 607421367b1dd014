using System;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// The shop fields under the names the shop pages and AlipayHelper use (filled from the
    /// gateway reply and from the create-shop form).
    /// </summary>
    public partial class AlipayShopInfo
    {
        public string Address { get; set; }
        public string AlipayFlowID { get; set; }
        public string AuditDesc { get; set; }
        public string AuditImages { get; set; }
        public string AuditStatus { get; set; }
        public string AuthLetter { get; set; }
        public decimal AveragePrice { get; set; }
        public int AvgPrice { get; set; }
        public string BizVersion { get; set; }
        public bool Box { get; set; }
        public string BranchShopName { get; set; }
        public string BrandLogo { get; set; }
        public string BrandName { get; set; }
        public string BusinessCertificate { get; set; }
        public string BusinessCertificateExpires { get; set; }
        public string BusinessTime { get; set; }
        public AlipayBranchItemTypeInfo Category { get; set; }
        public string CategoryID { get; set; }
        public string CategoryId { get; set; }
        public string City { get; set; }
        public AreaInfo CityCode { get; set; }
        public string ContactNumber { get; set; }
        public string District { get; set; }
        public AreaInfo DistrictCode { get; set; }
        public string ImplementID { get; set; }
        public string ImplementId { get; set; }
        public bool IsOperatingOnline { get; set; }
        public bool IsParking { get; set; }
        public bool IsShow { get; set; }
        public bool IsWifi { get; set; }
        public string Latitude { get; set; }
        public string Licence { get; set; }
        public string LicenceCode { get; set; }
        public string LicenceExpires { get; set; }
        public string LicenceName { get; set; }
        public string LicenseName { get; set; }
        public string Logo { get; set; }
        public string Longitude { get; set; }
        public string MainImage { get; set; }
        public string MainShopName { get; set; }
        public string MerchantID { get; set; }
        public string MerchantShopID { get; set; }
        public bool NoSmoking { get; set; }
        public string NotifyMobile { get; set; }
        public string OnlineUrl { get; set; }
        public string OpRole { get; set; }
        public string OperateNotifyUrl { get; set; }
        public string OtherAuthorization { get; set; }
        public bool Parking { get; set; }
        public string PayType { get; set; }
        public string ProgressStatus { get; set; }
        public string Province { get; set; }
        public AreaInfo ProvinceCode { get; set; }
        public string RequestID { get; set; }
        public string ShopID { get; set; }
        public string ShopId { get; set; }
        public string ShopName { get; set; }
        public string ShopStatus { get; set; }
        public string StateLinkPhone { get; set; }
        public string StoreID { get; set; }
        public string StoreId { get; set; }
        public string StoreOpenRes { get; set; }
        public string ValueAdded { get; set; }
        public bool Wifi { get; set; }
        public string logo_img { get; set; }
        public string main_img { get; set; }
        public bool not_smooking { get; set; }

        // The store record under the gateway's own field names (QueryShopDetailInfo).
        public string alipay_shop_id { get; set; }
        public string is_flush { get; set; }
        public string scene { get; set; }
        public string shop_admin { get; set; }
        public string shop_system { get; set; }
        public string shop_name { get; set; }
        public string shop_status { get; set; }
        public string audit_status { get; set; }
        public string create_time { get; set; }
        public string last_modify_time { get; set; }
        public string main_shop_id { get; set; }
        public string pid { get; set; }
        public string cityname { get; set; }
        public string country_code { get; set; }
        public string address_img_url { get; set; }
        public string area_code { get; set; }
        public string areaname { get; set; }
        public string auth_letter_img_url { get; set; }
        public string idcard_back { get; set; }
        public string idcard_front { get; set; }
        public string symbol { get; set; }
        public string telephone { get; set; }
        public string city_id { get; set; }
        public string branch_id { get; set; }
        public string version { get; set; }
        public string app_id { get; set; }
        public string goods_id { get; set; }
        public AlipayDataStateInfo StateInfo { get; set; }
    }
}
