using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;
using Tiger.NewHandler.Tools;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 自助机/小程序会员卡: stored-value card payment and top-up through SaveCardHelper; a new
    /// mini-program card is made by the VIP server at the address of the system option vip_create_url.
    /// </summary>
    public static class ObmeNiaHandler
    {
        /// <summary>
        /// 储值卡支付: pays the order (remark) of the branch (authCode) from the card.
        /// </summary>
        public static bool TigerSelfPosCardPay(string cardId, string payDate, string remark, string authCode, decimal total, decimal rebateFeeAmount, string bizOrderNo, ref string resultStr, ref decimal rebateFee)
        {
            W82RetMsg ret = SaveCardHelper.SaveCardPay("", cardId, payDate, remark, authCode, total, rebateFeeAmount, "");
            resultStr = ret.Msg;
            return ret.State;
        }

        /// <summary>
        /// 创建小程序会员卡
        /// </summary>
        public static bool ObmeNiaCreateVipInfo(string vipcardcode, string vipcardnumber, ref string errormsg)
        {
            string reply = HandlerRequest.Post("vip_create_url", "ObmeNiaCreateVipInfo", new { vipcardcode, vipcardnumber }, ref errormsg);
            if (reply == null)
            {
                return false;
            }
            JObject result = JObject.Parse(reply);
            errormsg = (string)result["Message"];
            return (bool?)result["State"] ?? false;
        }

        /// <summary>
        /// 小程序会员卡充值: charges the WeChat amount paid (cash_fee, in fen) onto the card,
        /// operator openid; nothing to charge without cash_fee.
        /// </summary>
        public static bool ObmeNiaBindVipInfo(string vipcardnumber, Dictionary<string, string> dic, ref string errormsg)
        {
            if (!dic.ContainsKey("cash_fee"))
            {
                return true;
            }
            decimal amount = Convert.ToDecimal(dic["cash_fee"]) / 100m;
            string openid = dic.ContainsKey("openid") ? dic["openid"] : "";
            W82RetMsg ret = SaveCardHelper.SaveCardCharge(openid, vipcardnumber, amount, amount, 0m, "");
            errormsg = ret.Msg;
            return ret.State;
        }
    }
}
