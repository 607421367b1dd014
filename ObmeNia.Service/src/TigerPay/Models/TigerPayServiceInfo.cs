namespace TigerPay.Models
{
    /// <summary>
    /// One TigerPay service address with its last ping result.
    /// </summary>
    public class TigerPayServiceInfo
    {
        public string ServiceAddress { get; set; }

        public bool ConnectionState { get; set; }

        /// <summary>
        /// Last ping round trip in milliseconds.
        /// </summary>
        public long ResponseTime { get; set; }
    }
}
