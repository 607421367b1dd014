using System.Linq;

using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 安卓请求用到的全局工具：在线终端查询、本地错误日志
    /// </summary>
    public class GlobalUtility
    {
        /// <summary>
        /// 共用实例
        /// </summary>
        public static readonly GlobalUtility _G = new GlobalUtility();

        /// <summary>
        /// 在线用户
        /// </summary>
        public class OnlineUser
        {
            public string UserID { get; set; }
        }

        /// <summary>
        /// 按终端号查在线终端；不在线时返回 null
        /// </summary>
        public static OnlineUser GetOnlineUser(string account)
        {
            OnlineInfo info = CheckRegister.GetOnLineInfo().FirstOrDefault(o => o.TerminalNo == account);
            return info == null ? null : new OnlineUser { UserID = info.TerminalNo };
        }

        /// <summary>
        /// 写本地错误日志（Logs\LocalError.log）
        /// </summary>
        public void P_LocalLogError(params string[] texts)
        {
            TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "LocalError.log", string.Join(" ", texts));
        }
    }
}
