namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 支付宝页：基本配置
    /// </summary>
    public class UBaseSet : UAlipayPage
    {
        public UBaseSet() : base("UBaseSet")
        {
        }
    }
}
