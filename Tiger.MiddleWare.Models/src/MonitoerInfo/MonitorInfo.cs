using System;

namespace Tiger.MiddleWare.Models.MonitoerInfo
{
    #region Template
    /// <summary>
    /// Marked Serializable so instances can cross binary serialization boundaries; every field type
    /// here is a primitive, string or nullable int, which keeps that valid.
    /// </summary>
    [Serializable]
    public class TemplateProperty
    {
        #region 属性
        /// <summary>
        /// 公司编号
        /// </summary>
        public int com_no { get; set; }
        /// <summary>
        /// 模版编号
        /// </summary>
        public int template_no { get; set; }
        /// <summary>
        /// 数据项范围类型
        /// </summary>
        public int item_range_type { get; set; }
        /// <summary>
        /// 图片编号
        /// </summary>
        public int? image1_no { get; set; }
        /// <summary>
        /// 图片编号
        /// </summary>
        public int? image2_no { get; set; }
        /// <summary>
        /// 图片编号
        /// </summary>
        public int? image3_no { get; set; }
        /// <summary>
        /// 图片编号
        /// </summary>
        public int? image4_no { get; set; }
        /// <summary>
        /// 图片编号
        /// </summary>
        public int? image5_no { get; set; }
        /// <summary>
        /// 数据项范围取值
        /// </summary>
        public string item_range_value { get; set; }
        /// <summary>
        /// Unlike the image numbers, caption and item_range_value may be null because they are
        /// reference types.
        /// </summary>
        public string caption { get; set; }
        #endregion
    }
    #endregion
    #region 监控
    [Serializable]
    public class MonitoerResult
    {
        #region 属性
        /// <summary>
        /// False means the call did not succeed; Data is not assigned by this class, so it stays
        /// null unless the producer sets it.
        /// </summary>
        public bool Result { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Typed as object, so any shape can be carried; readers must cast to the type the
        /// producing call placed here, and a wrong guess fails only at run time.
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// 成功标志（同 Result）
        /// </summary>
        public bool Success { get { return Result; } set { Result = value; } }

        /// <summary>
        /// 记录数；失败时为错误码
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 信息（同 Message）
        /// </summary>
        public string Msg { get { return Message; } set { Message = value; } }

        /// <summary>
        /// 错误信息（同 Message）
        /// </summary>
        public string ErrorMessage { get { return Message; } set { Message = value; } }

        /// <summary>
        /// 在线OMC终端的注册号
        /// </summary>
        public System.Collections.Generic.List<int> RegisterIDs { get; set; }

        /// <summary>
        /// 置为失败，Count 取错误码
        /// </summary>
        public void SetFail(int code)
        {
            Result = false;
            Count = code;
        }

        /// <summary>
        /// 转为JSON文本
        /// </summary>
        public string ToJSON()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        #endregion
    }
    #endregion
    #region 销售业绩情况分析
    [Serializable]
    public class omc_branch_sale
    {

        #region 属性
        /// <summary>
        /// 分支机构名称
        /// </summary>		
        public string branch_name { get; set; }
        /// <summary>
        /// 销售额
        /// </summary>		
        public decimal sale_amount { get; set; }
        #endregion
    }
    #endregion
    #region 客户消费情况分析
    /// <summary>
    /// sale_times is an int count and sale_price a decimal total for the whole type, not a unit
    /// price.
    /// </summary>
    [Serializable]
    public class omc_guest_total
    {
        #region 属性
        /// <summary>
        /// 消费类型
        /// </summary>		
        public string type { get; set; }
        /// <summary>
        /// 消费次数
        /// </summary>		
        public int sale_times { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>		
        public decimal sale_price { get; set; }
        #endregion
    }
    #endregion
    #region 普通客户与VIP客户消费金额对比
    /// <summary>
    /// Holds both customer groups in one row per type, so a chart can plot regular and VIP spending
    /// side by side without a second lookup.
    /// </summary>
    [Serializable]
    public class omc_guest_vip_compare_total
    {
        #region 属性
        /// <summary>
        /// 消费类型
        /// </summary>		
        public string type { get; set; }
        /// <summary>
        /// 普通客户消费
        /// </summary>		
        public decimal cust_total { get; set; }
        /// <summary>
        /// VIP客户消费
        /// </summary>		
        public decimal vip_total { get; set; }
        #endregion
    }
    #endregion
    #region 支付方式统计
    [Serializable]
    public class omc_pay_way
    {
        #region 属性
        /// <summary>
        /// 支付方式
        /// </summary>		
        public string pay_name { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>		
        public decimal pay_amount { get; set; }
        #endregion
    }
    #endregion
    #region 普通、VIP、特价价格显示
    /// <summary>
    /// All three prices are non-nullable decimals, so an item with no VIP or special price reads as
    /// 0 rather than as missing.
    /// </summary>
    [Serializable]
    public class omc_price_show
    {
        #region 属性
        /// <summary>
        /// 商品名称
        /// </summary>		
        public string item_name { get; set; }
        /// <summary>
        /// 零售价
        /// </summary>		
        public decimal sale_price { get; set; }
        /// <summary>
        /// VIP价
        /// </summary>		
        public decimal vip_price { get; set; }
        /// <summary>
        /// 特价
        /// </summary>		
        public decimal spec_price { get; set; }
        #endregion
    }
    #endregion
    #region 采购订单
    /// <summary>
    /// Totals are stored, not computed, so total_count and total_amount are only as consistent with
    /// the incoming and received figures as the producer makes them.
    /// </summary>
    [Serializable]
    public class omc_purchase_order
    {
        #region 属性
        /// <summary>
        /// 在途单数
        /// </summary>		
        public int incoming_count { get; set; }
        /// <summary>
        /// 在途单金额
        /// </summary>		
        public decimal incoming_amount { get; set; }
        /// <summary>
        /// 已收货单数
        /// </summary>		
        public int received_count { get; set; }
        /// <summary>
        /// 已收货金额
        /// </summary>		
        public decimal received_amount { get; set; }
        /// <summary>
        /// 合计单数
        /// </summary>		
        public int total_count { get; set; }
        /// <summary>
        /// 合计金额
        /// </summary>		
        public decimal total_amount { get; set; }
        #endregion
    }
    #endregion
}
