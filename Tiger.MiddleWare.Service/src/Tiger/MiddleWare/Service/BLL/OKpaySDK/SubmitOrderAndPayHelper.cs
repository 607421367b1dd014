/*
 * Builds a barcode payment request from a sale sheet and submits it through MicroPay, refusing the
 * payment once a configured cut-off date has passed. Status queries are passed straight through to
 * MicroPay.Query.
 */
using System;
using System.Linq;
using Tiger.Alipay.Trade;

using Newtonsoft.Json;
using Tiger.MiddleWare.Service.BLL.OKpaySDK.lib;
using Tiger.NewHandler;


namespace Tiger.MiddleWare.Service.BLL.OkPaySDK
{
    public class SubmitOrderAndPayHelper
    {

        public static W82OrderResult SubmitOrderAndPay(string sheetNO, string subject, decimal sheetAmt, string userBarcode, string branchNo, string terminalID, string[] otherParameters)
        {
            ParameterPay parameter;
            // If either cut-off key exists, the first matching entry's date is parsed and compared
            // with the current time. Once that date has passed, State -1 is returned without
            // sending any request.
            if (GlobalHandler.Func_date.ContainsKey("newmobilepay_validNum") || GlobalHandler.Func_date.ContainsKey("newmobilepay_validNum_ST"))
            {
                DateTime newSheetTime = DateTime.Now;

                string strtime = GlobalHandler.Func_date.Where(p => p.Key == "newmobilepay_validNum" || p.Key == "newmobilepay_validNum_ST").First().Value;

                DateTime stParam = DateTime.Parse(strtime);
                if (newSheetTime > stParam)
                {
                    W82OrderResult result = new W82OrderResult();
                    result.State = -1;//支付失败
                    result.Desc = "支付失败";
                    return result;
                }
            }

            parameter = new ParameterPay();

            // The amount is sent in integer cents: 12.50 gives "1250", and 12.345 gives 1234.5,
            // which Convert.ToInt32 rounds to even, giving "1234".
            parameter.totalAmount = Convert.ToString(Convert.ToInt32(sheetAmt * 100));

            parameter.payCode = userBarcode;

            parameter.cashierNo = branchNo;
            // The cashier number falls back from branchNo to the first two characters of sheetNO,
            // and then to "00". This step needs sheetNO to have at least two characters when
            // branchNo is empty.
            if (String.IsNullOrEmpty(parameter.cashierNo) && !String.IsNullOrEmpty(sheetNO))
            {
                parameter.cashierNo = sheetNO.Substring(0, 2);
            }
            if (String.IsNullOrEmpty(parameter.cashierNo))
            {
                parameter.cashierNo = "00";
            }

            parameter.requestId = sheetNO;
            parameter.orderTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            parameter.currency = "156";
            parameter.mercClientNo = terminalID;

            parameter.clientIP = parameter.getip();

            parameter.clientMac = parameter.getmac();

            parameter.productId = "qH47FCnmYxWULag76lsv";

            parameter.productName = subject;

            parameter.productDesc = subject;

            parameter.validNum = "10";
            parameter.validUnit = "2";

            // Index 0 replaces both name and description. Index 1 replaces the description only
            // when there are at least three entries, and index 2 replaces the terminal only when
            // there are at least four, so a two-element array uses only index 0.
            if (otherParameters != null && otherParameters.Length > 0)
            {
                parameter.productDesc = otherParameters[0];
                parameter.productName = otherParameters[0];
            }
            if (otherParameters != null && otherParameters.Length > 2)
            {
                parameter.productDesc = otherParameters[1];
            }
            if (otherParameters != null && otherParameters.Length > 3)
            {
                parameter.mercClientNo = otherParameters[2];
            }

            return MicroPay.Pay(parameter);
        }

        public static W82QueryResult QuerySheetState(String sheetNo,String tradeNo)
        {
          
            return MicroPay.Query(sheetNo, tradeNo);
        }



    }
}
