using System;
using System.Threading;
using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 会员消息推送到微信: posts the notice as JSON to the address of the system option
    /// wechat_notice_url on a background thread; failures are logged.
    /// </summary>
    public static class VipNoticeHelper
    {
        /// <summary>
        /// 推送会员消息
        /// </summary>
        public static void StartNotice(string sendType, string branchNo, string vipNo, string flowNo, decimal amount, decimal integral, string time)
        {
            Start(JsonConvert.SerializeObject(new { sendType, branchNo, vipNo, flowNo, amount, integral, time }));
        }

        /// <summary>
        /// 推送会员消息(带扩展参数)
        /// </summary>
        public static void StartNotice(string sendType, string branchNo, string vipNo, string flowNo, decimal amount, decimal integral, string time, string other1, string other2, string other3, string other4)
        {
            Start(JsonConvert.SerializeObject(new { sendType, branchNo, vipNo, flowNo, amount, integral, time, other1, other2, other3, other4 }));
        }

        private static void Start(string data)
        {
            string url = GlobalHelper._Global.GetSysOptionValue("wechat_notice_url", "");
            if (string.IsNullOrEmpty(url))
            {
                GlobalHelper._Global.Log("未配置微信消息推送地址:" + data);
                return;
            }
            bool httpsTls = GlobalHelper._Global._MiddleWareArgs.HttpsTls;
            Thread thread = new Thread(() =>
            {
                try
                {
                    ZaldeRix.HttpHelper.JsonPostWebRequest(url, data, System.Text.Encoding.UTF8, httpsTls);
                }
                catch (Exception ex)
                {
                    GlobalHelper._Global.Log("微信消息推送失败:" + data + "," + ex);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
