namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 会员卡信息
    /// </summary>
    public class VipInfo
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 会员卡名称
        /// </summary>
        public string vip_name { get; set; }
    }
}
