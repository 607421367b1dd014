/*
 * Loads per-branch credentials from the system-parameter table into a shared static list and keeps
 * a cached auth code per branch, then sends member lookup and member payment requests to a
 * configured base URL. _168Init fills the URL and the list that the other methods read; before it
 * runs, the URL is empty and no branch is found. One background thread re-fetches each branch's
 * auth code once it is older than 22 hours. GetVipInfo and VipPay use a caller-supplied auth code
 * or, if that is empty, the branch's cached code, refreshing it inline when it is older than 24
 * hours. Failures come back as result objects with a message rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using Tiger.MiddleWare.Business;
using System.Data;
using ZaldeRix;
using System.Threading;
using Newtonsoft.Json;
using Tiger.Utility;

namespace Tiger.MiddleWare.Service.BLL
{
    public class _168shlPayHelper
    {

        /// <summary>
        /// One branch's credentials plus its cached auth code; sync_time is when that code was last
        /// fetched, and the same instance is updated in place by both the refresh thread and the
        /// payment methods.
        /// </summary>
        public class _calsatro_auth_info
        {
            /// <summary>
            /// 店铺编号
            /// </summary>
            public string branch_no { get; set; }

            /// <summary>
            /// 设备编号
            /// </summary>
            public string store_no { get; set; }

            /// <summary>
            /// 私钥
            /// </summary>
            public string scret { get; set; }

            /// <summary>
            /// 授权密码
            /// </summary>
            public string auth { get; set; }

            /// <summary>
            /// 同步时间
            /// </summary>
            public DateTime sync_time { get; set; }
        }

        /// <summary>
        /// Prefixed to every request path; stays empty until _168Init reads the _168Url row.
        /// </summary>
        static string _168url = "";
        static List<_calsatro_auth_info> auths = new List<_calsatro_auth_info>();
        /// <summary>
        /// Stays 0 until the first _168Init call that finds at least one branch, so repeated Init
        /// calls start at most one refresh thread.
        /// </summary>
        static int _168ThreadStarted = 0;

        public static void _168Init()
        {

            string[] user;
            try
            {

                // Every row whose name is not _168Url is treated as a branch credential row.
                DataTable dt = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("p_SelectSysParam", new IDbDataParameter[] { }).Tables[0];
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["ParamName"].ToString().Trim() == "_168Url")
                    {
                        _168url = dr["ParamValue"].ToString();

                    }
                    else
                    {
                        // ParamValue is split on underscores; "S01_abc" gives store_no "S01" and
                        // scret "abc", and "S01_ab_c" keeps only "ab". A value with no underscore
                        // throws on user[1], which jumps to the outer catch, skips the remaining
                        // rows and skips starting the thread.
                        user = dr["ParamValue"].ToString().Trim().Split('_');
                        // A branch already in the list keeps its first entry and is not added again.
                        string branchNo = dr["ParamName"].ToString().Trim().Replace("_168branch_no_", "");
                        if (auths.Exists(x => x.branch_no == branchNo))
                        {
                            continue;
                        }
                        // sync_time is set two days back so the refresh thread's 22-hour check and
                        // the payment methods' 24-hour check both treat the new entry as stale and
                        // fetch a code at once.
                        auths.Add(new _calsatro_auth_info()
                        {
                            branch_no = branchNo,
                            store_no = user[0],
                            scret = user[1],
                            auth = "",
                            sync_time = DateTime.Now.AddDays(-2)
                        });
                    }
                }

                // CompareExchange returns the previous value, so only the caller that sees 0
                // creates the thread.
                if (auths.Count>0 && Interlocked.CompareExchange(ref _168ThreadStarted, 1, 0) == 0)
                {
                    Thread refreshThread = new Thread(new ThreadStart(() =>
                    {
                        while(true)
                        {
                            try
                            {
                                // The list is re-indexed on every pass, so entries added by a
                                // later _168Init call are picked up on the next pass.
                                for(int i=0;i<auths.Count;i++)
                                {
                                    TimeSpan tsSpan = DateTime.Now - auths[i].sync_time;
                                    // The 22-hour limit sits below the 24-hour limit used inline,
                                    // so the hourly thread normally refreshes first; a code
                                    // fetched at 10:00 is refreshed on the first pass after 08:00
                                    // the next day.
                                    if(tsSpan.TotalHours>22)
                                    {
                                        _168Result_auth_info authInfo = Auth(auths[i].store_no, auths[i].scret);
                                        // On failure auth and sync_time stay unchanged, so the
                                        // entry is retried on the next hourly pass.
                                        if (authInfo.state==1 && !string.IsNullOrEmpty(authInfo.data))
                                        {
                                            auths[i].auth = authInfo.data;
                                            auths[i].sync_time = DateTime.Now;
                                        }
                                        else
                                        {
                                            GlobalHelper._Global.WriterErrorLogToDataBase("_168shlPayHelper._168Init", "更新168授权码失败：" + ZaldeRix.JsonTools.JavaObjectToJson(authInfo));
                                        }
                                    }
                                }

                                System.Threading.Thread.Sleep(TimeSpan.FromHours(1));
                            }
                            catch(Exception ex)
                            {
                                // An exception from one entry abandons the rest of that pass, and
                                // the loop resumes after 30 minutes instead of an hour.
                                GlobalHelper._Global.WriterErrorLogToDataBase("_168shlPayHelper._168Init", "更新168授权码错误：" + ex.ToString());
                                System.Threading.Thread.Sleep(TimeSpan.FromMinutes(30));
                            }
                        }
                    }));
                    // A background thread does not keep the process alive when the service shuts
                    // down.
                    refreshThread.IsBackground = true;
                    refreshThread.Start();

                }
            }
            catch(Exception ex)
            {
                // Any failure while reading parameters ends here and is not rethrown.
                GlobalHelper._Global.WriterErrorLogToDataBase("_168shlPayHelper._168Init", "168授权分店参数初始化失败：" + ex.ToString());
            }

        }


        /// <summary>
        /// 获取授权码
        /// </summary>
        /// <param name="store_no">设备编号</param>
        /// <param name="sercet">私钥</param>
        /// <returns></returns>
        public static _168Result_auth_info Auth(string store_no,string sercet)
        {
            _168Result_auth_info result;
            // Callers treat the result as valid only when state is 1 and data is non-empty; an
            // empty body yields state -1, and an exception yields a result whose state keeps its
            // default value, with the exception message in msg.
            try
            {
                //168授权接口
                string html = HttpHelper.GetHttp(_168url + "/auth?store_no=" + store_no + "&sercet=" + sercet, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                if (!string.IsNullOrEmpty(html))
                {
                    result = ZaldeRix.JsonTools.JavaJsonToObject<_168Result_auth_info>(html);
                }
                else
                {
                    result = new _168Result_auth_info() { state= -1,msg= "获取授权码接口返回信息为空！" };
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("_168shlPayHelper.Auth异常", ex.ToString());
                result = new _168Result_auth_info() { msg = "获取授权码接口异常：" + ex.Message };
            }

            return result;
        }

        /// <summary>
        /// 获取会员账户信息
        /// </summary>
        /// <param name="branch_no">店铺编号</param>
        /// <param name="authCode">授权码</param>
        /// <param name="barcode">条码</param>
        /// <returns></returns>
        public static _168Result_getvip_info GetVipInfo(string branch_no, string authCode, string barcode,int number = 1)
        {
            _calsatro_auth_info authInfo;
            string html;
            _168Result_getvip_info result;
            _168Result_auth_info authResult;
            try
            {
                // A caller-supplied code skips the branch lookup, and the cached entry is left
                // untouched.
                if (string.IsNullOrEmpty(authCode))
                {
                    if(auths.Exists(x => x.branch_no == branch_no))
                    {
                        authInfo = auths.Find(x => x.branch_no == branch_no);
                        TimeSpan tsSpan = DateTime.Now - authInfo.sync_time;
                        // If the cached code is older than 24 hours, it is refreshed here and the
                        // shared entry is updated for later calls.
                        if(tsSpan.TotalHours>24)
                        {
                            authResult = Auth(authInfo.store_no, authInfo.scret);
                            if(authResult.state == 1 && !string.IsNullOrEmpty(authResult.data))
                            {
                                   authInfo.auth = authResult.data; 
                                   authInfo.sync_time = DateTime.Now;

                                   authCode = authInfo.auth;
                            }
                            else
                            {
                                    // Auth's message is passed through so the caller sees why the
                                    // code could not be obtained.
                                    return new _168Result_getvip_info() { msg =authResult.msg };

                            }
                        }
                        else
                        {
                                // The cached code can still be empty if no fetch has succeeded
                                // yet; the check below handles that case.
                                authCode = authInfo.auth;
                        }
                    }
                    else
                    {
                        return new _168Result_getvip_info() { msg = "该门店号：" + branch_no + "，未审批授权，未在授权信息内配置！" };

                    }
                }

                // On the first attempt an empty code waits 3 seconds and recurses with number 2;
                // the recursive call repeats the lookup, so a code fetched by the refresh thread
                // in the meantime is used. On the second attempt the request is sent even if the
                // code is still empty.
                if (string.IsNullOrEmpty(authCode) && number == 1)
                {
                    Thread.Sleep(3000);
                    return GetVipInfo(branch_no, authCode, barcode, 2);
                }

                // A null barcode becomes an empty query value.
                html = _168url + "/getvip?auth_code=" + Uri.EscapeDataString(barcode ?? "");
                

                // The auth code is passed to the HTTP helper separately from the URL.
                string buildHttp = HttpHelper._168GetHttp(html, authCode, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
               
                if (!string.IsNullOrEmpty(buildHttp))
                {
                    result = ZaldeRix.JsonTools.JavaJsonToObject<_168Result_getvip_info>(buildHttp);
                }
                else
                {
                    // An empty or null body is reported with state -1 without attempting to parse
                    // it.
                    result = new _168Result_getvip_info() { state = -1, msg = "获取账户信息接口返回信息为空！" };
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("_168shlPayHelper.Auth异常", ex.ToString());
                // As in Auth, state is left at its default here, and the exception message goes
                // into msg.
                result = new _168Result_getvip_info() { msg = "获取账户信息接口异常：" + ex.Message };
            }

            return result;


        }

        /// <summary>
        /// 会员消费
        /// </summary>
        /// <param name="branch_no">店铺编号</param>
        /// <param name="authCode">授权码</param>
        /// <param name="barcode">条码</param>
        /// <param name="amt">资金</param>
        /// <param name="order_no">订单编号</param>
        /// <returns></returns>
        public static _168Result_vippay_info VipPay( string branch_no, string authCode, string barcode, decimal amt, string order_no, int number = 1)
        {
            _calsatro_auth_info authInfo;
            string html;
            _168Result_vippay_info result;
            _168Result_auth_info authResult;
            try
            {
                // Resolves the code the same way GetVipInfo does: cached per branch, refreshed
                // inline after 24 hours.
                if (string.IsNullOrEmpty(authCode) )
                {
                    if (auths.Exists(x => x.branch_no == branch_no))
                    {
                        authInfo = auths.Find(x => x.branch_no == branch_no);
                        TimeSpan tsSpan = DateTime.Now - authInfo.sync_time;
                        if (tsSpan.TotalHours > 24)
                        {
                            authResult = Auth(authInfo.store_no, authInfo.scret);
                            if (authResult.state == 1 && !string.IsNullOrEmpty(authResult.data))
                            {
                                authInfo.auth = authResult.data;
                                authInfo.sync_time = DateTime.Now;

                                authCode = authInfo.auth;
                            }
                            else
                            {
                                return new _168Result_vippay_info() { msg =authResult.msg };
                            }
                        }
                        else
                        {
                            authCode = authInfo.auth; 
                        }
                    }
                    else
                    {
                        return new _168Result_vippay_info() { msg = "该门店号：" + branch_no + "，未审批授权，未在授权信息内配置！" };

                    }
                }

                // Unlike GetVipInfo, the retry runs immediately with no pause, so it only succeeds
                // if another thread has filled the cache in the meantime.
                if (string.IsNullOrEmpty(authCode) && number == 1)
                {
                    return VipPay(branch_no, authCode, barcode, amt, order_no, 2);
                }

                // amt is converted with decimal's default ToString, which uses the current
                // culture. For example, 12.50 becomes "12.50". Barcode and order_no are escaped
                // as query values.
                html = _168url + "/vippay?auth_code=" + Uri.EscapeDataString(barcode ?? "") + "&amt=" + amt + "&order_no=" + Uri.EscapeDataString(order_no ?? "");
                // The response body is parsed only when it is non-empty; otherwise state is set to
                // -1.
                string buildHttp = HttpHelper._168GetHttp(html, authCode, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                if (!string.IsNullOrEmpty(buildHttp))
                {
                    result = ZaldeRix.JsonTools.JavaJsonToObject<_168Result_vippay_info>(buildHttp);
                }
                else
                {
                    result = new _168Result_vippay_info() { state = -1, msg = "会员消费接口返回信息为空！" };
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("_168shlPayHelper.Auth异常", ex.ToString());
                // The catch returns a result instead of throwing, so callers always get a non-null
                // object whose msg describes the failure.
                result = new _168Result_vippay_info() { msg = "会员消费接口异常：" + ex.Message };
            }

            return result;
        }

    }
}
