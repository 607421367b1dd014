using System;
using Newtonsoft.Json.Linq;
using Tiger.NewHandler.Tools;

namespace Tiger.NewHandler.Handler
{
    /// <summary>
    /// 理钱宝(礼券)卡: card look-up, payment or top-up, password change and integral payment go to
    /// the LQB server at the address of the system option LQB_BranchAddress; the server answers
    /// with State and Message (the card look-up with the card fields as well).
    /// </summary>
    public static class LQBHandler
    {
        private const string AddressOption = "LQB_BranchAddress";

        /// <summary>
        /// 取卡信息: the server's JSON as it comes (W82Cardinfo fields).
        /// </summary>
        public static string GetCardInfo(string branchNo, string terminalNo, string cardId)
        {
            string message = "";
            string reply = HandlerRequest.Post(AddressOption, "GetCardInfo", new { branchNo, terminalNo, cardId }, ref message);
            return reply ?? new JObject { { "State", false }, { "Message", message } }.ToString();
        }

        /// <summary>
        /// 礼券支付或充值
        /// </summary>
        public static bool PayOrTopUP(string branchNo, string terminalNo, string trans_no, string lqb_pass, string cardId, string remark, decimal amount, ref string hintMsg)
        {
            return Call("PayOrTopUP", new { branchNo, terminalNo, trans_no, lqb_pass, cardId, remark, amount }, ref hintMsg);
        }

        /// <summary>
        /// 修改礼券支付密码
        /// </summary>
        public static bool ModifyPayPassWord(string branchNo, string terminalNo, string cardId, string oldPwd, string newPwd, ref string hintMsg)
        {
            return Call("ModifyPayPassWord", new { branchNo, terminalNo, cardId, oldPwd, newPwd }, ref hintMsg);
        }

        /// <summary>
        /// 会员卡积分支付
        /// </summary>
        public static bool VipInfoIntegralPay(string cardID, string voucherNo, string branchNo, string posID, decimal payInt, decimal payAmount, string operID, ref string msg)
        {
            return Call("VipInfoIntegralPay", new { cardID, voucherNo, branchNo, posID, payInt, payAmount, operID }, ref msg);
        }

        /// <summary>
        /// 会员账户积分支付
        /// </summary>
        public static bool VipAccountInfoIntegralPay(string accountID, string cardID, DateTime payDate, string voucherNo, string branchNo, string posID, decimal payInt, decimal payAmount, string operID, ref string msg)
        {
            return Call("VipAccountInfoIntegralPay", new { accountID, cardID, payDate = payDate.ToString("yyyy-MM-dd HH:mm:ss"), voucherNo, branchNo, posID, payInt, payAmount, operID }, ref msg);
        }

        private static bool Call(string action, object request, ref string message)
        {
            string reply = HandlerRequest.Post(AddressOption, action, request, ref message);
            if (reply == null)
            {
                return false;
            }
            JObject result = JObject.Parse(reply);
            message = (string)result["Message"];
            return (bool?)result["State"] ?? false;
        }
    }
}
