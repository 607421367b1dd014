using System;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 注册信息: one registration of the company as the cloud register service hands it back
    /// (serial, registration number, licensed count, valid dates).
    /// </summary>
    public class RegeditCompanyInfo
    {
        /// <summary>
        /// 注册序列号 (its first three characters name the terminal kind).
        /// </summary>
        public string RegeditSerialNo { get; set; }

        /// <summary>
        /// 注册码
        /// </summary>
        public string RegeditNo { get; set; }

        /// <summary>
        /// 授权数量
        /// </summary>
        public int RegeditNumber { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime ValidDate { get; set; }

        /// <summary>
        /// 离线有效期
        /// </summary>
        public DateTime OffLineValidDate { get; set; }
    }
}
