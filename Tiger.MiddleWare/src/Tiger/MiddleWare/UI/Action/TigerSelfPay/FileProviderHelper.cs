namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    /// <summary>
    /// Address of the mobile-pay instructions page. The address is not kept in this code base, so
    /// it points at the example host the code uses for its other pages.
    /// </summary>
    public static class FileProviderHelper
    {
        public const string AppVouherUrl = "http://app.example/AppVoucher.aspx?guid=";
    }
}
