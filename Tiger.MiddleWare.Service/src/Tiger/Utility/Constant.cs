namespace Tiger.Utility
{
    /// <summary>
    /// 小程序/退款查询接口用到的常量（取值按名称所示）
    /// </summary>
    public static class Constant
    {
        public const string OTHER_ERROR = "系统错误";

        public const string REFUND_PARTNER_W82 = "w82";
        public const string REFUND_PARTNER_WECHAT = "wechat";
        public const string REFUND_PARTNER_ALIPAY = "alipay";

        public const string REFUND_TYPE_DEFAULT = "default";
        public const string REFUND_TYPE_W82 = "w82";
        public const string REFUND_TYPE_WECHAT = "wechat";
        public const string REFUND_TYPE_WECHAT_PREFIX = "wechat_prefix";
        public const string REFUND_TYPE_ALIPAY = "alipay";
        public const string REFUND_ORDER_PREFIX = "TK";

        public const string W82_CONFIG_KEY = "W82";
        public const string WECHAT_CONFIG_KEY = "Wechat";

        public const string ALIPAY_MODE_KEY = "AlipayMode";
        public const string ALIPAY_MODE_DEFAULT = "trade";
        public const string ALIPAY_MODE_TRADE = "trade";
        public const string ALIPAY_MODE_STORE = "store";

        public const string ERROR_INFO_REFUND_PARTNER_ERROR = "退款合作方错误";
        public const string ERROR_INFO_REFUND_TYPE_ERROR = "退款类型错误";
        public const string ERROR_INFO_ALIPAY_MODE_ERROR = "不支持的支付宝模式：";

        public const string TENCENT_HEADER = "TX";
        public const string VIP_CREATE_USERID = "create";
    }
}
