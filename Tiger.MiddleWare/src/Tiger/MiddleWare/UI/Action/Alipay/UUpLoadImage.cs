namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 支付宝页：上传图片
    /// </summary>
    public class UUpLoadImage : UAlipayPage
    {
        public UUpLoadImage() : base("UUpLoadImage")
        {
        }
    }
}
