using System.Xml.Serialization;

namespace Tiger.MiddleWare.Service.BLL
{
    public class ICRMPayResult
    {

        public long transId { get; set; }

        /// <summary>
        /// 余额 after the payment, as the reply gives it.
        /// </summary>
        public decimal balanceAmount { get; set; }

        public decimal BalanceAmount()
        {
            return balanceAmount;
        }
    }
}
