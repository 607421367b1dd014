/*
 * Handles a payment notification posted to an ASP.NET page. It reads the notification through the
 * base Notify class's GetNotifyData, confirms the transaction by querying the order again with the
 * transaction_id it carries, and writes an XML reply to the page response before ending it. The
 * reply's return_code is SUCCESS only when that re-query succeeds, and FAIL otherwise.
 */
using System.Web;
using System.Web.UI;

namespace Tiger.MiddleWare.Service.BLL.business
{
    public class ResultNotify : Tiger.MiddleWare.Service.BLL.lib.Notify
    {
        #region 构造函数
        public ResultNotify(Page page) : base(page)
        {
        }
        #endregion

        public override void ProcessNotify()
        {
            string transaction_id;
            Tiger.MiddleWare.Service.BLL.lib.WxPayData notifyData = GetNotifyData();
            // A transaction_id is required to re-query the order, so a notification without one
            // gets a FAIL reply.
            if (!notifyData.IsSet("transaction_id"))
            {
                Tiger.MiddleWare.Service.BLL.lib.WxPayData res = new Tiger.MiddleWare.Service.BLL.lib.WxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "返回参数错误");
                page.Response.Write(res.ToXml());
                page.Response.End();
            }
            transaction_id = notifyData.GetValue("transaction_id").ToString();

            // An empty branch number is passed here, and QueryOrder forwards it unchanged to
            // OrderQuery.
            if (!QueryOrder("", transaction_id))
            {
                Tiger.MiddleWare.Service.BLL.lib.WxPayData d = new Tiger.MiddleWare.Service.BLL.lib.WxPayData();
                d.SetValue("return_code", "FAIL");
                d.SetValue("return_msg", "订单查询失败");
                page.Response.Write(d.ToXml());
                page.Response.End();
                return;
            }

            // SUCCESS/OK is written only after QueryOrder has confirmed the order.
            Tiger.MiddleWare.Service.BLL.lib.WxPayData u34 = new Tiger.MiddleWare.Service.BLL.lib.WxPayData();
            u34.SetValue("return_code", "SUCCESS");
            u34.SetValue("return_msg", "OK");
            page.Response.Write(u34.ToXml());
            page.Response.End();
        }

        /// <summary>
        /// Returns true only when both return_code and result_code in OrderQuery's result equal
        /// SUCCESS. Every other combination returns false.
        /// </summary>
        private bool QueryOrder(string branchNo, string transaction_id)
        {
            Tiger.MiddleWare.Service.BLL.lib.WxPayData res = new Tiger.MiddleWare.Service.BLL.lib.WxPayData();
            res.SetValue("transaction_id", transaction_id);
            Tiger.MiddleWare.Service.BLL.lib.WxPayData orderResult = Tiger.MiddleWare.Service.BLL.lib.WxPayApi.OrderQuery(branchNo, res, 6, false);
            if (orderResult.GetValue("return_code").ToString() == "SUCCESS" && orderResult.GetValue("result_code").ToString() == "SUCCESS")
                return true;
            return false;
        }
    }
}
