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
        支付失败=2,
        // The names the NaHuaSuan reply handler uses, by the provider's numbers (0 waiting for
        // payment, 1 paid, 2 paying; see NaHuaSuanResultOrderInfo.payState).
        WaitPwd = 未支付,
        PaySucess = 支付成功,
        Paying = 2
    }

}
