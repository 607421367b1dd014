using System.Data.SqlClient;
namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 支付状态
    /// </summary>
    public enum PayState
    {
        /// <summary>
        /// Zero is the default, so an unset field reads as unpaid.
        /// </summary>
        未支付=0,
        支付成功=1,
        支付失败=2
    }

}
