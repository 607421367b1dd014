/*
 * Holds a refund reply in unvalidated string properties, with RECALL in the place where the other
 * two replies carry AMOUNT.
 */
using ZaldeRix;

namespace Tiger.MiddleWare.Service.BLL.FuYou
{
    //建行返回退款结果
    public class CCBRefundResult
    {
        public string RESULT { set; get; }
        public string ORDERID { set; get; }
        public string RECALL { set; get; }

        public string ERRCODE { set; get; }
        public string ERRMSG { set; get; }
        public string SIGN { set; get; }
    }
}
