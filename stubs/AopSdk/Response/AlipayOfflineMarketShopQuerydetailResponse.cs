// Stands in for Aop.Api.Response.AlipayOfflineMarketShopQuerydetailResponse of the Alipay SDK (AopSdk).
using Newtonsoft.Json;

namespace Aop.Api.Response
{
    /// <summary>
    /// Reply to alipay.offline.market.shop.querydetail.
    /// </summary>
    public class AlipayOfflineMarketShopQuerydetailResponse : AopResponse
    {
        [JsonProperty("shop_id")]
        public string ShopId { get; set; }

        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        [JsonProperty("main_shop_name")]
        public string MainShopName { get; set; }

        [JsonProperty("branch_shop_name")]
        public string BranchShopName { get; set; }

        [JsonProperty("brand_name")]
        public string BrandName { get; set; }

        [JsonProperty("brand_logo")]
        public string BrandLogo { get; set; }

        [JsonProperty("category_id")]
        public string CategoryId { get; set; }

        [JsonProperty("province_code")]
        public string ProvinceCode { get; set; }

        [JsonProperty("city_code")]
        public string CityCode { get; set; }

        [JsonProperty("district_code")]
        public string DistrictCode { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("longitude")]
        public string Longitude { get; set; }

        [JsonProperty("latitude")]
        public string Latitude { get; set; }

        [JsonProperty("contact_number")]
        public string ContactNumber { get; set; }

        [JsonProperty("notify_mobile")]
        public string NotifyMobile { get; set; }

        [JsonProperty("avg_price")]
        public string AvgPrice { get; set; }

        [JsonProperty("is_show")]
        public string IsShow { get; set; }

        [JsonProperty("wifi")]
        public string Wifi { get; set; }

        [JsonProperty("parking")]
        public string Parking { get; set; }

        [JsonProperty("no_smoking")]
        public string NoSmoking { get; set; }

        [JsonProperty("box")]
        public string Box { get; set; }

        [JsonProperty("is_operating_online")]
        public string IsOperatingOnline { get; set; }

        [JsonProperty("main_image")]
        public string MainImage { get; set; }

        [JsonProperty("business_time")]
        public string BusinessTime { get; set; }

        [JsonProperty("shop_status")]
        public string ShopStatus { get; set; }

        [JsonProperty("audit_status")]
        public string AuditStatus { get; set; }

        [JsonProperty("audit_desc")]
        public string AuditDesc { get; set; }

        [JsonProperty("licence")]
        public string Licence { get; set; }

        [JsonProperty("licence_code")]
        public string LicenceCode { get; set; }

        [JsonProperty("licence_name")]
        public string LicenceName { get; set; }

        [JsonProperty("business_certificate")]
        public string BusinessCertificate { get; set; }

        [JsonProperty("business_certificate_expires")]
        public string BusinessCertificateExpires { get; set; }

        [JsonProperty("auth_letter")]
        public string AuthLetter { get; set; }

        [JsonProperty("online_url")]
        public string OnlineUrl { get; set; }

        [JsonProperty("operate_notify_url")]
        public string OperateNotifyUrl { get; set; }

        [JsonProperty("implement_id")]
        public string ImplementId { get; set; }

        [JsonProperty("pay_type")]
        public string PayType { get; set; }

        [JsonProperty("op_role")]
        public string OpRole { get; set; }

        [JsonProperty("other_authorization")]
        public string OtherAuthorization { get; set; }

        [JsonProperty("request_id")]
        public string RequestId { get; set; }

        [JsonProperty("audit_images")]
        public string AuditImages { get; set; }

        [JsonProperty("create_channel")]
        public string CreateChannel { get; set; }

        [JsonProperty("licence_expires")]
        public string LicenceExpires { get; set; }

        [JsonProperty("online_image")]
        public string OnlineImage { get; set; }

        [JsonProperty("other_auth_images")]
        public string OtherAuthImages { get; set; }

        [JsonProperty("creator")]
        public string Creator { get; set; }

        [JsonProperty("alipay_shop_id")]
        public string AlipayShopId { get; set; }

        [JsonProperty("is_flush")]
        public string IsFlush { get; set; }

        [JsonProperty("scene")]
        public string Scene { get; set; }

        [JsonProperty("shop_admin")]
        public string ShopAdmin { get; set; }

        [JsonProperty("shop_system")]
        public string ShopSystem { get; set; }

        [JsonProperty("shop_name")]
        public string ShopName { get; set; }

        [JsonProperty("create_time")]
        public string CreateTime { get; set; }

        [JsonProperty("last_modify_time")]
        public string LastModifyTime { get; set; }

        [JsonProperty("main_shop_id")]
        public string MainShopId { get; set; }

        [JsonProperty("pid")]
        public string Pid { get; set; }

        [JsonProperty("cityname")]
        public string Cityname { get; set; }

        [JsonProperty("country_code")]
        public string CountryCode { get; set; }

        [JsonProperty("address_img_url")]
        public string AddressImgUrl { get; set; }

        [JsonProperty("area_code")]
        public string AreaCode { get; set; }

        [JsonProperty("areaname")]
        public string Areaname { get; set; }

        [JsonProperty("auth_letter_img_url")]
        public string AuthLetterImgUrl { get; set; }

        [JsonProperty("idcard_back")]
        public string IdcardBack { get; set; }

        [JsonProperty("idcard_front")]
        public string IdcardFront { get; set; }

        [JsonProperty("symbol")]
        public string Symbol { get; set; }

        [JsonProperty("telephone")]
        public string Telephone { get; set; }

        [JsonProperty("city_id")]
        public string CityId { get; set; }

        [JsonProperty("is_online")]
        public string IsOnline { get; set; }

        [JsonProperty("isv_uid")]
        public string IsvUid { get; set; }

        [JsonProperty("value_added")]
        public string ValueAdded { get; set; }
    }
}
