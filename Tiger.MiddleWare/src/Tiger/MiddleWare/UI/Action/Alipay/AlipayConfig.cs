using Aop.Api;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 支付宝SDK连接: the gateway client made from Config, as Alipay2Helper makes it.
    /// </summary>
    public static class AlipayConfig
    {
        public static IAopClient AopClient
        {
            get
            {
                return new DefaultAopClient(Config.URL, Config.APPID, Config.RSA_RRIVATE_KEY, Config.FORMAT, "2.0", "RSA2", Config.ALIPAY_PUBLIC_KEY, Config.CHARSET);
            }
        }

        /// <summary>
        /// The gateway client a store's query goes through (made from Config as above).
        /// </summary>
        public static IAopClient GetAopClient(this AlipayInfos infos)
        {
            return AopClient;
        }
    }
}
