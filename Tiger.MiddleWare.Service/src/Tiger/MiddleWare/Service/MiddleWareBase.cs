/*
 * Serves the middleware's WCF operations and upgrades the product database. The constructor runs
 * WebServiceLoader.Init on each new instance. UpdateDataBase runs three
 * ProductUtility.ExecuteDBUpdate batches in a fixed order (tables, procedures, functions) and
 * allows one retry. The card, payment, integral and prize operations check the static gates in the
 * same order: GlobalHelper.MustUpGrade, then CheckRegister.UserRights with
 * GlobalHelper.allow_noregedit_use, then GlobalHelper.StopRights. Each failed gate returns a
 * failure message, and only a call that passes all three reaches LQBHandler, VipCardHelper or
 * SweepstakeHelper. Most operations catch exceptions and put the return value of
 * GlobalHelper._Global.WriteLog in the reply message.
 */
#pragma warning disable CS1591

using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Tiger.MiddleWare.Models;
using Tiger.MobileReport.ClientModels;
using Tiger.MiddleWare.Service;
using System.ServiceModel;
using System.ServiceModel.Description;
using Tiger.MiddleWare.Service.BLL;
using Tiger.Utility.DBUpdate;
using Tiger.Utility;
using Tiger.Utility.DbAccess;
using Tiger.Utility.Product;
using Tiger.NewHandler.Handler;
using TigerData.Client.Model;
namespace Tiger.MiddleWare.Service
{
    [ServiceBehavior(InstanceContextMode =System.ServiceModel.InstanceContextMode.PerCall,ConcurrencyMode =System.ServiceModel.ConcurrencyMode.Multiple,UseSynchronizationContext =false)]
    [ServiceThrottling(int.MaxValue, 999999, 999999)]
    [System.Web.Services.Protocols.SoapRpcService(RoutingStyle = System.Web.Services.Protocols.SoapServiceRoutingStyle.SoapAction)]
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple)]
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        #region 套件相依DLL
        /// <summary>
        /// pbData is marshaled [In, Out], so the native function can overwrite the caller's byte
        /// array in place and the call's result comes back as a long.
        /// </summary>
        [DllImport("HAIDEBTN.DLL")]
        public static extern long RSAEncryptData(byte[] pbPubKey, [In, Out] byte[] pbData);
        [DllImport("HAIDEBTN.DLL")]
        public static extern long RSADecryptData(byte[] pbPriKey, [In, Out] byte[] pbData);
        #endregion

        /// <summary>
        /// Blocks the calling thread for one second and returns nothing.
        /// </summary>
        public void Test()
        {
            Thread.Sleep(1000);
        }
        /// <summary>
        /// The service is marked InstanceContextMode.PerCall, so WCF builds a new instance for
        /// every request and this Init call runs once per request as well as for any direct
        /// construction.
        /// </summary>
        public MiddleWareBase()
        {
            WebServiceLoader.Init(this);
        }

        /// <summary>
        /// Returns true without reading the database.
        /// </summary>
        public bool ValidateDataBase()
        {
            return true;
        }

        /// <summary>
        /// 数据库存在性检验，数据库不存在，则建立数据库并创建必要的表和存储过程和函数。
        /// </summary>
        /// <returns>数据正确与否，错误则返回false.</returns>
        public bool UpdateDataBase()
        {
            // Starts at attempt 1, which permits exactly one retry inside the overload.
            return UpdateDataBase(1);
        }

        /// <summary>
        /// number counts attempts: on 1, a failed batch sleeps three seconds and calls itself with
        /// 2, and on any other value it logs and returns false. Example: procedures fail on attempt
        /// 1, so after 3 s UpdateDataBase(2) reruns the table batch from the start; if procedures
        /// fail again, the procedure message is logged and false is returned.
        /// </summary>
        public bool UpdateDataBase(int number = 1)
        {
            string error;

            // When the global context is missing or the product database is not ready, this logs
            // and waits five seconds a single time, then continues with GlobalHelper._Global as it
            // is; there is no loop.
            if (GlobalHelper._Global == null || !ProductUtility.IsProductDataBaseReady(GlobalHelper._Global))
            {
                Log.Instance.WriteInfo($"处理发生错误,等待重试...");
                System.Threading.Thread.Sleep(5000);
            }
            error = string.Empty;
            var m_SqlDefs = new Tiger.MiddleWare.Service.DBUpdate.SqlDefinitions();
            // Each batch runs only if the previous one succeeded, so error holds the message from
            // the one batch that failed.
            if (ProductUtility.ExecuteDBUpdate(GlobalHelper._Global, m_SqlDefs.SqlList, this.GlobalDbArgs, out error))
            {
                var m_procDefs = new Tiger.MiddleWare.Service.DBUpdate.ProcDefinitions();
                if (ProductUtility.ExecuteDBUpdate(GlobalHelper._Global, m_procDefs.Procdures, this.GlobalDbArgs, out error))
                {
                    var m_FuncDefs = new Tiger.MiddleWare.Service.DBUpdate.FuncDefinitions();
                    if (ProductUtility.ExecuteDBUpdate(GlobalHelper._Global, m_FuncDefs.Functions, this.GlobalDbArgs, out error))
                    {
                        // True only when the table, procedure and function batches all succeeded
                        // on this attempt.
                        return true;
                    }
                    else
                    {
                        if (number == 1)
                        {
                            System.Threading.Thread.Sleep(3000);
                            return UpdateDataBase(2);
                        }
                        // A failure returns false instead of throwing, and the logged text says
                        // startup continues.
                        Log.Instance.WriteInfo( $"初始化函数失败,{error},程序继续启动...");
                        return false;
                    }
                }
                else
                {
                    if (number == 1)
                    {
                        System.Threading.Thread.Sleep(3000);
                        return UpdateDataBase(2);
                    }
                    Log.Instance.WriteInfo($"初始化存储过程失败,{error},程序继续启动...");
                    return false;
                }
            }
            else
            {
                if (number == 1)
                {
                    System.Threading.Thread.Sleep(3000);
                    return UpdateDataBase(2);
                }
                Log.Instance.WriteInfo($"初始化系统表失败,{error},程序继续启动...");
                return false;
            }
        }

        /// <summary>
        /// Does nothing here; derived services may override it.
        /// </summary>
        public virtual void TestConnection()
        {
        }

        /// <summary>
        /// 根据Sql远端生成csv文件
        /// </summary>
        public virtual byte[] GenerateCsvBySql(string sql,string key,int cacheMinutes)
        {
            try
            {
                // During a forced upgrade this returns an empty array, the same value as the
                // exception path, so callers get no data in both cases.
                if (GlobalHelper.MustUpGrade) return new byte[] { };
                return GlobalHelper._Global.GenerateCsvBySql(sql, key, cacheMinutes);
            }
            catch (Exception ex)
            {
                // Any exception, including one from GenerateCsvBySql, is logged in full and turned
                // into an empty array.
                GlobalHelper._Global.WriteLog($"{ex.ToString()}");
                return new byte[] { };
            }
        }
        #region 短信接口定义

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="branchNo">门店单位</param>
        /// <param name="terminalNo">机台号</param>
        /// <param name="mobileNo">手机号码</param>
        /// <param name="sms">短信原文</param>
        /// <returns>返回代码</returns>
        public virtual W82RetMsg SendSms(string branchNo, string terminalNo, string mobileNo, string sms)
        {
            // Only the upgrade flag is checked here; otherwise the reply is a newly built
            // W82RetMsg with no field assigned in this method.
            if (GlobalHelper.MustUpGrade)
            {
                var ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = ProductUtility.MsgMustUpgrade;
                return ret;
            }
            W82RetMsg ret1 = new W82RetMsg();

            return ret1;
        }
        #endregion

        #region 发送短信接口,增加日期时间参数
        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="branchNo">门店单位</param>
        /// <param name="terminalNo">机台号</param>
        /// <param name="mobileNo">手机号码</param>
        /// <param name="date">短信日期，yyyy-MM-dd</param>
        /// <param name="time">短信日期，hh-mm-ss</param>
        /// <param name="sms">短信原文</param>
        /// <returns>返回代码</returns>
        public virtual W82RetMsg SendSmsOfDate(string branchNo, string terminalNo, string mobileNo, string date, string time, string sms)
        {
            // Checks the same single gate as SendSms and returns a newly built W82RetMsg in the
            // same way.
            if (GlobalHelper.MustUpGrade)
            {
                var ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = ProductUtility.MsgMustUpgrade;
                return ret;
            }
            W82RetMsg ret1 = new W82RetMsg();
            return ret1;
        }
        #endregion

        #region 礼券支付或充值
        /// <summary>
        /// 礼券支付或充值
        /// </summary>
        /// <param name="branchNo">门店单位</param>
        /// <param name="terminalNo">机台号</param>
        /// <param name="trans_no">流水号</param>
        /// <param name="lqb_pass">支付密码</param>
        /// <param name="cardId">卡号</param>
        /// <param name="amount">金额</param>
        public virtual W82RetMsg PayOrTopUP(string branchNo, string terminalNo, string trans_no, string lqb_pass,
               string cardId, string remark, decimal amount)
        {
            // hintMsg is passed by ref to LQBHandler, which can fill it in; the reply's Msg takes
            // whatever text it holds after the call.
            string hintMsg = "";
            W82RetMsg ret = new W82RetMsg();
            try
            {
                if (GlobalHelper.MustUpGrade)
                {//不让它用了
                    var retT = new W82RetMsg();
                    retT.State = false;
                    retT.Msg = ProductUtility.MsgMustUpgrade;
                    ret = retT;
                    return ret;
                }
                // An unregistered install gets through only when allow_noregedit_use is set;
                // otherwise the reply carries the no-registration message.
                if (!CheckRegister.UserRights)
                {
                    if (!GlobalHelper.allow_noregedit_use)
                    {
                        ret.State = false;
                        ret.Msg = ProductUtility.MsgNoRegedit;
                        return ret;
                    }
                }
                // StopRights set means the account is stopped, and the reply is the
                // invalid-account message; the other branch only clears hintMsg and lets the call
                // continue.
                if (!GlobalHelper.StopRights)
                {
                    hintMsg = "";
                }
                else
                {
                    W82RetMsg retOut = new W82RetMsg();
                    retOut.State = false;
                    retOut.Msg = ProductUtility.MsgInvalidAccount;
                    ret = retOut;
                    return ret;
                }
                W82RetMsg rett = new W82RetMsg();
                // State is the handler's bool result, and Msg is the hint text it wrote through
                // the ref parameter.
                rett.State = Tiger.NewHandler.Handler.LQBHandler.PayOrTopUP(branchNo, terminalNo, trans_no, lqb_pass,
                    cardId, remark, amount, ref hintMsg);
                rett.Msg = hintMsg;
                ret = rett;
            }
            catch (Exception ex)
            {
                W82RetMsg rett = new W82RetMsg();
                // The value WriteLog returns becomes the message; State is not assigned, so it
                // keeps the default of a new W82RetMsg.
                rett.Msg = GlobalHelper._Global.WriteLog($"礼券支付或充值错误:{ex.ToString()}");
                ret = rett;
            }

            return ret;
        }
        #endregion

        #region 修改支付密码
        /// <summary>
        /// 修改支付密码
        /// </summary>
        /// <param name="branchNo">门店单位</param>
        /// <param name="terminalNo">机台号</param>
        /// <param name="cardId">卡号</param>
        /// <param name="oldPwd">旧密码</param>
        /// <param name="newPwd">新密码</param>
        public virtual W82RetMsg ModifyPayPassWord(string branchNo, string terminalNo,
           string cardId, string oldPwd, string newPwd)
        {
            // Uses the same gate order and reply construction as PayOrTopUP, but calls the
            // password-change handler instead.
            string hintMsg = "";
            W82RetMsg ret = new W82RetMsg();
            try
            {
                if (GlobalHelper.MustUpGrade)
                {//不让它用了
                    var retT = new W82RetMsg();
                    retT.State = false;
                    retT.Msg = ProductUtility.MsgMustUpgrade;
                    ret = retT;
                    return ret;
                }
                if (!CheckRegister.UserRights)
                {
                    if (!GlobalHelper.allow_noregedit_use)
                    {
                        ret.State = false;
                        ret.Msg = ProductUtility.MsgNoRegedit;
                        return ret;
                    }
                }
                if (!GlobalHelper.StopRights)
                {
                    hintMsg = "";
                }
                else
                {
                    W82RetMsg rettOut = new W82RetMsg();
                    rettOut.State = false;
                    rettOut.Msg = ProductUtility.MsgInvalidAccount;
                    ret = rettOut;
                    return ret;
                }
                W82RetMsg rett = new W82RetMsg();
                // Success or failure comes from the handler's bool, and the explanation comes from
                // hintMsg filled by ref.
                rett.State = Tiger.NewHandler.Handler.LQBHandler.ModifyPayPassWord(branchNo, terminalNo, cardId, oldPwd, newPwd, ref hintMsg);
                rett.Msg = hintMsg;
                ret = rett;
            }
            catch (Exception ex)
            {
                W82RetMsg rett = new W82RetMsg();
                // Exceptions are logged and reported the same way as in PayOrTopUP, with State
                // left unassigned.
                rett.Msg = GlobalHelper._Global.WriteLog($"修改礼券支付密码错错误:{ex.ToString()}");
                ret = rett;

            }
            return ret;
        }
        #endregion

        #region 取会员卡信息
        /// <summary>
        /// Uses the same three gates as the payment methods, but the failure replies set Message on
        /// a W82Cardinfo, not Msg on a W82RetMsg.
        /// </summary>
        public virtual W82Cardinfo GetCardInfo(string branchNo, string terminalNo, string cardId)
        {
            W82Cardinfo retmsg=new W82Cardinfo();
            try
            {
                if (GlobalHelper.MustUpGrade)
                {
                    retmsg = new W82Cardinfo();
                    retmsg.State = false;
                    retmsg.Message = ProductUtility.MsgMustUpgrade;
                    return retmsg;
                }
                if (!CheckRegister.UserRights)
                {
                    if (!GlobalHelper.allow_noregedit_use)
                    {
                        retmsg = new W82Cardinfo();
                        retmsg.State = false;
                        retmsg.Message = ProductUtility.MsgNoRegedit;
                        return retmsg;
                    }
                }
                if (!GlobalHelper.StopRights)
                {
                    // LQBHandler.GetCardInfo returns text that JavaJsonToObject turns into the
                    // whole W82Cardinfo, so State and Message come from the handler's payload
                    // instead of being set here.
                    retmsg = ZaldeRix.JsonTools.JavaJsonToObject<W82Cardinfo>
                        (Tiger.NewHandler.Handler.LQBHandler.GetCardInfo(branchNo, terminalNo, cardId));
                }
                else
                {
                    // A stopped account does not return early: it sets retmsg and falls through to
                    // the single return at the end.
                    W82Cardinfo retTemp = new W82Cardinfo();
                    retTemp.State = false;
                    retTemp.Message = ProductUtility.MsgInvalidAccount;
                    retmsg = retTemp;
                }

            }
            catch (Exception e)
            {
                var retTemp = new W82Cardinfo();
                // Any failure in the gates, the handler or the JSON conversion ends here; the
                // reply keeps only the logged text in Message.
                retTemp.Message = GlobalHelper._Global.WriteLog($"发生错误,错误信息:{e.ToString()}");
                retmsg = retTemp;

            }
            return retmsg;
        }
        #endregion

        #region 积分增减
        /// <summary>
        /// This method has no try/catch, so an exception from VipCardHelper reaches the WCF caller.
        /// The one retmsg instance is reused for every gate failure.
        /// </summary>
        public virtual W82NewRetMsg EditVipCardIntegral(string custID, string flowNo, string cardID, decimal integral)
        {
            var retmsg = new W82NewRetMsg();
            if (GlobalHelper.MustUpGrade)
            {
                retmsg.State = false;
                retmsg.Message = ProductUtility.MsgMustUpgrade;
                return retmsg;
            }
            if (!CheckRegister.UserRights)
            {
                if (!GlobalHelper.allow_noregedit_use)
                {
                    retmsg.State = false;
                    retmsg.Message = ProductUtility.MsgNoRegedit;
                    return retmsg;
                }
            }
            if (!GlobalHelper.StopRights)
            {
                // On success the helper's own W82NewRetMsg is returned directly, and retmsg is
                // discarded.
                return Service.BLL.VipCardHelper.EditVipCardIntegral(custID, flowNo, cardID, integral);
            }
            else
            {
                retmsg.State = false;
                retmsg.Message = ProductUtility.MsgInvalidAccount;
                return retmsg;
            }
        }
        #endregion
        #region 礼品兑奖   

        /// <summary>
        /// 礼品兑奖
        /// </summary>
        /// <param name="errorMsg">错误消息</param>
        /// <param name="branchNo">门店单位</param>
        /// <param name="flowNo">交易流水号</param>
        /// <param name="amount">交易金额</param>
        /// <param name="vipType">会员卡类型</param>
        /// <param name="payAmount">支付总金额</param>
        /// <returns>截获虚拟码</returns>
        public virtual long GetRandPrize(ref string errorMsg, string branchNo, string flowNo, decimal amount, string vipType, decimal payAmount)
        {
            // Every gate failure returns -1 and puts the reason in the ref errorMsg; any other
            // value comes from SweepstakeHelper.
            if (GlobalHelper.MustUpGrade)
            {
                errorMsg = ProductUtility.MsgMustUpgrade;
                return -1;
            }
            else if (!CheckRegister.UserRights && !GlobalHelper.allow_noregedit_use)
            {
                errorMsg = ProductUtility.MsgNoRegedit;
                return -1;
            }

            // Reached only after the upgrade and registration gates pass; a stopped account gets
            // -1 with the invalid-account message.
            if (GlobalHelper.StopRights)
            {
                errorMsg = ProductUtility.MsgInvalidAccount;
                return -1;
            }
            // errorMsg is passed on by ref, so SweepstakeHelper can overwrite it with its own
            // message.
            return SweepstakeHelper.GetRandPrize(ref errorMsg, branchNo, flowNo, amount, vipType, payAmount);
        }
        #endregion
    }
}
