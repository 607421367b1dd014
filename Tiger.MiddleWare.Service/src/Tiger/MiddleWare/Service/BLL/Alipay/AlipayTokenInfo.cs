/*
 * Holds one credential pair, a PID and a token, that the Alipay configuration keeps for each
 * branch.
 */
namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    public class AlipayTokenInfo
    {
        public string PID { get; set; }
        public string Token { get; set; }
    }
}
