namespace Tiger.NewHandler
{
    /// <summary>
    /// 支付通道密钥
    /// </summary>
    public class PayConfigInfo
    {
        /// <summary>
        /// The merchant's RSA private key for Alipay face payments (Base64 or PEM, or a file).
        /// </summary>
        public string alipay_face_private_key { get; set; }

        public string alipay_face_public_key { get; set; }

        public string fuyou_key { get; set; }

        public string leshua_key { get; set; }
    }
}
