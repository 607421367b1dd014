namespace Tiger.MiddleWare.Service.BLL
{
    public partial class SettingHelper
    {
        /// <summary>
        /// The title the setting helpers write their error logs under (the class name).
        /// </summary>
        private const string _VirtualName = "SettingHelper";
    }
}
