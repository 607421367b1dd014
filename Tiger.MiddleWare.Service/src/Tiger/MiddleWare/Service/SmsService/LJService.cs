using System.Security.Cryptography;
using System.Web;
using LitJson;

namespace Tiger.MiddleWare.Service.SmsService
{
    /// <summary>
    /// LJService 的摘要说明
    /// </summary>
    public class LJService
    {
        /// <summary>
        /// 立即送服务平台URL
        /// </summary>
        public string ManUrl { get; set; }

        /// <summary>
        /// 立即送平台登录URL
        /// </summary>
        public string LoginUrl { get; set; }

        /// <summary>
        /// 立即送获取用户URL
        /// </summary>
        public string GetUserUrl { get; set; }

        /// <summary>
        /// 立即送注册用户URL
        /// </summary>
        public string RegisterUrl { get; set; }

        /// <summary>
        /// 立即送提前生成唯一标识URL
        /// </summary>
        public string GetCheckIDUrl { get; set; }

        /// <summary>
        /// 立即送提交用户支付码URL
        /// </summary>
        public string CheckIDUrl { get; set; }

        /// <summary>
        /// 立即送查询DKEY是否可用URL
        /// </summary>
        public string CheckDKey { get; set; }

        /// <summary>
        /// 立即送下单URL
        /// </summary>
        public string SubmitOrderUrl { get; set; }

        /// <summary>
        /// No URL is set by this constructor, so every endpoint property stays null until assigned.
        /// CheckDKey holds a URL despite lacking the Url suffix.
        /// </summary>
        public LJService()
        {
        }
    }
}
