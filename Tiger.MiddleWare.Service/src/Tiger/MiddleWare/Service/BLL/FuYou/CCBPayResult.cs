/*
 * Holds one payment reply as settable string properties with no logic or validation, so any field
 * left unset stays null.
 */
using ZaldeRix;
namespace Tiger.MiddleWare.Service.BLL.FuYou
{
    //建行返回支付结果
    public class CCBPayResult
    {
        public string RESULT { set; get; }
        public string ORDERID { set; get; }
        /// <summary>
        /// Kept as text, so parse it before doing arithmetic.
        /// </summary>
        public string AMOUNT { set; get; }

        public string QRCODETYPE { set; get; }
        public string WAITTIME { set; get; }
        public string TRACEID { set; get; }
        public string ERRCODE { set; get; }
        public string ERRMSG { set; get; }
        public string SIGN { set; get; }
    }
}
