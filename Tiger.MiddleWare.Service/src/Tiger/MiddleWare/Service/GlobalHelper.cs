/*
 * Holds process-wide service state: a status flag and message, helper objects, stop rights and a
 * token-keyed buffer of transferred requests. ReCreateGlobalHelper builds the business helper
 * first and loads service business only if that succeeded, then always creates the file upgrade
 * service. Any exception clears the flag and appends either a logged error or the raw exception
 * text to the message. The static constructor sets defaults and starts a timer that drops buffered
 * requests older than ten minutes.
 */
using System;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Service.OtherUtility;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Tiger.MiddleWare.Service
{
    public static partial class GlobalHelper
    {
        #region "全局变量定义"
        /// <summary>
        /// Starts true in the static constructor and is cleared by a failed setup or a failed
        /// business load.
        /// </summary>
        public static bool _GlobalState;
        public static Message _GlobalMsg;
        public static Tiger.MiddleWare.Business.GlobalHelper _Global;
        public static FileUpgradeService fileSvc;
        public static AutoBusinessHelper _AutoBusiness;

        public static bool MustUpGrade = false;//强制升级标示 此服务器上的数据库已经进行了改造

        /// <summary>
        /// 权限信息,暂停所有业务，是控制所有点餐和扣减操作。
        /// </summary>
        public static RightsInfo StopRights;

        /// <summary>
        /// 禁止某些机构未注册使用 
        /// 1. 未注册的没有IP限制（他们只需要提交UUID，其他信息都会滞空，这是目前版本最不稳固的地方）。
        /// 2. 注册之后则必须改变数据库配置方式。作为限定他们的使用的手段。
        /// ..3. 没有过期时间的注册，修改其最后一次登陆时间为*即可，
        /// ..4. 可以依据员工数量来设定，也可以依据注册后的天数来设定。
        /// ..5. 日后根据需求修改此方式。
        /// </summary>
        public static bool allow_noregedit_use;

        /// <summary>
        /// 请求转交缓冲区。
        /// key：toke
        /// value：TrasferedRequest
        /// </summary>
        internal static Dictionary<string, TrasferedRequest> transfer_http_result = new Dictionary<string, TrasferedRequest>();
        #endregion


        /// <summary>
        /// 清理陈旧的请求。
        /// </summary>
        private static Timer cleanTimer;

        /// <summary>
        /// 构造函数
        /// </summary>
        public static void ReCreateGlobalHelper()
        {
            try
            {
                // The flag and message go by ref, so the constructor's outcome is already in
                // _GlobalState when the check below runs.
                _Global = new Business.GlobalHelper(MiddleWareController.AppName, ref _GlobalState, ref _GlobalMsg, true);
                if (_GlobalState)
                {
                    _AutoBusiness = new AutoBusinessHelper();
                    // Replaces the flag with the load result, so a failed load leaves the state
                    // false.
                    _GlobalState = _AutoBusiness.LoadServiceBusiness(ref _GlobalMsg);
                }
                fileSvc = new FileUpgradeService(AppDomain.CurrentDomain.BaseDirectory + @"static\H5App", 20, new FileUpgradeDataProvider(), new BandWidthController(256)); //初始化文件同时请求数20
            }
            catch (Exception ex)
            {
                _GlobalState = false;
                // When _Global was never assigned, the raw exception text is appended instead.
                _GlobalMsg.Append(_Global != null ? _Global.WriterErrorLogToDataBase("_GlobalHelperInit_", "构造函数_ReCreateGlobalHelper" + ex.ToString()) : ex.ToString());
            }
        }

        static GlobalHelper()
        {
            _GlobalMsg = new Message();
            StopRights = new RightsInfo();

            _GlobalState = true;
            allow_noregedit_use = false;

            try
            {
                cleanTimer = new Timer(state =>
                {
                    var now = DateTime.Now;
                    TrasferedRequest[] list;
                    // Copies the values under the lock so the scan runs without holding it; each
                    // removal takes the lock again.
                    lock (transfer_http_result)
                        list = transfer_http_result.Values.ToArray();
                    for (int i = 0; i < list.Length; i++)
                    {
                        var req = list[i];

                        // A request made at 10:00 is 630 seconds old at a 10:10:30 tick and is
                        // removed. One aged 590 seconds survives until the next tick, so entries
                        // can live almost twenty minutes.
                        var interval = now.Subtract(req.RequestTime);
                        
                        // 请求时间超过10分钟，强制移除
                        // 但请求时间超过10分钟，前台的任务可能还没结束。但是已经认为它强制结束了。
                        if (interval.TotalSeconds > 10 * 60)
                        {
                            lock (transfer_http_result)
                                transfer_http_result.Remove(req.Token);
                        }
                    }
                }, null, 600 * 1000, 600 * 1000);
            }
            catch (Exception ex)
            {
                _Global.WriterErrorLogToDataBase("开启清理线程", ex.Message);
            }
        }
    }
}
