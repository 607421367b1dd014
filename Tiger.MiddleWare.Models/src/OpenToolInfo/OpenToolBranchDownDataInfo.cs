using System;

namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    /// <summary>
    /// 商户子账户信息
    /// </summary>
    public class OpenToolBranchDownDataInfo
    {
        /// <summary>
        /// 账户号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string BranchName { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public OpenToolType Type { get; set; }
        /// <summary>
        ///是否下载开通平台 
        /// </summary>
        public bool IsDown { get;set; }

        /// <summary>
        /// 初始化商户子账户信息
        /// </summary>
        public OpenToolBranchDownDataInfo()
        {
            // Every new branch record starts as the common WeChat open-tool type, so callers must
            // set Type explicitly for any other payment platform.
            this.Type=OpenToolType.微信支付;
        }
    }
}
