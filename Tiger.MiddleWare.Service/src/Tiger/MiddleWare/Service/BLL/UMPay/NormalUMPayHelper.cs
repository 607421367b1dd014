/*
 * Sends merchant-side payment requests to the configured UMPay gateway and turns its replies into
 * result objects. Each working public call builds a parameter dictionary and signs the
 * concatenated values with HmacSign and the configured DataKey. It then posts them as a
 * URL-encoded form to MainUrl, URL-decodes the reply, splits it into key/value pairs and maps
 * resp_code to a W82OrderResultState. GetSignStr and GetParmStr walk the same dictionary, so the
 * order in which parameters are added fixes both the signed string and the posted body. A failed
 * post, a missing resp_code or any thrown exception gives State -1, and the reversal and bill
 * lookup calls return -1 without contacting the gateway.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Xml;
using Tiger.Alipay.Trade;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.Service.BLL.UMPay
{
    /// <summary>
    /// Static-only helper with no fields of its own; every call reads its settings fresh from
    /// Config._UMPaySettingInfo.
    /// </summary>
    public class NormalUMPayHelper
    {
        /// <summary>
        /// Concatenates every value with no keys or separators, in the dictionary's enumeration
        /// order, so insertion order changes the result: values "1", "", 500 give "1500". A null
        /// value adds nothing, because string concatenation treats null as empty.
        /// </summary>
        private static string GetSignStr(Dictionary<string, object> parms)
        {
            string RlStr = "";
            foreach (var info in parms)
            {
                RlStr += info.Value;
            }
            return RlStr;
        }
        /// <summary>
        /// Builds the posted body as key=value pairs joined by '&amp;', in the same enumeration
        /// order as the signed string. Values are URL-encoded in the configured encoding.
        /// </summary>
        private static string GetParmStr(Dictionary<string, object> parms)
        {
            string RlStr = "";
            foreach (var info in parms)
            {
                if (RlStr != "")
                {
                    RlStr += "&";
                }
                // Convert.ToString turns the integer amount into its digits and a null value into
                // an empty string before encoding. The same Encoding is passed to PostWebRequest
                // and, in SubmitOrderAndPay, mapped to the charset field.
                RlStr += info.Key + "=" + HttpUtility.UrlEncode(Convert.ToString(info.Value), Config._UMPaySettingInfo.Encoding);
            }
            return RlStr;
        }
        //用于商户系统,将订单交给用户自行付款,然后处理付款结果
        public static W82OrderResult SubmitOrderAndPay(string sheetNo, string subject, decimal amount, decimal attachAmount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            // Assigned on every branch, including the catch, so the single return below always has
            // a value.
            W82OrderResult tRlResult;
            try
            {
                // Read once so that mer_date and time_stamp come from the same instant, even when
                // the call runs across midnight.
                DateTime fNow = DateTime.Now;
                Dictionary<string, object> vParms = new Dictionary<string, object>();
                string fCharset = "1";
                // UTF-8 maps to "3", GBK to "2" and any other encoding to "1". The code sent must
                // describe the encoding GetParmStr actually uses for the body.
                if (Config._UMPaySettingInfo.Encoding == Encoding.UTF8)
                {
                    fCharset = "3";
                }
                else if (Config._UMPaySettingInfo.Encoding == Encoding.GetEncoding("GBK"))
                {
                    fCharset = "2";
                }
                else
                {
                    fCharset = "1";
                }
                vParms.Add("charset", fCharset);
                vParms.Add("notify_url", "");
                vParms.Add("merchant_id", Config._UMPaySettingInfo.MerchantId);
                vParms.Add("mer_date", fNow.ToString("yyyyMMdd"));
                vParms.Add("sign_type", "HMAC-SHA1");
                vParms.Add("service", Config._UMPaySettingInfo.SubmitOrderPayCode);
                vParms.Add("ver", "1.0");
                vParms.Add("order_name", "");
                // Added here as an empty placeholder so the key keeps its place. GetSignStr sees
                // an empty string for it, and the later indexer assignment replaces the value
                // without moving the key.
                vParms.Add("sign", "");
                // Sent as whole cents: 12.34 becomes 1234. Convert.ToInt32 rounds half-cents to
                // the nearest even integer, so 12.345 gives 1234. It throws OverflowException
                // above int.MaxValue cents, and the catch reports that as State -1.
                vParms.Add("order_amount", Convert.ToInt32(amount * 100));
                vParms.Add("return_url", "1");
                vParms.Add("time_stamp", fNow.ToString("yyyy-MM-dd HH:mm:ss"));
                vParms.Add("mer_order_id", sheetNo);
                vParms.Add("pay_type", "B1");
                vParms.Add("back_remark", "1");
                vParms.Add("commodity_info", itemString);
                vParms.Add("goods_id", "");
                vParms.Add("goods_type", "");
                vParms.Add("user_barcode", userBarcode);
                vParms.Add("reserved1", "0");
                vParms.Add("reserved2", "0");
                vParms.Add("reserved3", "0");
                vParms.Add("reserved4", "0");
                vParms.Add("cashier_id", cashierNo);
                
                // The concatenated values go through the one-argument HmacSign, and that result is
                // signed again with DataKey. The placeholder must already be in the dictionary at
                // this point, or the signed string and posted order would differ.
                vParms["sign"] = NormalSignUtil.HmacSign(NormalSignUtil.HmacSign(GetSignStr(vParms)), Config._UMPaySettingInfo.DataKey);

                string respContent,respDesc;
                respContent = "";
                respDesc = "";
                // PostWebRequest fills respDesc and respContent through ref parameters and returns
                // whether the post succeeded. The TLS setting comes from the global middleware
                // arguments.
                if (HttpHelper.PostWebRequest(Config._UMPaySettingInfo.MainUrl, GetParmStr(vParms), Config._UMPaySettingInfo.Encoding, ref respDesc, ref respContent, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    // The reply is expected as key=value pairs joined by '&', decoded as a whole
                    // before splitting.
                    respContent = System.Web.HttpUtility.UrlDecode(respContent);
                    string[] vArr1 = respContent.Split('&');
                    Dictionary<string, string> vDic = new Dictionary<string, string>();
                    foreach (string s in vArr1)
                    {
                        // Only the text between the first and second '=' is kept as the value. A
                        // piece with no '=' throws IndexOutOfRangeException and a repeated key
                        // throws ArgumentException, and both end in the catch with State -1.
                        vDic.Add(s.Split('=')[0], s.Split('=')[1]);
                    }

                    if (vDic.ContainsKey("resp_code"))
                    {
                        // Falls back to the whole decoded reply when resp_desc is absent.
                        string respMessage = respContent;
                        if (vDic.ContainsKey("resp_desc"))
                        {
                            respMessage = vDic["resp_desc"].Trim();
                        }
                        string respCode = vDic["resp_code"];
                        W82OrderResultState fState;
                        // BBB0000 maps to OrderSuccess, BBB0010 and BBB0060 map to OrderWaited,
                        // and every other code maps to Exception. The enum value is stored as an
                        // int.
                        if (respCode == "BBB0000")
                        {
                            fState = W82OrderResultState.OrderSuccess;
                        }
                        else if (respCode == "BBB0010" || respCode == "BBB0060")
                        {
                            fState = W82OrderResultState.OrderWaited;
                        }
                        else
                        {
                            fState = W82OrderResultState.Exception;
                        }
                        tRlResult = new W82OrderResult();
                        tRlResult.State = (int)fState;
                        tRlResult.Desc = respMessage;
                    }
                    else
                    {
                        tRlResult = new W82OrderResult();
                        // -1 marks outcomes where no resp_code could be read, as opposed to the
                        // coded gateway answers above.
                        tRlResult.State = -1;
                        tRlResult.Desc = "返回结果缺少状态码：" + respContent;
                    }
                }
                else
                {
                    tRlResult = new W82OrderResult();
                    tRlResult.State = -1;
                    // respDesc carries whatever PostWebRequest reported for the failed post.
                    tRlResult.Desc = respDesc;
                }

            }
            catch (Exception fEx)
            {
                // Logged to the database under the UMPay source with the method name as prefix;
                // the full exception text is also returned as Desc.
                GlobalHelper._Global.WriterErrorLogToDataBase("UMPay", "SubmitOrderAndPay：" + fEx.ToString());
                tRlResult = new W82OrderResult();
                tRlResult.State = -1;
                tRlResult.Desc = fEx.ToString();
            }
            return tRlResult;
            

        }

        /// <summary>
        /// Returns the InnerXml of the first node that matches the XPath in nodeName under node. A
        /// missing node, where SelectSingleNode gives null, or a failed cast returns the exception
        /// text in place of a value.
        /// </summary>
        private static string GetXmlNodeValue(object nodeName, object node)
        {
            try
            {
                return ((XmlNode)node).SelectSingleNode((string)nodeName).InnerXml;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
        
        //用于商户系统,获取订单支付状态
        public static W82QueryResult QueryOrder(string sheetNo)
        {
            try
            {
                // Uses version 2.0 and a shorter parameter set than SubmitOrderAndPay, with no
                // charset, amount or timestamp.
                DateTime fNow = DateTime.Now;
                Dictionary<string, object> vParms = new Dictionary<string, object>();
                vParms.Add("merchant_id", Config._UMPaySettingInfo.MerchantId);
                // Here mer_date is the current date, as in SubmitOrderAndPay.
                vParms.Add("mer_date", fNow.ToString("yyyyMMdd"));
                vParms.Add("sign_type", "HMAC-SHA1");
                vParms.Add("service", Config._UMPaySettingInfo.QueryOrderCode);
                vParms.Add("ver", "2.0");
                vParms.Add("mer_order_id", sheetNo);
                vParms.Add("order_name", "");
                // Here sign is added only after it is computed, so it is not part of the signed
                // string. It is still added last and so goes last in the posted body.
                vParms.Add("sign", NormalSignUtil.HmacSign(NormalSignUtil.HmacSign(GetSignStr(vParms)), Config._UMPaySettingInfo.DataKey));
                string respContent="",respDesc = "";
                if (HttpHelper.PostWebRequest(Config._UMPaySettingInfo.MainUrl, GetParmStr(vParms), Config._UMPaySettingInfo.Encoding, ref respDesc, ref respContent, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    // Parsing matches SubmitOrderAndPay, including the exceptions thrown on
                    // malformed pairs or repeated keys.
                    respContent = System.Web.HttpUtility.UrlDecode(respContent);
                    string[] vArr1 = respContent.Split('&');
                    Dictionary<string, string> vDic = new Dictionary<string, string>();
                    foreach (string s in vArr1)
                    {
                        vDic.Add(s.Split('=')[0], s.Split('=')[1]);
                    }
                    if (vDic.ContainsKey("resp_code"))
                    {
                        string respMessage = respContent;
                        if (vDic.ContainsKey("resp_desc"))
                        {
                            respMessage = vDic["resp_desc"].Trim();
                        }
                        string respCode = vDic["resp_code"];

                        // Only BBB0010 maps to OrderWaited here. BBB0060, which SubmitOrderAndPay
                        // treats as waiting, falls through to Exception.
                        if (respCode == "BBB0000")
                        {
                            W82QueryResult result = new W82QueryResult();
                            result.State = (int)W82OrderResultState.OrderSuccess;
                            result.Desc = respMessage;
                            return result;
                        }
                        else if (respCode == "BBB0010")
                        {
                            W82QueryResult result = new W82QueryResult();
                            result.State = (int)W82OrderResultState.OrderWaited;
                            result.Desc = respMessage;
                            return result;
                        }
                        else
                        {
                            W82QueryResult result = new W82QueryResult();
                            result.State = (int)W82OrderResultState.Exception;
                            result.Desc = respMessage;
                            return result;
                        }
                    }
                    else
                    {
                        W82QueryResult result = new W82QueryResult();
                        result.State = -1;
                        result.Desc = "返回结果缺少状态码：" + respContent;
                        return result;
                    }
                }
                else
                {
                    W82QueryResult result = new W82QueryResult();
                    result.State = -1;
                    result.Desc = respDesc;
                    return result;
                }

            }
            catch (Exception fEx)
            {
                // Same logging and -1 result as in SubmitOrderAndPay, with the prefix QueryOrder.
                GlobalHelper._Global.WriterErrorLogToDataBase("UMPay", "QueryOrder：" + fEx.ToString());
                W82QueryResult result = new W82QueryResult();
                result.State = -1;
                result.Desc = fEx.ToString();
                return result;
            } 
            
        }
        //用于商户系统,退货
        public static W82RefundResult RefundOrder(string sheetNo, decimal orderAmount)
        {
            try
            {
                // Refunds the amount passed in. It is converted to cents exactly as in
                // SubmitOrderAndPay, with the same rounding and overflow behaviour.
                DateTime fNow = DateTime.Now;
                Dictionary<string, object> vParms = new Dictionary<string, object>();
                vParms.Add("merchant_id", Config._UMPaySettingInfo.MerchantId);
                vParms.Add("mer_date", fNow.ToString("yyyyMMdd"));
                vParms.Add("sign_type", "HMAC-SHA1");
                vParms.Add("service", Config._UMPaySettingInfo.RefundOrderCode);
                vParms.Add("ver", "2.0");
                vParms.Add("mer_order_id", sheetNo);
                vParms.Add("order_amount", Convert.ToInt32(orderAmount * 100));
                vParms.Add("order_name", "");
                // order_amount sits between mer_order_id and order_name, so the signed string is
                // merchant id, date, sign type, service, version, order id, cents and empty name.
                // The sign itself is left out of it.
                vParms.Add("sign", NormalSignUtil.HmacSign(NormalSignUtil.HmacSign(GetSignStr(vParms)), Config._UMPaySettingInfo.DataKey));
                string respContent="",respDesc = "";
                if (HttpHelper.PostWebRequest(Config._UMPaySettingInfo.MainUrl, GetParmStr(vParms), Config._UMPaySettingInfo.Encoding, ref respDesc, ref respContent, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    respContent = System.Web.HttpUtility.UrlDecode(respContent);
                    string[] vArr1 = respContent.Split('&');
                    Dictionary<string, string> vDic = new Dictionary<string, string>();
                    foreach (string s in vArr1)
                    {
                        vDic.Add(s.Split('=')[0], s.Split('=')[1]);
                    }
                    if (vDic.ContainsKey("resp_code"))
                    {
                        string respMessage = respContent;
                        if (vDic.ContainsKey("resp_desc"))
                        {
                            respMessage = vDic["resp_desc"].Trim();
                        }
                        string respCode = vDic["resp_code"];
                        // Any code other than BBB0000 is reported as Exception, including the
                        // waiting codes that the other calls treat as OrderWaited.
                        if (respCode == "BBB0000")
                        {
                            W82RefundResult result = new W82RefundResult();
                            result.State = (int)W82OrderResultState.OrderSuccess;
                            result.Desc = respMessage;
                            return result;
                        }
                        else
                        {
                            W82RefundResult result = new W82RefundResult();
                            result.State = (int)W82OrderResultState.Exception;
                            result.Desc = respMessage;
                            return result;
                        }
                    }
                    else
                    {
                        W82RefundResult result = new W82RefundResult();
                        result.State = -1;
                        result.Desc = "返回结果缺少状态码：" + respContent;
                        return result;
                    }
                }
                else
                {
                    W82RefundResult result = new W82RefundResult();
                    result.State = -1;
                    result.Desc = respDesc;
                    return result;
                }

            }
            catch (Exception fEx)
            {
                // Same logging and -1 result as the other calls, with the prefix RefundOrder.
                GlobalHelper._Global.WriterErrorLogToDataBase("UMPay", "RefundOrder：" + fEx.ToString());
                W82RefundResult result = new W82RefundResult();
                result.State = -1;
                result.Desc = fEx.ToString();
                return result;
            }       
        }
        //此接口老版本没有 冲正，暂时返回异常 
        //用于商户系统,冲正
        public static W82RefundResult ReverseOrder(string sheetNo, decimal orderAmount)
        {
            // Both parameters are ignored. It returns State -1 with a fixed message and sends no
            // request.
            W82RefundResult result = new W82RefundResult();
            result.State = -1;
            result.Desc = "系统暂时不支持";
            return result;
        }
        //查询往日账单
        public static W82RefundResult UMPayGetOrderDetail(string orderDate)
        {
            // orderDate is ignored. It returns the same fixed -1 result as ReverseOrder, typed as
            // W82RefundResult.
            W82RefundResult result = new W82RefundResult();
            result.State = -1;
            result.Desc = "系统暂时不支持";
            return result;
        }
       
    }
}
