namespace TigerPay.Models
{
    /// <summary>
    /// The payment channel the TigerPay service used; sent on as its number.
    /// </summary>
    public enum PayType
    {
    }
}
