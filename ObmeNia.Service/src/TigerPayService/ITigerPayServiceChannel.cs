namespace ObmeNia.Service.TigerPayService
{
    /// <summary>
    /// Channel of the TigerPay service contract, for ChannelFactory.
    /// </summary>
    public interface ITigerPayServiceChannel : ITigerPayService, System.ServiceModel.IClientChannel
    {
    }
}
