namespace Tiger.MiddleWare.UI.Action.UMpay
{
    public partial class UUMpayTab
    {
        /// <summary>
        /// Stand-in for the packer's per-instance runtime hook that the constructor calls; like
        /// the other hooks of stubs/Packer it does nothing.
        /// </summary>
        private static void XgmeorhMaJ5NiypDTsZ(object instance)
        {
        }
    }
}
