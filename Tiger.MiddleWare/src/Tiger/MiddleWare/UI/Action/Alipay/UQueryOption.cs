namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 支付宝页：查询
    /// </summary>
    public class UQueryOption : UAlipayPage
    {
        public UQueryOption() : base("UQueryOption")
        {
        }
    }
}
