using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tiger.NewHandler;

namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    internal partial class SubmitOrderAndPayHelper
    {
        /// <summary>
        /// Builds the shared gateway client once from Config (gateway address, app id, sign type,
        /// charset) and the Alipay keys of the pay settings. A failure is recorded in isRun and
        /// isRunErrMessage.
        /// </summary>
        static SubmitOrderAndPayHelper()
        {
            PayShops = new Dictionary<string, string>();
            isRunErrMessage = "";
            try
            {
                PayConfigInfo keys = GlobalHandler.GetPayConfig();
                client = new DefaultAopClient(Config._ServerUrl, Config._AppId, keys.alipay_face_private_key, "json", Config._Version, Config._Sign_type, keys.alipay_face_public_key, Config._Charset);
                isRun = true;
            }
            catch (Exception ex)
            {
                isRunErrMessage = GlobalHelper._Global.WriterErrorLogToDataBase("初始化AlipayClient出错", ex.ToString());
                isRun = false;
            }
        }

        /// <summary>
        /// 机构的 app_auth_token (Config's token of the branch, else the default one).
        /// </summary>
        private static string GetAppTokenByBranchNo(string branchNo)
        {
            return Config.GetAlipayToken(branchNo).Token;
        }

        /// <summary>
        /// 刷脸支付所用的机构 app_auth_token.
        /// </summary>
        private static string GetAlipaySmilConfig(object branchNo)
        {
            return GetAppTokenByBranchNo(Convert.ToString(branchNo));
        }

        /// <summary>
        /// 查询交易的资金明细: the fund bills of the trade as "channel,amount" joined by ";"
        /// ("" when the reply has none).
        /// </summary>
        private static string AliTradeQueryBillList(string appAuthToken, string tradeNo)
        {
            AlipayTradeQueryRequest request = new AlipayTradeQueryRequest();
            request.BizContent = JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "trade_no", tradeNo },
                { "query_options", new[] { "fund_bill_list" } }
            });
            AlipayTradeQueryResponse response = ((IAopClient)client).Execute(request, null, appAuthToken);
            if (response == null || response.FundBillList == null)
            {
                return "";
            }
            return string.Join(";", response.FundBillList.Select(bill => bill.FundChannel + "," + bill.Amount));
        }

        /// <summary>
        /// The bill text URL-encoded (a comma becomes "%2C"); null gives "".
        /// </summary>
        private static string getConvertCostToString(string billList)
        {
            return Uri.EscapeDataString(billList ?? "");
        }

        /// <summary>
        /// 条码支付 (alipay.trade.pay) through the shared client.
        /// </summary>
        private class AlipayTool
        {
            /// <summary>
            /// Sends a bar-code pay of the amount under the given merchant token; itemString, when
            /// given, is the goods_detail JSON.
            /// </summary>
            public AlipayTradePayResponse TradePay(object outTradeNo, object subject, decimal amount, object authCode, object operatorId, object storeId, object terminalId, string appAuthToken, object itemString)
            {
                Dictionary<string, object> biz = new Dictionary<string, object>
                {
                    { "out_trade_no", Convert.ToString(outTradeNo) },
                    { "scene", "bar_code" },
                    { "auth_code", Convert.ToString(authCode) },
                    { "subject", Convert.ToString(subject) },
                    { "total_amount", amount.ToString(CultureInfo.InvariantCulture) },
                    { "operator_id", Convert.ToString(operatorId) },
                    { "store_id", Convert.ToString(storeId) },
                    { "terminal_id", Convert.ToString(terminalId) }
                };
                if (!string.IsNullOrEmpty(Convert.ToString(itemString)))
                {
                    biz.Add("goods_detail", new JRaw(Convert.ToString(itemString)));
                }
                AlipayTradePayRequest request = new AlipayTradePayRequest();
                request.BizContent = JsonConvert.SerializeObject(biz);
                return ((IAopClient)client).Execute(request, null, appAuthToken);
            }
        }
    }
}
