using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.SmsService
{
    /// <summary>
    /// 立即送平台(卷烟零售)接口: each call posts its fields as a form to the URL of LJService,
    /// whose addresses come from the system options of the same names with the prefix "LJ_"
    /// (e.g. LJ_LoginUrl). The reply is an LJRetMessage: code "0" is success; then Msg carries
    /// the reply's data as JSON (or its msg when there is none), otherwise the reply's msg.
    /// </summary>
    public static class LJServiceHelper
    {
        /// <summary>
        /// 收银员登录; token is the data's "token".
        /// </summary>
        public static W82RetMsg CashierLogin(string casherNo, string cashierPWD, ref string token)
        {
            LJRetMessage reply;
            W82RetMsg result = Post(GetService().LoginUrl, new Dictionary<string, string> { { "cashier_no", casherNo }, { "password", cashierPWD } }, out reply);
            if (result.State && reply.data != null && reply.data.ContainsKey("token"))
            {
                token = reply.data["token"];
            }
            return result;
        }

        /// <summary>
        /// 顾客注册
        /// </summary>
        public static W82RetMsg UserRegister(string token, string mobile)
        {
            LJRetMessage reply;
            return Post(GetService().RegisterUrl, new Dictionary<string, string> { { "token", token }, { "mobile", mobile } }, out reply);
        }

        /// <summary>
        /// 获取商家信息
        /// </summary>
        public static W82RetMsg GerUserInfo(string token, string mobile)
        {
            LJRetMessage reply;
            return Post(GetService().GetUserUrl, new Dictionary<string, string> { { "token", token }, { "mobile", mobile } }, out reply);
        }

        /// <summary>
        /// 提前生成唯一标识
        /// </summary>
        public static W82RetMsg GetCheckID(string token, string mobile)
        {
            LJRetMessage reply;
            return Post(GetService().GetCheckIDUrl, new Dictionary<string, string> { { "token", token }, { "mobile", mobile } }, out reply);
        }

        /// <summary>
        /// 提交用户支付码(确认初始化)
        /// </summary>
        public static W82RetMsg CheckID(string token, string mobile, string checkID, string userWriteID)
        {
            LJRetMessage reply;
            return Post(GetService().CheckIDUrl, new Dictionary<string, string> { { "token", token }, { "mobile", mobile }, { "check_id", checkID }, { "user_write_id", userWriteID } }, out reply);
        }

        /// <summary>
        /// 查询DKEY是否可用
        /// </summary>
        public static W82RetMsg CheckDKey(string token, string userID, string userWriteID)
        {
            LJRetMessage reply;
            return Post(GetService().CheckDKey, new Dictionary<string, string> { { "token", token }, { "user_id", userID }, { "user_write_id", userWriteID } }, out reply);
        }

        /// <summary>
        /// 下单
        /// </summary>
        public static W82RetMsg SubmitOrder(string token, string mobile, string checkID, string key, string summery, string items)
        {
            LJRetMessage reply;
            return Post(GetService().SubmitOrderUrl, new Dictionary<string, string> { { "token", token }, { "mobile", mobile }, { "check_id", checkID }, { "key", key }, { "summery", summery }, { "items", items } }, out reply);
        }

        private static LJService GetService()
        {
            var global = GlobalHelper._Global;
            return new LJService
            {
                LoginUrl = global.GetSysOptionValue("LJ_LoginUrl", ""),
                GetUserUrl = global.GetSysOptionValue("LJ_GetUserUrl", ""),
                RegisterUrl = global.GetSysOptionValue("LJ_RegisterUrl", ""),
                GetCheckIDUrl = global.GetSysOptionValue("LJ_GetCheckIDUrl", ""),
                CheckIDUrl = global.GetSysOptionValue("LJ_CheckIDUrl", ""),
                CheckDKey = global.GetSysOptionValue("LJ_CheckDKey", ""),
                SubmitOrderUrl = global.GetSysOptionValue("LJ_SubmitOrderUrl", "")
            };
        }

        private static W82RetMsg Post(string url, Dictionary<string, string> fields, out LJRetMessage reply)
        {
            reply = null;
            W82RetMsg result = new W82RetMsg();
            if (string.IsNullOrEmpty(url))
            {
                result.Msg = "未配置立即送平台地址";
                return result;
            }
            string data = string.Join("&", fields.Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Value ?? "", Encoding.UTF8)));
            try
            {
                string res = ZaldeRix.HttpHelper.PostWebRequest(url, data, Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                reply = JsonConvert.DeserializeObject<LJRetMessage>(res);
                result.State = reply != null && reply.code == "0";
                result.Msg = reply == null ? res : (result.State && reply.data != null ? JsonConvert.SerializeObject(reply.data) : reply.msg);
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.Log("立即送接口 " + url + ":" + ex);
                result.Msg = ex.Message;
            }
            return result;
        }
    }
}
