/*
 * Queries a trade by sheet number and turns the response into a W82QueryResult with a numeric
 * State. The one-argument QueryOrder takes a branch from the sheet number and passes it to the
 * two-argument overload. That overload builds the JSON biz content and sends it through Query,
 * using the shared client and the token for the branch. It then logs the serialized response and
 * classifies it: CheckisError screens error codes first, and otherwise the result code and trade
 * status set State. Exceptions from Query reach QueryOrder's catch, which logs them and returns
 * State 0.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Aop.Api;
using Aop.Api.Domain;
using Aop.Api.Request;
using Aop.Api.Response;
using ZaldeRix;
using Tiger.NewHandler;
using Tiger.Alipay.Trade;
using serializerHelper = Tiger.MiddleWare.Service.BLL.SerializeHelper;


namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    partial class SubmitOrderAndPayHelper
    {
        /// <summary>
        /// State is -1 when there is no response, 0 for a listed error code or any exception, and
        /// otherwise 1, 2, 4, 5 or 6 from the result code and trade status.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Tiger.Alipay.Trade.W82QueryResult QueryOrder(object branchNo, object sheetNo)
        {
            Tiger.Alipay.Trade.W82QueryResult result = default(Tiger.Alipay.Trade.W82QueryResult);
            try
            {
                StringBuilder stringBuilder = new StringBuilder();
                // The body is built by concatenation with sheetNo inserted as-is, so sheetNo
                // "0112345" gives {"sheetNo":"0112345"}.
                stringBuilder.Append(string.Concat("{\"sheetNo\":\"", sheetNo, "\"}"));
                AlipayTradeQueryResponse response = Query(stringBuilder.ToString(), branchNo);
                // Logging comes before the null check, so a call that returns nothing is logged as
                // well.
                WriteLogMananger.WriteLog(GlobalHelper._Global, $"二维码查询订单返回,sheetNo=[{sheetNo}]", serializerHelper.Serialize(response));
                // A missing response gets a new result with Code "9999" and State -1, which keeps
                // it apart from the exception path's State 0.
                if (response == null)
                {
                    Tiger.Alipay.Trade.W82QueryResult failedResult = new Tiger.Alipay.Trade.W82QueryResult();
                    failedResult.Code = "9999";
                    failedResult.State = -1;
                    failedResult.Desc = "查询交易出错";
                    return failedResult;
                }
                // Error codes are screened before the result codes. This branch reports the sub
                // code and sub message and, unlike the other branches, does not cut BuyerLogonID
                // to 40 characters.
                if (CheckisError(response.Code))
                {
                    result.State = 0;
                    result.TradeNO = response.TradeNo;
                    result.Code = response.SubCode;
                    result.Desc = response.SubMsg;
                    // The value is the user id, a comma, then the logon id; an empty or null logon
                    // id leaves a trailing comma.
                    result.BuyerLogonID = string.Concat(response.BuyerUserId, ',', string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                    return result;
                }
                string text = response.Code;
                if (text == "RESULT_CODE_1")
                {
                    result.State = 1;
                    result.TradeNO = response.TradeNo;
                    result.Code = response.Code;
                    result.Desc = response.Msg;
                    result.BuyerLogonID = string.Concat(response.BuyerUserId, ',', string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                    // Example: a 16-character user id, the comma and a 30-character logon id make
                    // 47 characters, which are cut to the first 40.
                    if (result.BuyerLogonID.Length > 40)
                    {
                        result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                    }
                    // The trade status only refines State under RESULT_CODE_1; each branch below
                    // overwrites the State 1 set above.
                    text = response.TradeStatus;
                    if (text == "WAIT_BUYER_PAY")
                    {
                        result.State = 2;
                        result.Desc = "STATUS_DESC_WAIT_BUYER_PAY";
                    }
                    else if (text == "TRADE_CLOSED")
                    {
                        result.State = 5;
                        result.Desc = "订单已关闭";
                    }
                    else if (text == "TRADE_SUCCESS")
                    {
                        result.State = 1;
                        result.Desc = "STATUS_DESC_TRADE_SUCCESS";
                        // ExtendParams gets the serialized fund bill list only for a successful
                        // trade whose list has at least one entry.
                        if (response.FundBillList != null && response.FundBillList.Count > 0)
                        {
                            result.ExtendParams = serializerHelper.Serialize(response.FundBillList);
                        }
                    }
                    else if (text == "TRADE_FINISHED")
                    {
                        result.State = 6;
                        result.Desc = "STATUS_DESC_TRADE_FINISHED";
                    }
                    else
                    {
                        // An unrecognized or null status gives State 4, with Desc joining the
                        // label, the status and the message.
                        result.State = 4;
                        result.Desc = string.Concat("交易状态：", response.TradeStatus, response.Msg);
                    }
                }
                else if (text == "RESULT_CODE_2")
                {
                    result.State = 2;
                    result.TradeNO = response.TradeNo;
                    result.Desc = response.Msg;
                    result.Code = response.Code;
                    result.BuyerLogonID = string.Concat(response.BuyerUserId, ',', string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                    if (result.BuyerLogonID.Length > 40)
                    {
                        result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                    }
                }
                else
                {
                    // Any other code that is not a listed error falls here with State 4.
                    result.State = 4;
                    result.Code = response.Code;
                    result.Desc = string.Concat("交易状态：", response.TradeStatus, response.Msg);
                    result.TradeNO = response.TradeNo;
                    result.BuyerLogonID = string.Concat(response.BuyerUserId, ',', string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                    if (result.BuyerLogonID.Length > 40)
                    {
                        result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                Tiger.Alipay.Trade.W82QueryResult errorResult = new Tiger.Alipay.Trade.W82QueryResult();
                errorResult.Desc = "系统操作失败";
                errorResult.State = 0;
                // When the exception text contains that no-permission phrase, Desc takes
                // WriteLog's return value; otherwise it keeps the generic text.
                if (ex.ToString().Contains("无权请求的API接口"))
                {
                    errorResult.Desc = WriteLogMananger.WriteLog(GlobalHelper._Global, "Log.DataAccessWarning", "查询订单失败，原因：" + ex.ToString() + "。请联系公司立即开通该权限。");
                }
                else
                {
                    WriteLogMananger.WriteLog(GlobalHelper._Global, "Log.DataAccessWarning", "查询订单失败，原因：" + ex.ToString());
                }
                return errorResult;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Tiger.Alipay.Trade.W82QueryResult QueryOrder(object sheetNo)
        {
            string branchNo = "DEFAULT_BRANCH";
            // The cast throws if sheetNo is not a string, outside any try, so the caller gets the
            // exception. Only lengths above 2 take a prefix: "0112345" gives "01", while "01"
            // keeps "DEFAULT_BRANCH".
            if (((string)sheetNo).Length > 2)
            {
                branchNo = ((string)sheetNo).Substring(0, 2);
            }
            return QueryOrder(branchNo, sheetNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CheckisError(object code)
        {
            // A null code falls to default and returns false; only the eight listed codes return
            // true.
            switch ((string)code)
            {
                case "ERROR_CODE_1":
                case "ERROR_CODE_2":
                case "ERROR_CODE_3":
                case "ERROR_CODE_4":
                case "ERROR_CODE_5":
                case "ERROR_CODE_6":
                case "ERROR_CODE_7":
                case "ERROR_CODE_8":
                    return true;
                default:
                    return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AlipayTradeQueryResponse Query(object biz_content, object branchNo)
        {
            try
            {
                AlipayTradeQueryRequest request = new AlipayTradeQueryRequest();
                request.BizContent = (string)biz_content;
                // The request goes through the shared client field cast to IAopClient, with null
                // as the second argument and the branch's app token as the third.
                return ((IAopClient)client).Execute(request, null, GetAppTokenByBranchNo(branchNo.ToString()));
            }
            catch (Exception ex)
            {
                // Failures are rethrown, so they land in QueryOrder's catch and become a State 0
                // result.
                throw ex;
            }
        }
    }
}
