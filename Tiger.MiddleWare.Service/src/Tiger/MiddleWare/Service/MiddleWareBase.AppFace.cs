/*
 * Exposes the app-facing entry points of MiddleWareBase, each a public virtual method that guards
 * a worker call with the same three checks on shared static state. The checks run in a fixed
 * order: GlobalHelper.MustUpGrade, then CheckRegister.UserRights, then GlobalHelper.StopRights,
 * with the last two compared against the member 并发数已经被限制_请稍后再试. These values are read fresh on
 * every call, so a change to them affects the next request without any reset here. The first
 * failing check returns a new result with State false and a message, and the worker is not called.
 * When all checks pass, the string arguments go unchanged and in the same order to the matching
 * worker (Login, Login_out, SubmitTrade and so on), whose result is returned as is.
 */
using System.Runtime.CompilerServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Dynamic;


using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;

using Tiger.NewHandler;


namespace Tiger.MiddleWare.Service
{
    public abstract partial class MiddleWareBase: IMiddleWare
    {

        #region appface 登录登出
        /// <summary>
        /// 收银员登录
        /// </summary>
        /// <param name="branchNo">机构编号</param>
        /// <param name="terminalNo">终端号</param>
        /// <param name="verData">版本号</param>
        /// <param name="shopData">数据库编号</param>
        /// <param name="timeData">当前系统时间</param>
        /// <returns>操作结果信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82ZYLoginUser ZYLoginIn(string branchNo, string terminalNo, string verData, string shopData, string timeData)
        {
            // ret is assigned only on the rejecting branches; on success the worker's own
            // W82ZYLoginUser is returned, so none is built here.
            W82ZYLoginUser ret;
            // MustUpGrade is tested before the rights values, so while it is true every caller
            // gets this reply no matter what UserRights or StopRights hold.
            if (GlobalHelper.MustUpGrade)
            {
                //先验证升级
                ret = new W82ZYLoginUser();
                ret.State = false;
                // The message is the value of 并发数已经被限制_请稍后再试 itself, the same member the next two
                // checks compare against.
                ret.Message = 并发数已经被限制_请稍后再试;
                return ret;
            }

            // The check passes only when UserRights equals 并发数已经被限制_请稍后再试; any other value rejects
            // the call, and that value's ToString() text becomes the message.
            if (CheckRegister.UserRights != 并发数已经被限制_请稍后再试)
            {
                ret = new W82ZYLoginUser();
                ret.State = false;
                ret.Message = CheckRegister.UserRights.ToString();
                return ret;
            }

            // StopRights is tested the other way round: equality with 并发数已经被限制_请稍后再试 rejects the
            // call, and any other value lets it through.
            if (GlobalHelper.StopRights == 并发数已经被限制_请稍后再试)
            {
                ret = new W82ZYLoginUser();
                ret.State = false;
                // This branch runs only after the UserRights check has passed, so UserRights here
                // equals 并发数已经被限制_请稍后再试, and the message is that value's string form.
                ret.Message = CheckRegister.UserRights.ToString();
                return ret;
            }

            // Reached only when MustUpGrade is false, UserRights matches and StopRights does not,
            // so Login alone decides State and Message for the login outcome.
            return Login(branchNo, terminalNo, verData, shopData, timeData);
        }

        /// <summary>
        /// 退出收银登录
        /// </summary>
        /// <param name="branchNo">机构编号</param>
        /// <param name="terminalNo">终端号</param>
        /// <param name="verData">版本号</param>
        /// <param name="shopData">数据库编号</param>
        /// <param name="timeData">当前系统时间</param>
        /// <returns>操作结果信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg ZYLoginOut(string branchNo, string terminalNo, string verData, string shopData, string timeData)
        {
            // The same three-step gate as in ZYLoginIn, but the result type is W82RetMsg, whose
            // text goes in Msg instead of Message.
            W82RetMsg ret;
            // With MustUpGrade set, logout is refused as well as login, so a session cannot be
            // closed through this method until the flag clears.
            if (GlobalHelper.MustUpGrade)
            {
                //先验证升级
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = 并发数已经被限制_请稍后再试;
                return ret;
            }

            // A UserRights value that differs from 并发数已经被限制_请稍后再试 blocks logout before Login_out
            // runs.
            if (CheckRegister.UserRights != 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }

            // When StopRights equals 并发数已经被限制_请稍后再试, logout is refused and the reply carries the
            // text of UserRights.
            if (GlobalHelper.StopRights == 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }
            // The five arguments are passed straight to Login_out without any check or change
            // here.
            return Login_out(branchNo, terminalNo, verData, shopData, timeData);
        }
        #endregion

        #region appface 提交订单
        /// <summary>
        /// 提交订单
        /// </summary>
        /// <param name="branchNo">机构编号</param>
        /// <param name="terminalNo">终端号</param>
        /// <param name="verData">版本号</param>
        /// <param name="shopData">数据库编号</param>
        /// <param name="userData">用户信息</param>
        /// <param name="cartData">购物单信息</param>
        /// <returns>操作结果信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg ZYSubmitTrade(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData, string serviceData)
        {
            // The gate runs before any of the eleven arguments is looked at, so a refused trade
            // never reaches SubmitTrade, whatever the cart holds.
            W82RetMsg ret;
            if (GlobalHelper.MustUpGrade)
            {
                //先验证升级
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = 并发数已经被限制_请稍后再试;
                return ret;
            }

            // The two rights checks must agree: UserRights must equal 并发数已经被限制_请稍后再试 while
            // StopRights must differ from it.
            if (CheckRegister.UserRights != 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }

            if (GlobalHelper.StopRights == 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                // The text placed in Msg comes from UserRights, not from StopRights, even though
                // StopRights caused the refusal.
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }
            // All eleven strings, from branchNo through serviceData, are forwarded in order; a
            // change to SubmitTrade's signature must keep this order.
            return SubmitTrade(branchNo, terminalNo, verData, shopData, timeData, userData, cardData, proofData, addressData, cartData, serviceData);
        }
        #endregion

        #region appface 注册用户
        /// <summary>
        /// 注册用户
        /// </summary>
        /// <param name="branchNo">机构编号</param>
        /// <param name="terminalNo">终端号</param>
        /// <param name="verData">版本号</param>
        /// <param name="shopData">数据库编号</param>
        /// <param name="userData">用户信息</param>
        /// <param name="cartData">购物单信息</param>
        /// <returns>操作结果信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg ZYRegeditUser(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData, string serviceData)
        {
            // ZYRegeditUser takes the same eleven parameters as ZYSubmitTrade and passes the same
            // checks before forwarding to RegeditUser.
            W82RetMsg ret;
            // The MustUpGrade reply has the same State and Msg as in every other method here, so a
            // client cannot tell which operation was refused from the message alone.
            if (GlobalHelper.MustUpGrade)
            {
                //先验证升级
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = 并发数已经被限制_请稍后再试;
                return ret;
            }

            if (CheckRegister.UserRights != 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }

            if (GlobalHelper.StopRights == 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }

            // cartData and serviceData are forwarded to RegeditUser along with the user, card,
            // proof and address data.
            return RegeditUser(branchNo, terminalNo, verData, shopData, timeData, userData, cardData, proofData, addressData, cartData, serviceData);
        }
        #endregion

        #region appface 获取会员信息
        /// <summary>
        /// 根据会员卡获取会员信息，
        /// </summary>
        /// <param name="branchNo">机构编号</param>
        /// <param name="terminalNo">终端号</param>
        /// <param name="verData">版本号</param>
        /// <param name="shopData">数据库编号</param>
        /// <param name="userData">用户信息</param>
        /// <param name="cardData">会员信息</param>
        /// <param name="addressData">地址簿信息</param>
        /// <returns>操作结果信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg ZYGetEUserInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string addressData)
        {
            // Takes eight arguments, with no proofData, cartData or serviceData; the gate here is
            // the same as for the eleven-argument methods.
            W82RetMsg ret;
            if (GlobalHelper.MustUpGrade)
            {
                //先验证升级
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = 并发数已经被限制_请稍后再试;
                return ret;
            }

            if (CheckRegister.UserRights != 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }

            // Member lookups are refused under the same StopRights condition as the write
            // operations, so the flag stops reads and writes alike.
            if (GlobalHelper.StopRights == 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }
            // GetEUserInfo receives cardData and addressData as well as userData, in the order
            // they appear in this method's signature.
            return GetEUserInfo(branchNo, terminalNo, verData, shopData, timeData, userData, cardData, addressData);
        }
        #endregion

        #region appface 重置会员密码
        /// <summary>
        /// 重置会员密码
        /// </summary>
        /// <param name="branchNo">机构编号</param>
        /// <param name="terminalNo">终端号</param>
        /// <param name="verData">版本号</param>
        /// <param name="shopData">数据库编号</param>
        /// <param name="userData">用户信息</param>
        /// <returns>操作结果信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg ZYResCustomerPwd(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData)
        {
            // The password-reset request passes only the common five fields and userData on to the
            // worker.
            W82RetMsg ret;
            if (GlobalHelper.MustUpGrade)
            {
                //先验证升级
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = 并发数已经被限制_请稍后再试;
                return ret;
            }

            // A refusal here returns before ResCustomerPwd is called, so no reset is attempted
            // while UserRights is off.
            if (CheckRegister.UserRights != 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }

            if (GlobalHelper.StopRights == 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }
            // userData goes through unchanged; any parsing or checking of it is left to
            // ResCustomerPwd.
            return ResCustomerPwd(branchNo, terminalNo, verData, shopData, timeData, userData);
        }
        #endregion

        #region appface 提交退货单
        /// <summary>
        /// 提交退货单
        /// </summary>
        /// <param name="branchNo">机构编号</param>
        /// <param name="terminalNo">终端号</param>
        /// <param name="verData">版本号</param>
        /// <param name="shopData">数据库编号</param>
        /// <param name="userData">用户信息</param>
        /// <param name="cardData">会员信息</param>
        /// <param name="proofData">凭证信息</param>
        /// <param name="addressData">地址簿信息</param>
        /// <param name="cartData">退货单信息</param>
        /// <returns>操作结果信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg ZYSubmitReturnRecord(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData)
        {
            // Takes ten arguments; only serviceData is missing compared with ZYSubmitTrade.
            W82RetMsg ret;
            if (GlobalHelper.MustUpGrade)
            {
                //先验证升级
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = 并发数已经被限制_请稍后再试;
                return ret;
            }

            // The rights checks come after the MustUpGrade test, so when both would fail the
            // upgrade message wins.
            if (CheckRegister.UserRights != 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }

            if (GlobalHelper.StopRights == 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }
            // The ten strings reach SubmitReturnRecord in signature order, with cartData last.
            return SubmitReturnRecord(branchNo, terminalNo, verData, shopData, timeData, userData, cardData, proofData, addressData, cartData);
        }
        #endregion

        #region appface 收银员改密码
        /// <summary>
        /// 收银员改密码
        /// </summary>
        /// <param name="branchNo">机构编号</param>
        /// <param name="terminalNo">终端号</param>
        /// <param name="verData">版本号</param>
        /// <param name="shopData">数据库编号</param>
        /// <param name="timeData">当前系统时间</param>
        /// <returns>操作结果信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg ZYChangeCasherPwd(string branchNo, string terminalNo, string verData, string shopData, string timeData)
        {
            // Takes only the five common fields; no password or user payload is passed through
            // this method.
            W82RetMsg ret;
            if (GlobalHelper.MustUpGrade)
            {
                //先验证升级
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = 并发数已经被限制_请稍后再试;
                return ret;
            }

            // As in the other methods, any UserRights value other than 并发数已经被限制_请稍后再试 yields a
            // failed W82RetMsg with that value's text.
            if (CheckRegister.UserRights != 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }

            if (GlobalHelper.StopRights == 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }
            // ChangeCasherPwd is called with exactly the five arguments this method received.
            return ChangeCasherPwd(branchNo, terminalNo, verData, shopData, timeData);
        }
        #endregion

        #region appface 添加或修改收银员信息
        /// <summary>
        /// 添加或修改收银员信息
        /// </summary>
        /// <param name="branchNo">机构编号</param>
        /// <param name="terminalNo">终端号</param>
        /// <param name="verData">版本号</param>
        /// <param name="shopData">数据库编号</param>
        /// <param name="timeData">当前系统时间</param>
        /// <returns>操作结果信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg ZYAddOrModifyCasherInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData)
        {
            // Uses the same five-field signature as ZYChangeCasherPwd; whether an add or a modify
            // happens is left to AddOrModifyCasherInfo.
            W82RetMsg ret;
            if (GlobalHelper.MustUpGrade)
            {
                //先验证升级
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = 并发数已经被限制_请稍后再试;
                return ret;
            }

            if (CheckRegister.UserRights != 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }

            // This is the last gate before the worker runs; passing it requires StopRights to
            // differ from 并发数已经被限制_请稍后再试.
            if (GlobalHelper.StopRights == 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }

            // The worker's W82RetMsg is returned unchanged, so its State reports the add or modify
            // outcome.
            return AddOrModifyCasherInfo(branchNo, terminalNo, verData, shopData, timeData);
        }
        #endregion

        #region appface 添加库存信息
        /// <summary>
        /// 添加库存信息
        /// </summary>
        /// <param name="branchNo">机构编号</param>
        /// <param name="terminalNo">终端号</param>
        /// <param name="verData">版本号</param>
        /// <param name="shopData">数据库编号</param>
        /// <param name="timeData">当前系统时间</param>
        /// <param name="cartData">商品信息</param>
        /// <returns>操作结果信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg ZYAddStorageInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string cartData)
        {
            // Adds cartData after the five common fields; the three checks match the other methods
            // line for line.
            W82RetMsg ret;
            if (GlobalHelper.MustUpGrade)
            {
                //先验证升级
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = 并发数已经被限制_请稍后再试;
                return ret;
            }

            // When UserRights fails, the stock data in cartData is dropped without reaching
            // AddStorageInfo.
            if (CheckRegister.UserRights != 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }

            if (GlobalHelper.StopRights == 并发数已经被限制_请稍后再试)
            {
                ret = new W82RetMsg();
                ret.State = false;
                ret.Msg = CheckRegister.UserRights.ToString();
                return ret;
            }

            // cartData is forwarded last, after timeData, matching this method's parameter order.
            return AddStorageInfo(branchNo, terminalNo, verData, shopData, timeData, cartData);
        }
        #endregion
    }
}
