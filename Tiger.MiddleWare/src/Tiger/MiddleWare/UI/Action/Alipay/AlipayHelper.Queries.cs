/*
 * Wraps Alipay offline-market calls and small lookups behind methods that report success as a bool
 * and put any error text in a ref message. Every remote call casts the shared AlipayClient to
 * DefaultAopClient and passes the app_auth_token from _AlipayInfo, so both must be set first.
 * QueryBranchState follows one store application to its audit result and shop ID. QueryInformation
 * and GetAlipayShopID page through application orders and shop IDs, with the caller choosing the
 * page. Area and branch-type lookups return fixed local data rather than calling Alipay.
 */
using Aop.Api;
using Aop.Api.Domain;
using Aop.Api.Request;
using Aop.Api.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    partial class AlipayHelper
    {
       /// <summary>
       /// Returns true only for the BIZ_CHECK_SUCC state, where shopID is also set. Every other
       /// outcome returns false with a status text in message. An empty result, a failed audit and
       /// an unknown state also clear the cached flow via DeleteAlipayFlowID.
       /// </summary>
       internal bool QueryBranchState(ref string shopID, string applyID, ref string message)
        {
            try
            {
                AlipayOfflineMarketApplyorderBatchqueryRequest request = new AlipayOfflineMarketApplyorderBatchqueryRequest();
                // The date window runs from yesterday to tomorrow in local time, so an application
                // older than one day is not found. Only page 1 is requested.
                request.BizContent
                    = "{" +
                    "\"apply_id\":\"" + applyID + "\"," +
                    "\"start_date\":\"" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + "\"," +
                    "\"end_date\":\"" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + "\"," +
                    "\"page_no\":\"1\"" +
                    "}";
                var getResponse = ((DefaultAopClient)AlipayClient).Execute(request, null, _AlipayInfo.app_auth_token as string);
                if (getResponse.Code == BaseResponse.Code_Success)
                {
                    if (getResponse.BizOrderInfos == null || getResponse.BizOrderInfos.Count() == 0)
                    {
                        message = "蚂蚁开店没有开店进度信息";
                        DeleteAlipayFlowID(applyID, ref message);//清理缓存
                        return false;
                    }
                    // Only the first returned order is read, even if the batch holds several.
                    var bizOrderInfo = getResponse.BizOrderInfos.First();
                    var state = bizOrderInfo.OrderStatus;
                    switch (state)
                    {
                        case "BIZ_CHECK_PENDING":
                            message = "待审核状态";
                            return false;
                        case "BIZ_DELIVERIED":
                            message = "资料已寄出状态";
                            return false;
                        case "BIZ_CHECK_SUCC":
                            // A null ShopId stays null; otherwise surrounding spaces are trimmed.
                            shopID = bizOrderInfo.ShopId == null ? null : bizOrderInfo.ShopId.Trim();
                            message = "审核成功状态";
                            return true;
                        case "BIZ_CHECK_FAIL":
                            // Cleanup runs before message is set here, so the audit text is what
                            // the caller receives.
                            DeleteAlipayFlowID(applyID, ref message);//清理缓存
                            message = "审核失败状态\t" + bizOrderInfo.AuditInfo;
                            return false;
                        default:
                            message = "蚂蚁开店状态异常";
                            // Cleanup runs after message is set here, so anything
                            // DeleteAlipayFlowID writes to message is what remains.
                            DeleteAlipayFlowID(applyID, ref message);//清理缓存
                            return false;
                    }
                }
                else
                {
                    // A tab-separated Code, SubCode and SubMsg lets the caller tell gateway errors
                    // apart.
                    message = "蚂蚁开店先关错误\t" + getResponse.Code + "\t" + getResponse.SubCode + "\t" + getResponse.SubMsg;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // On exception, shopID keeps the value the caller passed in.
                message = "蚂蚁开店进度查询异常" + ex.ToString();
                return false;
            }
        }

        //批量查询
        internal bool QueryInformation(string type, string mode, string startDate, string endDate, string page, ref string sumPage, ref List<BizOrderQueryResponse> sponse, ref string message)
        {
            // Fetches one page of application orders filtered by apply type (mode), audit state
            // (type) and date range. On success it fills sponse and the total page count. On
            // failure sumPage and sponse keep their incoming values.
            try
            {
                AlipayOfflineMarketApplyorderBatchqueryRequest request = new AlipayOfflineMarketApplyorderBatchqueryRequest();
                // All values, page included, are sent as JSON strings exactly as given, so dates
                // must already be in the format the API expects.
                request.BizContent =
                      "{"
                    + "\"apply_type\":\"" + mode + "\","
                    + "\"audit_state\":\"" + type + "\","
                    + "\"start_date\":\"" + startDate + "\","
                    + "\"end_date\":\"" + endDate + "\","
                    + "\"page_no\":\"" + page + "\""
                    + "}";

                var getResponse = ((DefaultAopClient)AlipayClient).Execute(request, null, _AlipayInfo.app_auth_token as string);
                string code = getResponse.Code;
                if (code == BaseResponse.Code_Success)
                {
                    if (getResponse.BizOrderInfos == null|| getResponse.BizOrderInfos.Count == 0)
                    {
                        // No results counts as success, with one page and an empty list, so paging
                        // loops stop cleanly.
                        sumPage = "1";
                        sponse = new List<BizOrderQueryResponse>();
                        return true;
                    }

                    // sponse is the response's own list, so the normalization below changes those
                    // objects in place.
                    sponse = getResponse.BizOrderInfos;
                    foreach (var item in sponse)
                    {
                        item.ShopId = Replace(item.ShopId);//支付宝返回存在空格，
                        item.OrderStatus = Replace(item.OrderStatus);
                        item.AuditInfo = Replace(item.AuditInfo);
                        item.PatchInfo = Replace(item.PatchInfo);
                    }
                    // For example, a TotalPage of 3 comes back as "3".
                    sumPage = getResponse.TotalPage.ToString();
                    return true;
                }
                else
                {
                    message ="蚂蚁开店获取申请进度情况接口响应失败\t"+ getResponse.Code + "\t" + getResponse.SubCode + "\t" + getResponse.SubMsg;
                    return false;
                }
            }
            catch (Exception ex)
            {
                message = "蚂蚁开店获取申请进度情况接口响应异常" + ex.ToString();
                return false;
            }
        }

        internal List<AreaInfo> GetAreas(string fAreaID)
        {
            // Always one fixed area; fAreaID is only copied into FAreaID.
            return new List<AreaInfo>() { new AreaInfo() { AreaID = "", AreaName = "杭州市", FAreaID = fAreaID } };
        }

        internal dynamic GetBranchItemType(int typeID, string fName)
        {
            // Every case, default included, builds the same one-element list, so typeID and fName
            // do not change the result. The dynamic return still holds a
            // List<AlipayBranchItemTypeInfo>.
            switch (typeID)
            {
                case 1:
                    return new List<AlipayBranchItemTypeInfo>() {
                        new AlipayBranchItemTypeInfo(){ AddCity="0571",ItemID="",ItemType="",TypeID="",TypeName=""}
                    };
                case 2:
                    return new List<AlipayBranchItemTypeInfo>() {
                        new AlipayBranchItemTypeInfo(){ AddCity="0571",ItemID="",ItemType="",TypeID="",TypeName=""}
                    };
                case 3:
                    return new List<AlipayBranchItemTypeInfo>() {
                        new AlipayBranchItemTypeInfo(){ AddCity="0571",ItemID="",ItemType="",TypeID="",TypeName=""}
                    };
                default:
                    return new List<AlipayBranchItemTypeInfo>() {
                        new AlipayBranchItemTypeInfo(){ AddCity="0571",ItemID="",ItemType="",TypeID="",TypeName=""}
                    };
            }
        }
        
        internal AlipayBranchItemTypeInfo GetBranchItemType(string itemTypeID)
        {
            // Returns the first BranchType entry whose ItemID matches, or null when none does. The
            // list is scanned twice.
            return BranchType.FindAll(item => item.ItemID == itemTypeID).Count > 0 ? BranchType.Where(t => t.ItemID == itemTypeID).First() : null;
        }

        internal bool GetAlipayShopID(int page, ref List<string> shopids, ref string currentPage, ref string sumPage, ref string message)
        {
            try
            {
                AlipayOfflineMarketShopBatchqueryRequest request = new AlipayOfflineMarketShopBatchqueryRequest();
                // Requests one page of up to 20 shop IDs; callers go on until currentPage reaches
                // sumPage.
                request.BizContent = ("{\"page_no\":\"" + page + "\",\"page_size\":20}");
                AlipayOfflineMarketShopBatchqueryResponse response = ((DefaultAopClient)AlipayClient).Execute(request, null, _AlipayInfo.app_auth_token as string);
                string code = response.Code;
                if (code != BaseResponse.Code_Success)
                {
                    message = "蚂蚁开店获取门店列表失败\t" + response.Code + "\t" + response.SubCode + "\t" + response.SubMsg;
                    return false;
                }
                // TotalPage and CurrentPageNo are passed through as returned, without conversion.
                sumPage = response.TotalPage;
                currentPage = response.CurrentPageNo;
                shopids = response.ShopIds;
                return true;
            }
            catch (Exception ex)
            {
                // On exception the ref outputs keep whatever the caller passed in.
                message = "蚂蚁开店获取ShopID异常" + ex.ToString();
                return false;
            }
        }
    }
}
