/*
 * Checks and signs payment data, sends it as XML over HTTP, and turns the XML reply into a new
 * data object. Both calls set client_key from MakeSign with the caller's key, then build the body
 * as the XML length followed by the XML, and log the request and the reply. Neither call checks
 * the reply's contents.
 */
using System;

namespace Tiger.MiddleWare.Service.BLL.OkPaySDK
{
  ///<summary>
  /// OKPayApi是基于OKPay的支付API
  /// 提供付款码支付
  ///</summary>

  public class OKPayApi
  {
    ///<summary>
    /// 付款码支付
    ///</summary>

    public static OKPayData Micropay(OKPayData inputObj, string clientKey,string mainUrl, int timeOut = 10)
    {
      //检测必填参数
      if (!inputObj.IsSet("productDesc"))
      {
        throw new OKPayException("缺少统一支付接口的商品描述！");
      }
      else if (!inputObj.IsSet("totalAmount"))
      {
        throw new OKPayException("缺少统一支付接口的总金额！");
      }
      else if (!inputObj.IsSet("payCode"))
      {
        throw new OKPayException("缺少统一支付接口的付款码参数！");
      }
      else if (!inputObj.IsSet("payCode"))
      {
        throw new OKPayException("Micropay接口中，缺少必填参数auth_code！");
      }

      //得到付款码条码数字
      string authCode = inputObj.GetValue("payCode").ToString().Trim();
      // Codes shorter than three characters are rejected here, so Substring(0, 2) below cannot go
      // out of range.
      if (authCode.Length < 3)
      {
        throw new OKPayException("付款码无效！");
      }

      int codetype = 0;
      // If the first two characters are not digits, TryParse leaves codetype at 0, which passes
      // both checks below. For example, "28..." gives 28 and is rejected, and an 18-character code
      // starting "13" is also rejected.
      Int32.TryParse(authCode.Substring(0, 2), out codetype);
      if (codetype == 28)
      {
        throw new OKPayException("不能识别的付款码！");
      }
      else if (codetype >= 10 && codetype <= 15 && authCode.Length == 18)
      {
        throw new OKPayException("不能识别的付款码！");
      }

      // client_key is set before ToXml so that the signature is part of the posted XML.
      inputObj.SetValue("client_key", inputObj.MakeSign(clientKey));

      string response;
      string url = mainUrl + "/Pay";
      string xml = inputObj.GetXmlLength() + inputObj.ToXml();
      System.DateTime startTime = System.DateTime.Now;//请求开始时间
      OKLog.Debug("OKPayApi", "Micropay ===>>  订单请求xml : " + xml);
      response =HttpService.Post(xml, url, timeOut);
      OKLog.Debug("OKPayApi", "Micropay ===>>  订单返回  : " + response);
      System.TimeSpan timeCost = System.DateTime.Now - startTime; //获得时间间隔中的毫秒数


      //将xml格式的数据转化为对象以返回
      OKPayData result = new OKPayData();
      result.FromXml(response);
      return result;
    }

    /// <summary>
    /// Works the same way as Micropay but checks no fields, posts to a different path and defaults
    /// to a timeout of 6 instead of 10.
    /// </summary>
    public static OKPayData OrderQuery(OKPayData inputObj, string clientKey, string mainUrl, int timeOut=6)
        {
            string url = mainUrl + "/App/Api/OrderQuery.aspx";

            //签名
            inputObj.SetValue("client_key", inputObj.MakeSign(clientKey));
            string xml = inputObj.GetXmlLength() + inputObj.ToXml();
            DateTime now = System.DateTime.Now;
            OKLog.Debug("OKPayApi", "OrderQuery ===>>  订单请求xml :" + xml);
            var response = HttpService.Post(xml, url, timeOut);
            OKLog.Debug("OKPayApi", "OrderQuery ===>>  订单返回  : " + response);
            var timeSpan = System.DateTime.Now - now; //获得时间间隔中的毫秒数
            double timeCost = timeSpan.TotalMilliseconds;

            OKPayData payData = new OKPayData();
            payData.FromXml(response);
            return payData;
        }
    }
}
