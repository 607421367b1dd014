namespace Tiger.MiddleWare.UI.Action.UMpay
{
    /// <summary>
    /// UMPay的系统参数
    /// </summary>
    public enum UMpayOptions
    {
        UMpayPublicKey
    }
}
