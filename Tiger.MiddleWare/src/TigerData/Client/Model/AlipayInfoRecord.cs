using System;

namespace TigerData.Client.Model
{
    /// <summary>
    /// 支付宝业务变更记录: one Alipay shop call, its input/output names, result and logged data.
    /// </summary>
    [Serializable]
    public class AlipayInfoRecord
    {
        /// <summary>
        /// 是否记录流程日志
        /// </summary>
        public bool is_log { get; set; }

        public string resultCode { get; set; }

        public string input { get; set; }

        public string output { get; set; }

        public string result { get; set; }

        /// <summary>
        /// 提交数据 (XML)
        /// </summary>
        public string data { get; set; }
    }
}
