/*
 * Calls the Alipay offline-market shop API to read one shop's details, change a shop's store id
 * and page through shop ids, and also supplies fixed option lists for transaction flows. Each call
 * builds its JSON BizContent by string concatenation and runs it through AlipayClient, cast to
 * DefaultAopClient, with an access token. The two GetAlipayShopInfo overloads differ only in the
 * token: one reads AccessToken from _AlipayInfo and the other takes it from the caller. Every API
 * method compares the response Code with BaseResponse.Code_Success and reports the outcome through
 * a bool return and a ref message.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 支付宝辅助类
    /// </summary>
    internal partial class AlipayHelper
    {
        /// <summary>
        /// 获取支付宝门店信息
        /// </summary>
        /// <param name="message">消息</param>
        /// <returns></returns>
        internal bool GetAlipayShopInfo(string shopID, out AlipayShopInfo shop, ref string message)
        {
            // The out parameter is cleared first so that on an API failure or an exception the
            // caller gets null rather than a half-built object.
            shop = null;
            AlipayOfflineMarketShopQuerydetailResponse response;
            string code;
            bool flag;
            try
            {
                var req = new AlipayOfflineMarketShopQuerydetailRequest();
                // The shop id is inserted between quotes exactly as given, so shopID "123" yields
                // {"shop_id":"123"  }.
                req.BizContent = "{" +
                                "\"shop_id\":\"" + shopID + "\"" +
              "  }";
                // The token comes from the stored settings object, so _AlipayInfo must be an
                // AlipaySettingInfo. A failed cast or a throwing Execute ends up in the catch
                // block below.
                response = ((DefaultAopClient)AlipayClient).Execute(req, null, ((AlipaySettingInfo)_AlipayInfo).AccessToken);
                // If response is null, code is null, does not equal the success code, and the
                // failure branch is taken.
                code = response?.Code;
                // Static object.Equals compares the two strings by value, so only an exact match
                // with Code_Success counts as success.
                if (!Equals(code, BaseResponse.Code_Success))
                {
                    // The message joins the Code, Msg and RequestId returned by Alipay so the
                    // failed request can be traced.
                    message = "获取门店详情失败！" + response.Code + ":" + response.Msg + "；请求ID：" + response.RequestId;
                    flag = false;
                }
                else
                {
                    AlipayShopInfo alipayShopInfo = new AlipayShopInfo();
                    alipayShopInfo.Address = response.Address;
                    alipayShopInfo.Province = response.ProvinceCode;
                    alipayShopInfo.StateLinkPhone = response.ContactNumber;
                    // An empty or null AvgPrice becomes 0. Otherwise Convert.ToDecimal parses it
                    // with the current culture, so "35.5" gives 35.5m, while a non-numeric value
                    // throws and the whole call fails with shop still null.
                    alipayShopInfo.AveragePrice = string.IsNullOrEmpty(response.AvgPrice) ? 0 : Convert.ToDecimal(response.AvgPrice);
                    // Only the exact string "T" maps to true; "F", "t" or null all give false. The
                    // same rule applies to the Wifi, Parking, IsOperatingOnline, NoSmoking and Box
                    // flags below.
                    alipayShopInfo.IsShow = response.IsShow == "T";
                    alipayShopInfo.City = response.CityCode;
                    alipayShopInfo.District = response.DistrictCode;
                    alipayShopInfo.MainShopName = response.MainShopName;
                    alipayShopInfo.BrandName = response.BrandName;
                    alipayShopInfo.ShopName = response.BranchShopName;
                    alipayShopInfo.ShopStatus = response.ShopStatus;
                    alipayShopInfo.Logo = response.BrandLogo;
                    alipayShopInfo.CategoryId = response.CategoryId;
                    alipayShopInfo.ShopId = response.ShopId;
                    alipayShopInfo.StoreId = response.StoreId;
                    alipayShopInfo.Longitude = response.Longitude;
                    alipayShopInfo.Latitude = response.Latitude;
                    alipayShopInfo.IsWifi = !string.IsNullOrEmpty(response.Wifi) && response.Wifi == "T";
                    alipayShopInfo.MainImage = response.MainImage;
                    alipayShopInfo.BusinessTime = response.BusinessTime;
                    alipayShopInfo.NotifyMobile = response.NotifyMobile;
                    alipayShopInfo.AuditStatus = response.AuditStatus;
                    alipayShopInfo.AuditDesc = response.AuditDesc;
                    alipayShopInfo.Licence = response.Licence;
                    alipayShopInfo.LicenceCode = response.LicenceCode;
                    alipayShopInfo.LicenceName = response.LicenceName;
                    alipayShopInfo.IsParking = !string.IsNullOrEmpty(response.Parking) && response.Parking == "T";
                    alipayShopInfo.BusinessCertificate = response.BusinessCertificate;
                    alipayShopInfo.BusinessCertificateExpires = response.BusinessCertificateExpires;
                    alipayShopInfo.AuthLetter = response.AuthLetter;
                    alipayShopInfo.OnlineUrl = response.OnlineUrl;
                    alipayShopInfo.IsOperatingOnline = !string.IsNullOrEmpty(response.IsOperatingOnline) && response.IsOperatingOnline == "T";
                    alipayShopInfo.OperateNotifyUrl = response.OperateNotifyUrl;
                    alipayShopInfo.ImplementId = response.ImplementId;
                    alipayShopInfo.PayType = response.PayType;
                    alipayShopInfo.OpRole = response.OpRole;
                    alipayShopInfo.OtherAuthorization = response.OtherAuthorization;
                    alipayShopInfo.NoSmoking = !string.IsNullOrEmpty(response.NoSmoking) && response.NoSmoking == "T";
                    alipayShopInfo.Box = !string.IsNullOrEmpty(response.Box) && response.Box == "T";
                    // The object is handed out only after every field is mapped, so an exception
                    // partway through the mapping never exposes a partial shop.
                    shop = alipayShopInfo;
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type, message and stack trace, so the
                // message can be long.
                message = "获取门店信息接口失败！" + ex.ToString();
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Maps a value through the Translation dictionary: null or empty input returns "", a known
        /// key returns its mapped text, and any other input, such as "abc" when absent, is returned
        /// unchanged.
        /// </summary>
        internal string Replace(string oldVal)
        {
            if (string.IsNullOrEmpty(oldVal))
                return "";
            if (Translation.Keys.Contains(oldVal))
                return Translation[oldVal];
            else return oldVal;
        }

        internal bool EditAlipayShopStoreID(string shopID,string store_id, ref string message)
        {
            AlipayOfflineMarketShopModifyResponse response;
            string code;
            bool flag;
            try
            {
                // The request carries shop_id, store_id and an out_request_no taken from a new
                // Guid in its default hyphenated form. Every call, including a repeat with the
                // same ids, therefore sends a different request number.
                var req = new AlipayOfflineMarketShopModifyRequest();
                req.BizContent = "{" +
                    "\"shop_id\":\"" + shopID + "\"," +
                    " \"store_id\":\"" + store_id + "\"," +
         "\"out_request_no\":\"" + Guid.NewGuid() + "\"" +
      "  }";
                // Like the first GetAlipayShopInfo overload, this uses the access token from the
                // stored settings rather than one passed by the caller.
                response = ((DefaultAopClient)AlipayClient).Execute(req, null, ((AlipaySettingInfo)_AlipayInfo).AccessToken);
                code = response?.Code;
                if (!Equals(code, BaseResponse.Code_Success))
                {
                    message = "获取门店详情失败！" + response.Code + ":" + response.Msg + "；请求ID：" + response.RequestId;
                    flag = false;
                }
                else
                {
                    // On success the message is SubMsg directly followed by RequestId, with no
                    // separator between them.
                    message = response.SubMsg + response.RequestId;
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                // As in the other methods, every exception is turned into a false result with the
                // full exception text in message.
                message = "修改门店扩展信息接口失败！" + ex.ToString();
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 获取支付宝门店ID
        /// </summary>
        /// <param name="message">消息</param>
        /// <returns></returns>
        internal bool GetAlipayShopID(string token, int page, ref List<string> branchs, ref string currentPage, ref string sumPage, ref string message)
        {
            AlipayOfflineMarketShopBatchqueryResponse response;
            string code;
            bool flag;
            try
            {
                // Requests one page of shop ids with shop_id "-1", the given page number and a
                // fixed page size of 20. For example, page 3 asks for the third group of 20 ids.
                var req = new AlipayOfflineMarketShopBatchqueryRequest();
                req.BizContent = "{" +
                    "\"shop_id\":\"-1\"," +
                    "\"page\":\"" + page + "\"," +
              "\"page_size\":\"20\"" +
              "  }";
                // The token is supplied by the caller here, not read from _AlipayInfo.
                response = ((DefaultAopClient)AlipayClient).Execute(req, null, token);
                code = response?.Code;
                if (Equals(code, BaseResponse.Code_Success))
                {
                    // On success the caller's list is replaced by the returned ShopIds, not
                    // appended to. CurrentPageNo and TotalPageNo come back as strings, so the
                    // caller can compare them to decide whether to request the next page. On
                    // failure all three ref values keep what the caller passed in.
                    branchs = response.ShopIds;
                    currentPage = response.CurrentPageNo;
                    sumPage = response.TotalPageNo;
                    flag = true;
                }
                else
                {
                    // The error text has the same shape as the shop-detail errors: Code, Msg and
                    // RequestId.
                    message = "获取门店详情失败！" + response.Code + ":" + response.Msg + "；请求ID：" + response.RequestId;
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                message = "获取门店详情接口失败！" + ex.ToString();
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 获取支付宝门店信息
        /// </summary>
        /// <param name="message">消息</param>
        /// <returns></returns>
        internal bool GetAlipayShopInfo(string token, string shopID, out AlipayShopInfo shop, ref string message)
        {
            shop = null;
            AlipayOfflineMarketShopQuerydetailResponse response;
            string code;
            bool flag;
            try
            {
                // Builds the same detail request as the first overload; only the token source
                // differs.
                var req = new AlipayOfflineMarketShopQuerydetailRequest();
                req.BizContent = "{" +
                                "\"shop_id\":\"" + shopID + "\"" +
              "  }";
                // Uses the caller-supplied token, so this overload can query shops under an
                // authorization other than the stored one.
                response = ((DefaultAopClient)AlipayClient).Execute(req, null, token);
                code = response?.Code;
                // The string != operator compares by value, giving the same result as the Equals
                // test in the first overload.
                if (code != BaseResponse.Code_Success)
                {
                    message = "获取门店详情失败！" + response.Code + ":" + response.Msg + "；请求ID：" + response.RequestId;
                    flag = false;
                }
                else
                {
                    // This mapping duplicates the first overload field for field, so any change to
                    // how a response field is converted must be made in both places.
                    AlipayShopInfo alipayShopInfo = new AlipayShopInfo();
                    alipayShopInfo.Address = response.Address;
                    alipayShopInfo.Province = response.ProvinceCode;
                    alipayShopInfo.StateLinkPhone = response.ContactNumber;
                    alipayShopInfo.AveragePrice = string.IsNullOrEmpty(response.AvgPrice) ? 0 : Convert.ToDecimal(response.AvgPrice);
                    alipayShopInfo.IsShow = response.IsShow == "T";
                    alipayShopInfo.City = response.CityCode;
                    alipayShopInfo.District = response.DistrictCode;
                    alipayShopInfo.MainShopName = response.MainShopName;
                    alipayShopInfo.BrandName = response.BrandName;
                    alipayShopInfo.ShopName = response.BranchShopName;
                    alipayShopInfo.ShopStatus = response.ShopStatus;
                    alipayShopInfo.Logo = response.BrandLogo;
                    alipayShopInfo.CategoryId = response.CategoryId;
                    alipayShopInfo.ShopId = response.ShopId;
                    alipayShopInfo.StoreId = response.StoreId;
                    alipayShopInfo.Longitude = response.Longitude;
                    alipayShopInfo.Latitude = response.Latitude;
                    alipayShopInfo.IsWifi = !string.IsNullOrEmpty(response.Wifi) && response.Wifi == "T";
                    alipayShopInfo.MainImage = response.MainImage;
                    alipayShopInfo.BusinessTime = response.BusinessTime;
                    alipayShopInfo.NotifyMobile = response.NotifyMobile;
                    alipayShopInfo.AuditStatus = response.AuditStatus;
                    alipayShopInfo.AuditDesc = response.AuditDesc;
                    alipayShopInfo.Licence = response.Licence;
                    alipayShopInfo.LicenceCode = response.LicenceCode;
                    alipayShopInfo.LicenceName = response.LicenceName;
                    alipayShopInfo.IsParking = !string.IsNullOrEmpty(response.Parking) && response.Parking == "T";
                    alipayShopInfo.BusinessCertificate = response.BusinessCertificate;
                    alipayShopInfo.BusinessCertificateExpires = response.BusinessCertificateExpires;
                    alipayShopInfo.AuthLetter = response.AuthLetter;
                    alipayShopInfo.OnlineUrl = response.OnlineUrl;
                    alipayShopInfo.IsOperatingOnline = !string.IsNullOrEmpty(response.IsOperatingOnline) && response.IsOperatingOnline == "T";
                    alipayShopInfo.OperateNotifyUrl = response.OperateNotifyUrl;
                    alipayShopInfo.ImplementId = response.ImplementId;
                    alipayShopInfo.PayType = response.PayType;
                    alipayShopInfo.OpRole = response.OpRole;
                    alipayShopInfo.OtherAuthorization = response.OtherAuthorization;
                    alipayShopInfo.NoSmoking = !string.IsNullOrEmpty(response.NoSmoking) && response.NoSmoking == "T";
                    alipayShopInfo.Box = !string.IsNullOrEmpty(response.Box) && response.Box == "T";
                    shop = alipayShopInfo;
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                message = "获取门店信息接口失败！" + ex.ToString();
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 获取流水类型
        /// </summary>
        /// <returns></returns>
        internal List<ListSource> GetTransFlowType()
        {
            // A new list is built on every call, so callers may change it without affecting each
            // other. Each entry pairs display text in Name with a flow-type code in Value, and the
            // first entry carries an empty Value.
            return new List<ListSource>() {
                new ListSource() { Name = "全部", Value = ""},
                new ListSource() { Name = "交易", Value = "TRADE"},
                new ListSource() { Name = "退款", Value = "REFUND"},
                new ListSource() { Name = "平台营销", Value = "PLATFORMMARKETING"},
                new ListSource() { Name = "商家营销", Value = "MERCHANTMARKETING"}
            };
        }

        /// <summary>
        /// 获取交易类型
        /// </summary>
        /// <returns></returns>
        internal List<ListSource> GetTransFlowMode()
        {
            // Same shape as the flow-type list: an entry with an empty Value first, then Alipay
            // mode codes paired with their display names.
            return new List<ListSource>() {
                new ListSource() { Name = "全部", Value = ""},
                new ListSource() { Value = "OTHERPAY",Name = "线下-其他类型"},
                new ListSource() { Value = "HBEQUAL",Name = "余额宝转账(本行)" },
                new ListSource() { Value = "TRANSFER",Name = "转账(他行)" },
                new ListSource() { Value = "REDPACKET",Name = "红包" },
                new ListSource() { Value = "ANTESTORECASH",Name = "蚂蚁存" },
                new ListSource() { Value = "CREDIT_CARD_HUABEI",Name = "信用卡类花呗" },
            };
        }

        /// <summary>
        /// The static constructor runs once, before the type is first used, and assigns a new
        /// AlipayHelper to _alipayHelper.
        /// </summary>
        static AlipayHelper()
        {
            _alipayHelper = new AlipayHelper();
        }
    }
}
