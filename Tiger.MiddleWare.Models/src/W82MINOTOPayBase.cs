/*
 * Holds one retail payment flow record as settable properties with no logic or validation, so each
 * value stays exactly as assigned. W82MINOTOPayFlow extends this class and also uses it alone for
 * the change handed back.
 */
using Newtonsoft.Json;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 资管零售消费流水账底层
    /// </summary>
    public class W82MINOTOPayBase
    {
        #region 主键
         /// <summary>
         /// comNo and flowNo form the key group, yet nothing here enforces their uniqueness, and
         /// flowNo stays null unless set.
         /// </summary>
         public int comNo { get; set; }
        public string flowNo { get; set; }
        #endregion

        #region 消费信息
        public string cardNumber { get; set; }
        public string branchNo { get; set; }
        public int shopId { get; set; }
        public string shopName { get; set; }
        public string vipName { get; set; }
        public decimal saleAmt { get; set; }
        public decimal payAmt { get; set; }
        public string saleWay { get; set; }
        public string coinNo { get; set; }
        public decimal coinRate { get; set; }
        public string payWay { get; set; }
        public decimal integral { get; set; }
        public string operId { get; set; }
        public string operName { get; set; }
        /// <summary>
        /// Both dates are plain strings, so no format is checked or parsed when set or serialized.
        /// </summary>
        public string operDate { get; set; }
        public string shiftDate { get; set; }
        public int flowId { get; set; }
        public string cardNo { get; set; }
        public string counterNo { get; set; }
        public string counterName { get; set; }
        public string saleMan { get; set; }
        public string saleManName { get; set; }
        public string voucherNo { get; set; }
        public string memo { get; set; }
        public string other1 { get; set; }
        public string other2 { get; set; }
        public string other3 { get; set; }
        #endregion

    }
}
