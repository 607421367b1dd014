using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using ZaldeRix;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using Tiger.Utility;
using Newtonsoft.Json;
using LitJson;

namespace Tiger.MiddleWare.Service.SmsService
{
    #region 立即送返回消息类

    /// <summary>
    /// 立即送返回消息类
    /// </summary>
    public class LJRetMessage
    {
        /// <summary>
        /// 返回代码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 消息内容
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// 返回数据集合
        /// </summary>
        public Dictionary<string, string> data { get; set; }

        /// <summary>
        /// Nothing is initialised here, so data stays null when the reply omits it; callers must
        /// check before reading entries. All values in data are strings.
        /// </summary>
        public LJRetMessage()
        {

        }
    }
    #endregion

    #region 立即送下单模型

    /// <summary>
    /// 立即送下单模型
    /// </summary>
    public class LJOrderInfo
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal consume_money { get; set; }

        /// <summary>
        /// 支付奖励
        /// </summary>
        public decimal pay_bonus { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal cope_money { get; set; }

        /// <summary>
        /// Amounts are decimal to avoid rounding drift; nothing here enforces that cope_money
        /// relates to consume_money or pay_bonus, so callers must keep them consistent.
        /// </summary>
        public LJOrderInfo()
        {

        }
    }
    #endregion

    #region 立即送商品信息模型

    /// <summary>
    /// 立即送商品信息模型
    /// </summary>
    public class LJProductInfo
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 购买数量
        /// </summary>
        public decimal quantity { get; set; }

        /// <summary>
        /// 商品单价
        /// </summary>
        public decimal price { get; set; }

        /// <summary>
        /// 商品总金额
        /// </summary>
        public decimal total { get; set; }

        /// <summary>
        /// total is stored, not computed; a caller setting quantity 2 and price 3.50 must set total
        /// 7.00 itself. quantity is decimal, so fractional amounts are accepted.
        /// </summary>
        public LJProductInfo()
        { }
    }
    #endregion
}
