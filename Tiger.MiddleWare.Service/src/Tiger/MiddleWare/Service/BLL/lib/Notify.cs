using System;
using System.IO;
using System.Text;
using System.Web.UI;

namespace Tiger.MiddleWare.Service.BLL.lib
{
    /// <summary>
    /// 回调处理基类: reads the gateway's notification posted to a page.
    /// </summary>
    public abstract class Notify
    {
        protected Page page;

        public Notify(Page page)
        {
            this.page = page;
        }

        /// <summary>
        /// The notification's data, its signature checked; a bad notification is answered with
        /// FAIL and the response ended.
        /// </summary>
        public WxPayData GetNotifyData()
        {
            string body;
            using (StreamReader reader = new StreamReader(page.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            WxPayData data = new WxPayData();
            try
            {
                data.FromXml(body);
                data.CheckSign();
            }
            catch (Exception ex)
            {
                WxPayData res = new WxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", ex.Message);
                page.Response.Write(res.ToXml());
                page.Response.End();
            }
            return data;
        }

        public abstract void ProcessNotify();
    }
}
