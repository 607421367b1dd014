/*
 * Holds a query reply in string properties only; unlike the payment reply, it has no QRCODETYPE or
 * TRACEID.
 */
using ZaldeRix;

namespace Tiger.MiddleWare.Service.BLL.FuYou
{
    //建行返回查询结果
    public class CCBQueryResult
    {
        public string RESULT { set; get; }
        public string ORDERID { set; get; }
        public string AMOUNT { set; get; }

        public string WAITTIME { set; get; }
        public string ERRCODE { set; get; }
        public string ERRMSG { set; get; }
        public string SIGN { set; get; }
    }
}
