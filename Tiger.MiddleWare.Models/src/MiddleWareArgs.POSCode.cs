namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// The POS code the Alipay order link reads its settings under.
    /// </summary>
    public partial class MiddleWareArgs
    {
        /// <summary>
        /// 收银机编号
        /// </summary>
        public string POSCode { get; set; }
    }
}
