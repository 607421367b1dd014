/*
 * Connects the middleware to a remote member and payment service over HTTP. A key fetched from
 * "/sendKey" is held in static state, and every public call makes sure it is present, refetching
 * once if not, before it posts JSON with that key. Member lookup and member save pass the caller's
 * data on almost unchanged. Order save builds a header, a change record and item lines from a
 * stored procedure's two result tables, and pay and pay query send a flow number, company id and
 * amounts. Each reply is parsed into a code-and-data wrapper whose code picks the returned state
 * and message, and exceptions become failed results instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Web;
using ZaldeRix;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare;
using Tiger.Utility;
using System.Data;
using System.Data.SqlClient;
using W82QueryResult = Tiger.Alipay.Trade.W82QueryResult;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// All members are static, so key and isSendKey are shared by every caller in the process.
    /// </summary>
    public class MINOTOHelper
    {
        /// <summary>
        /// 中博联对接校验KEY，一次生成，始终有效
        /// </summary>
        static string key;
        /// <summary>
        /// True only after a fetch returned non-empty text; each public method checks it and
        /// refetches before sending any request.
        /// </summary>
        private static bool isSendKey = false;
        /// <summary>
        /// The first touch of MINOTOHelper fetches the key. SendKey catches its own exceptions, so
        /// type initialisation never fails here. A failed fetch leaves isSendKey false, and every
        /// public call then retries it.
        /// </summary>
        static MINOTOHelper()
        {
             SendKey();
        }

        //发送身份验证信息KEY
        public static void SendKey()
        {
            try
            {
                // A fresh GUID string is passed as the second argument on every fetch. The TLS
                // setting comes from the global middleware arguments, as it does for every request
                // here.
                var resultStr = HttpHelper.MINOTOGetHttp("/sendKey",Guid.NewGuid().ToString(), GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                // The log records only whether text came back, never the key itself.
                GlobalHelper._Global.WriterPayLogToDataBase("SendKey", string.IsNullOrEmpty(resultStr) ? "KEY为空" : "KEY已获取");
                // An empty reply is no key: isSendKey stays false, so the next call fetches again.
                key = resultStr;
                isSendKey = !string.IsNullOrEmpty(resultStr);
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("MINOTOHelper.SendKey", "初始化参数KEY失败！" + ex.ToString());
                // key keeps whatever it held before, but with isSendKey false no method posts with
                // it until a later fetch succeeds.
                isSendKey = false;
            }
        }

        //查询会员信息
        public static W82MINOTOVipInfo GetVipInfo(string shopId, string mobile_no)
        {
            string resultStr = string.Empty;
            getvip_result useObj = null;
            try
            {
                // One extra fetch per call when the earlier one failed. A second failure ends the
                // call before any request is made.
                if (!isSendKey)
                {
                    SendKey();
                    if (!isSendKey)
                    {
                        return new W82MINOTOVipInfo() { state = false, message = "中博联KEY初始化失败" };
                    }
                }
                // company_id is parsed as long, so a non-numeric or empty shopId throws
                // FormatException, and the catch turns that into a failed result carrying the
                // exception text.
                var requestObj = new
                {
                    param = mobile_no,
                    company_id = long.Parse(shopId)
                };
                resultStr = HttpHelper.MINOTOPostWebRequest("/queryVipInfo", key, JsonTools.JavaObjectToJson(requestObj), System.Text.Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                // Any failure to read the reply surfaces here or at the switch and ends in the
                // catch.
                useObj = JsonTools.JavaJsonToObject<getvip_result>(resultStr);

                // Success means code 200 with non-null data. Codes 201, 401, 403 and 404 map to
                // fixed messages, and 402 or any other code passes the raw response text back as
                // the message.
                switch (useObj.code)
                {
                    case 200:
                        if (useObj.data != null)
                        {
                            //返回成功
                            useObj.data.state = true;
                            // The service's own object is returned, with state forced to true here
                            // whatever the reply carried.
                            return useObj.data;
                        }
                        else
                        {
                            return new W82MINOTOVipInfo() { state = false, message = "返回数据为null" };
                        }
                    case 201:
                        return new W82MINOTOVipInfo() { state = false, message = "查询会员:无效或过期会员" };
                    case 401:
                        return new W82MINOTOVipInfo() { state = false, message = "查询会员:不合法请求" };
                    case 403:
                        return new W82MINOTOVipInfo() { state = false, message = "查询会员:请求权限校验失败" };
                    case 404:
                        return new W82MINOTOVipInfo() { state = false, message = "查询会员:请求资源不存在" };
                    case 402:
                        //新增Message
                        return new W82MINOTOVipInfo() { state = false, message = resultStr };
                    default:
                        //新增Message
                        return new W82MINOTOVipInfo() { state = false, message = resultStr };
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is kept; this method writes no error log.
                return new W82MINOTOVipInfo() { state = false, message = "MINOTO.GetVipInfo异常：" + ex.Message };
            }
        }

        //保存VIP信息
        public static W82RetMsg SaveVipInfo(object vipInfo)
        {
            // vipInfo is serialized as given with no checks on its shape; the service decides what
            // it accepts.
            try
            {
                string resultStr = string.Empty;
                edittvip_result useObj = null;

                if (!isSendKey)
                {
                    SendKey();
                    if (!isSendKey)
                    {
                        return new W82RetMsg() { State = false, Msg = "中博联KEY初始化失败" };
                    }
                }
                // The reply is logged right after the post, before parsing, so the raw text is on
                // record even when reading it fails.
                resultStr = HttpHelper.MINOTOPostWebRequest("/edittVip", key, JsonTools.JavaObjectToJson(vipInfo), System.Text.Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                //写入服务端保存会员信息返回日志
                GlobalHelper._Global.WriterPayLogToDataBase("MINOTOHelper.SaveVip", resultStr);
                useObj = JsonTools.JavaJsonToObject<edittvip_result>(resultStr);

                switch (useObj.code)
                {
                    case 200:
                        // Code 200 alone is not success: data must be non-null, and the failure
                        // message then appends the raw reply.
                        if (useObj.data == null)
                        {
                            return new W82RetMsg() { State = false, Msg = "MINOTO.SaveVip异常null" + resultStr };
                        }
                        return new W82RetMsg() { State = true, Msg = "MINOTO.SaveVip成功" };
                    case 201:
                        return new W82RetMsg() { State = false, Msg = "保存会员:无效或过期会员" };
                    case 401:
                        return new W82RetMsg() { State = false, Msg = "保存会员:不合法请求" };
                    case 403:
                        return new W82RetMsg() { State = false, Msg = "保存会员:请求权限校验失败" };
                    case 404:
                        return new W82RetMsg() { State = false, Msg = "保存会员:请求资源不存在" };

                    // Unlisted codes, 402 included, return the raw reply as Msg.
                    default:
                        return new W82RetMsg() { State = false ,Msg =  resultStr};
                }               
            }
            catch (Exception ex)
            {
                // Nothing is logged here; the caller gets only ex.Message.
                return new W82RetMsg() { State = false, Msg = ex.Message };
            }
        }

        //保存订单信息
        public static Models.W82MINOTOSavOrderInfo SaveOrder(string branch_no, string flow_no)
        {
            try
            {
                string resultStr = string.Empty;
                saveflow_result useObj = null;

                // flow_no is logged before the key check, so every attempt is recorded even when
                // it stops early.
                GlobalHelper._Global.WriterPayLogToDataBase("MINOTOHelper.SaveOrder", flow_no);
                // The check is split in two, but the effect matches the other methods: at most one
                // refetch, then stop.
                if (!isSendKey)
                {
                    SendKey();
                }
                if (!isSendKey)
                {
                    return new Models.W82MINOTOSavOrderInfo { state = false, message = "中博联KEY初始化失败" };
                }
                // The shop id comes from system option MINOTO_ShopId, defaulting to "0". It is parsed
                // into shopId for both header and change, and the raw text also fills shopName.
                string shopId = GlobalHelper._Global.GetSysOptionValue("MINOTO_ShopId", "0");
                //取指定销售单数据
                DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("SP_CxMini_BuildMINOTOPayFlow",
                    new SqlParameter("@BranchNo", branch_no), new SqlParameter("@FlowNo", flow_no)
                    );
                // Table 0 holds the sale's payment rows. The first row, whatever its saleWay,
                // becomes the posted header. Each later row with saleWay "7" replaces giveChange,
                // so only the last such row is kept, and every other later row adds its saleAmt to
                // the header.
                W82MINOTOPayFlow baseObj = null;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (null == baseObj)
                    {
                        // Numeric and date columns are parsed from text, so a DBNull or
                        // non-numeric value throws and the whole save fails in the catch; only
                        // integral treats DBNull as zero. Dates are written as yyyy-MM-dd
                        // HH:mm:ss, and vipName falls back to cardNumber when blank. residualAmt
                        // is passed through Encyption.EncyptPass with false before parsing, and
                        // miniProgramPay is fixed at 0. A non-numeric MINOTO_ShopId also throws at
                        // int.Parse.
                        baseObj = new W82MINOTOPayFlow()
                        {
                            branchNo = branch_no,
                            cardNo = row["cardNo"].ToString().Trim(),
                            cardNumber = row["cardNumber"].ToString().Trim(),
                            residualAmt = decimal.Parse(Encyption.EncyptPass(row["residualAmt"].ToString(), false)),
                            vipTotalIntegral = decimal.Parse(row["vipTotalIntegral"].ToString().Trim()),
                            vipName = (String.IsNullOrEmpty(row["vipName"].ToString().Trim()))
                                ? row["cardNumber"].ToString().Trim() : row["vipName"].ToString().Trim(),
                            coinNo = row["coinNo"].ToString().Trim(),
                            coinRate = decimal.Parse(row["coinRate"].ToString().Trim()),
                            comNo = int.Parse(row["comNo"].ToString().Trim()),
                            counterNo = row["counterNo"].ToString().Trim(),
                            counterName = row["counterName"].ToString().Trim(),
                            flowId = int.Parse(row["flowId"].ToString().Trim()),
                            flowNo = flow_no,
                            integral = (row["integral"] is DBNull) ? decimal.Zero : decimal.Parse(row["integral"].ToString().Trim()),
                            operId = row["operId"].ToString().Trim(),
                            operDate = DateTime.Parse(row["operDate"].ToString().Trim()).ToString("yyyy-MM-dd HH:mm:ss"),
                            memo = row["memo"].ToString().Trim(),
                            operName = row["operName"].ToString().Trim(),
                            other1 = row["other1"].ToString().Trim(),
                            other2 = row["other2"].ToString().Trim(),
                            other3 = row["other3"].ToString().Trim(),
                            payAmt = decimal.Parse(row["payAmt"].ToString().Trim()),
                            payWay = row["payWay"].ToString(),
                            saleAmt = decimal.Parse(row["saleAmt"].ToString().Trim()),
                            saleMan = row["saleMan"].ToString().Trim(),
                            saleManName = row["saleManName"].ToString().Trim(),
                            saleWay = row["saleWay"].ToString().Trim(),
                            shiftDate = DateTime.Parse(row["shiftDate"].ToString().Trim()).ToString("yyyy-MM-dd HH:mm:ss"),
                            shopId = int.Parse(shopId),
                            shopName = shopId,
                            voucherNo = row["voucherNo"].ToString().Trim(),
                            miniProgramPay = 0,
                        };
                        // Skips the saleWay test, so the first row is never taken as change and
                        // its saleAmt is the starting total.
                        continue;
                    }

                    // Compared without Trim, so only an exact "7" selects the change branch.
                    if (row["saleWay"].ToString() == "7")
                    {
                        // Carries the header's fields except residualAmt, vipTotalIntegral and
                        // miniProgramPay, with the same parsing, date format and vipName fallback.
                        baseObj.giveChange = new W82MINOTOPayBase()
                        {
                            branchNo = branch_no,
                            cardNo = row["cardNo"].ToString().Trim(),
                            cardNumber = row["cardNumber"].ToString().Trim(),
                            vipName = (String.IsNullOrEmpty(row["vipName"].ToString().Trim()))
                                ? row["cardNumber"].ToString().Trim() : row["vipName"].ToString().Trim(),
                            coinNo = row["coinNo"].ToString().Trim(),
                            coinRate = decimal.Parse(row["coinRate"].ToString().Trim()),
                            comNo = int.Parse(row["comNo"].ToString().Trim()),
                            counterNo = row["counterNo"].ToString().Trim(),
                            counterName = row["counterName"].ToString().Trim(),
                            flowId = int.Parse(row["flowId"].ToString().Trim()),
                            flowNo = flow_no,
                            integral = (row["integral"] is DBNull) ? decimal.Zero : decimal.Parse(row["integral"].ToString().Trim()),
                            operId = row["operId"].ToString().Trim(),
                            operDate = DateTime.Parse(row["operDate"].ToString().Trim()).ToString("yyyy-MM-dd HH:mm:ss"),
                            memo = row["memo"].ToString().Trim(),
                            operName = row["operName"].ToString().Trim(),
                            other1 = row["other1"].ToString().Trim(),
                            other2 = row["other2"].ToString().Trim(),
                            other3 = row["other3"].ToString().Trim(),
                            payAmt = decimal.Parse(row["payAmt"].ToString().Trim()),
                            payWay = row["payWay"].ToString().Trim(),
                            saleAmt = decimal.Parse(row["saleAmt"].ToString().Trim()),
                            saleMan = row["saleMan"].ToString().Trim(),
                            saleManName = row["saleManName"].ToString().Trim(),
                            saleWay = row["saleWay"].ToString().Trim(),
                            shiftDate = DateTime.Parse(row["shiftDate"].ToString().Trim()).ToString("yyyy-MM-dd HH:mm:ss"),
                            shopId = int.Parse(shopId),
                            shopName = shopId,
                            voucherNo = row["voucherNo"].ToString().Trim(),
                        };
                    }
                    else
                    {
                        // Example: rows with saleAmt 100 (first row), 50 (saleWay "1") and 30
                        // (saleWay "7") leave the header at 150, and giveChange holds the 30 row.
                        baseObj.saleAmt += decimal.Parse(row["saleAmt"].ToString().Trim());
                    }
                }

                // Reached when Table 0 has no rows; Table 1 is then never read.
                if (null == baseObj)
                {
                    return new Models.W82MINOTOSavOrderInfo() { state = false, message = "MINOTO.SaveOrder异常：获取销售单头信息null" };
                }

                #region 组装明细列表
                // Table 1 holds the item lines. Each row becomes one detail in row order, and an
                // empty table sends an empty list.
                baseObj.details = new List<W82MINOTOSaleFlow>();
                foreach (DataRow rw in ds.Tables[1].Rows)
                {
                    // vipPrice falls back to salePrice when the stored vipPrice is zero, so
                    // salePrice 12.50 with vipPrice 0 sends vipPrice 12.50. The salePrice column
                    // fills both currSalePrice and salePrice, and a blank itemSize is sent as
                    // "--". As in the header, any unparsable number or date aborts the save.
                    baseObj.details.Add(new W82MINOTOSaleFlow()
                    {
                        branchNo = branch_no,
                        brandName = rw["brandName"].ToString().Trim(),
                        brandNo = rw["brandNo"].ToString().Trim(),
                        className = rw["className"].ToString().Trim(),
                        classNameLv1 = rw["classNameLv1"].ToString().Trim(),
                        classNameLv2 = rw["classNameLv2"].ToString().Trim(),
                        classNameLv3 = rw["classNameLv3"].ToString().Trim(),
                        classNo = rw["classNo"].ToString().Trim(),
                        comNo = int.Parse(rw["comNo"].ToString().Trim()),
                        counterName = rw["counterName"].ToString().Trim(),
                        counterNo = rw["counterNo"].ToString().Trim(),
                        currSalePrice = decimal.Parse(rw["salePrice"].ToString().Trim()),
                        flowId = int.Parse(rw["flowId"].ToString().Trim()),
                        inPrice = decimal.Parse(rw["inPrice"].ToString().Trim()),
                        vipPrice = (decimal.Parse(rw["vipPrice"].ToString().Trim()) == decimal.Zero)
                            ? decimal.Parse(rw["salePrice"].ToString().Trim()) : decimal.Parse(rw["vipPrice"].ToString().Trim()),
                        basePrice = decimal.Parse(rw["basePrice"].ToString().Trim()),
                        salePrice = decimal.Parse(rw["salePrice"].ToString().Trim()),
                        flowNo = flow_no,
                        itemName = rw["itemName"].ToString().Trim(),
                        itemNo = rw["itemNo"].ToString().Trim(),
                        itemSubno = rw["itemSubno"].ToString().Trim(),
                        itemSubname = rw["itemSubname"].ToString().Trim(),
                        itemRemark = rw["itemRemark"].ToString().Trim(),
                        itemSize = (String.IsNullOrEmpty(rw["itemSize"].ToString().Trim())) ? "--" : rw["itemSize"].ToString().Trim(),
                        operId = rw["operId"].ToString().Trim(),
                        operDate = DateTime.Parse(rw["operDate"].ToString().Trim()).ToString("yyyy-MM-dd HH:mm:ss"),
                        operName = rw["operName"].ToString().Trim(),
                        productArea = rw["productArea"].ToString().Trim(),
                        saleMan = rw["saleMan"].ToString().Trim(),
                        saleManName = rw["saleManName"].ToString().Trim(),
                        saleQty = decimal.Parse(rw["saleQty"].ToString().Trim()),
                        saleAmt = decimal.Parse(rw["saleAmt"].ToString().Trim()),
                        saleWay = rw["saleWay"].ToString().Trim(),
                        supNo = rw["supNo"].ToString().Trim(),
                        supName = rw["supName"].ToString().Trim(),
                        unitNo = rw["unitNo"].ToString().Trim(),
                        unitName = rw["unitName"].ToString().Trim(),
                        specFlag = rw["specFlag"].ToString().Trim(),
                        sourcePrice = decimal.Parse(rw["sourcePrice"].ToString().Trim()),
                        reasonNo = rw["reasonNo"].ToString().Trim(),
                        reasonInfo = rw["reasonInfo"].ToString().Trim()
                    });
                }
                #endregion

                // Header, change record and details all go in a single post, and the reply is
                // logged before it is parsed.
                resultStr = HttpHelper.MINOTOPostWebRequest("/saveFlow", key, JsonTools.JavaObjectToJson(baseObj), System.Text.Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                GlobalHelper._Global.WriterPayLogToDataBase("MINOTOHelper.SaveOrder", resultStr);
                useObj = JsonTools.JavaJsonToObject<saveflow_result>(resultStr);

                switch (useObj.code)
                {
                    case 200:
                        // Success needs code 200 and non-null data; both outcomes include the raw
                        // reply in the message.
                        if (useObj.data == null)
                        {
                            return new Models.W82MINOTOSavOrderInfo() { state = false, message = $"MINOTO.SaveOrder异常null：{resultStr}" };
                        }
                        return new Models.W82MINOTOSavOrderInfo() { state = true, message = $"MINOTO.SaveOrder成功：{resultStr}" };
                    case 201:
                        return new Models.W82MINOTOSavOrderInfo() { state = false, message = "保存交易:无效或过期会员" };
                    case 401:
                        return new Models.W82MINOTOSavOrderInfo() { state = false, message = "保存交易:不合法请求" };
                    case 403:
                        return new Models.W82MINOTOSavOrderInfo() { state = false, message = "保存交易:请求权限校验失败" };
                    case 404:
                        return new Models.W82MINOTOSavOrderInfo() { state = false, message = "保存交易:请求资源不存在" };
                    default:
                        return new Models.W82MINOTOSavOrderInfo() { state = false, message = resultStr };
                }
            }
            catch (Exception ex)
            {
                // The error is logged with ex.Message only, and the caller receives that same
                // text.
                GlobalHelper._Global.WriterErrorLogToDataBase("MINOTOHelper.SaveOrder", ex.Message);
                return new Models.W82MINOTOSavOrderInfo() { state = false, message = ex.Message };
            }
        }

        //中博联支付
        public static W82RetMsg MINOTOPay(string branch_no, string flow_no, string shop_id, string mobile_no, decimal sale_amt, string details, string other1, string other2, string other3)
        {
            try
            {
                // Newlines are stripped before parsing, and a null details throws here and ends in
                // the catch. The goods list is built before the key check, so malformed details
                // fail without any key fetch.
                details = details.Replace("\n", "");
                goods_details commodities = JsonTools.JavaJsonToObject<goods_details>(details);
                List<new_goods> goodslist = null;
                // With no parsed object or no detail array, goodslist stays null and is sent as
                // such.
                if (commodities != null && commodities.detail!=null)
                {
                    goodslist = new List<new_goods>();
                    foreach (goods item in commodities.detail)
                    {
                        // Price and quantity arrive as strings and are parsed with decimal.Parse
                        // under the current culture; one bad value fails the whole payment.
                        goodslist.Add(
                           new new_goods()
                           {
                               id = item.id,
                               name = item.name,
                               price = decimal.Parse(item.price),
                               quantity = decimal.Parse(item.quantity)
                           }
                           );
                    }
                }

                if (!isSendKey)
                {
                    SendKey();
                    if (!isSendKey)
                    {
                        return new W82RetMsg() { State = false, Msg = "中博联KEY初始化失败" };
                    }
                }
                string resultStr = string.Empty;

                // companyId is an int here, unlike the long company_id in GetVipInfo. amountMoney
                // is the amount times 100. Convert.ToInt32 rounds a decimal to the nearest integer
                // with halves to even, so 12.34 gives 1234 and 0.125 gives 12, and amounts above
                // int.MaxValue / 100 throw OverflowException.
                var requestObj = new
                {
                    flowNo =flow_no,
                    companyId = int.Parse(shop_id),
                    mobile = mobile_no,
                    shoppingDetail= goodslist,
                    amountMoney = Convert.ToInt32(sale_amt * (new decimal(100)))
                };

                resultStr = HttpHelper.MINOTOPostWebRequest("/savePos", key, JsonTools.JavaObjectToJson(requestObj), System.Text.Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                saveflow_result useObj = JsonTools.JavaJsonToObject<saveflow_result>(resultStr);

                switch (useObj.code)
                {
                    case 200:
                        // Success needs code 200 plus data that is non-null and whose text is not
                        // exactly "成功"; either other case returns State false with the raw reply.
                        if (useObj.data == null || useObj.data.ToString() == "成功")
                        {
                            return new W82RetMsg() { State = false ,Msg = $"MINOTO.MINOTOPay异常null：{resultStr}" };
                        }
                        return new W82RetMsg() { State = true, Msg = $"MINOTO.MINOTOPay成功：{resultStr}" };
                    case 201:
                        return new W82RetMsg() { State = false, Msg = "保存交易:无效或过期会员" };
                    case 401:
                        return new W82RetMsg() { State = false, Msg = "保存交易:不合法请求" };
                    case 403:
                        return new W82RetMsg() { State = false, Msg = "保存交易:请求权限校验失败" };
                    case 404:
                        return new W82RetMsg() { State = false, Msg = "保存交易:请求资源不存在" };
                    // Unlisted codes, 402 included, return the raw reply as Msg.
                    default:
                        return new W82RetMsg() { State = false, Msg = resultStr };
                }
            }
            catch (Exception ex)
            {
                // The log gets the full ex.ToString(), while the caller's Msg carries only
                // ex.Message.
                GlobalHelper._Global.WriterErrorLogToDataBase("MINOTOHelper.MINOTOPay异常ERROR", ex.ToString());
                return new W82RetMsg() { State = false, Msg = "MINOTO.MINOTOPay异常ERROR：" + ex.Message };
            }
        }

        //查询订单
        public static W82QueryResult MINOTOPayQuery(string branch_no, string flow_no, string shop_id, string other1, string other2, string other3)
        {
            try
            {
                string resultStr = string.Empty;

                if (!isSendKey)
                {
                    SendKey();
                    if (!isSendKey)
                    {
                        return new W82QueryResult { State = -1, Desc = "中博联KEY初始化失败" };
                    }
                }
                // Only flow_no and shop_id are sent, and shop_id must parse as int or the catch
                // below answers.
                resultStr = HttpHelper.MINOTOPostWebRequest("/payQuery", key, JsonTools.JavaObjectToJson(new { flowNo = flow_no, companyId = int.Parse(shop_id), }), System.Text.Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                saveflow_result useObj = JsonTools.JavaJsonToObject<saveflow_result>(resultStr);

                // Every non-200 code gives State -1, so a rejected query reads as failed, not
                // undecided.
                switch (useObj.code)
                {
                    case 200:
                        if (useObj.data == null)
                        {
                            // Code 200 without data also gives State -1.
                            return new W82QueryResult { State = -1, Desc = $"查询交易：{resultStr}" };
                        }
                        else
                        {
                            // The status text in data decides the result. "取款成功", "未知错误" and any
                            // unlisted text give State 2. "交易成功" gives State 1. "失败" and "交易失败"
                            // give State -1. Every result keeps the raw response in Desc.
                            switch (useObj.data.ToString())
                            {
                                case "取款成功":
                                case "未知错误":
                                    return new W82QueryResult { State = 2, Desc = $"查询交易：{resultStr}" };
                                case "交易成功":
                                    return new W82QueryResult { State = 1, Desc = $"查询交易：{resultStr}" };
                                case "失败":
                                case "交易失败":
                                    return new W82QueryResult { State = -1, Desc = $"查询交易：{resultStr}" };
                                default:
                                    // The extra "!" in Desc marks an unlisted status, though State
                                    // is the same 2 as the first two cases.
                                    return new W82QueryResult { State = 2, Desc = $"查询交易!：{resultStr}" };
                            }
                        }
                    case 201:
                        return new W82QueryResult { State = -1, Desc = "查询交易:无效或过期会员" };
                    case 401:
                        return new W82QueryResult { State = -1, Desc = "查询交易:不合法请求" };
                    case 403:
                        return new W82QueryResult { State = -1, Desc = "查询交易:请求权限校验失败" };
                    case 404:
                        return new W82QueryResult { State = -1, Desc = "查询交易:请求资源不存在" };
                    default:
                        return new W82QueryResult { State = -1, Desc = resultStr };
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("MINOTOHelper.MINOTOPayQuery异常ERROR", ex.ToString());
                // An exception gives State 2, not -1, so a query that could not complete is
                // reported like an undecided one. Desc carries no exception text; the detail goes
                // only to the error log.
                return new W82QueryResult { State = 2, Desc = "MINOTO.MINOTOPayQueryERROR" };
            }
        }
        /// <summary>
        /// 返回结果信息-新增code，message
        /// </summary>
        private class result_info
        {
            /// <summary>
            /// code is the status every reply switch in this class branches on.
            /// </summary>
            public int code { get; set; }
            public string message { get; set; }
        }

        /// <summary>
        /// Shape of the details JSON handed to MINOTOPay: an object holding a detail array.
        /// </summary>
        public class goods_details
        {
            public List<goods> detail { get; set; }
        }
        /// <summary>
        /// All fields stay strings as received; price and quantity are converted only when copied
        /// into new_goods.
        /// </summary>
        public class goods
        {
            public string id { get; set; } 
            public string name { get; set; } 
            public string quantity { get; set; }
            public string price { get; set; }
        }

        /// <summary>
        /// Outgoing line item sent as shoppingDetail, with price and quantity already converted to
        /// decimals.
        /// </summary>
        public class new_goods
        {
            public string id { get; set; } 
            public string name { get; set; } 
            public decimal quantity { get; set; }
            public decimal price { get; set; }
        }
        /// <summary>
        /// Typed data, so a 200 reply yields the member object that GetVipInfo returns directly.
        /// </summary>
        private class getvip_result : result_info
        {
            public Models.W82MINOTOVipInfo data { get; set; }
        }

        /// <summary>
        /// data is untyped; SaveVipInfo only checks it for null.
        /// </summary>
        private class edittvip_result : result_info
        {
            public Object data { get; set; }
        }

        /// <summary>
        /// Shared by SaveOrder, MINOTOPay and MINOTOPayQuery. Because data is object, pay and query
        /// compare its ToString() text with fixed status words.
        /// </summary>
        private class saveflow_result : result_info
        {
            public object data { get; set; }
        }
    }
}
