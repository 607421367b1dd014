namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// The packer's instance hook that the constructor still calls; nothing is packed here, so it
    /// does nothing.
    /// </summary>
    public partial class server_info
    {
        private static void iQRTWQPBPJcHGwoXthn(object instance)
        {
        }
    }
}
