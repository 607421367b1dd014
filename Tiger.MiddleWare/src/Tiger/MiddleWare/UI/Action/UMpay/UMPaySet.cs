using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.UMpay
{
    /// <summary>
    /// UMPay收银宝基础设置
    /// </summary>
    public class UMPaySet : USettingGrid
    {
        protected override bool LoadSetting(out object setting, ref string message)
        {
            UMPaySettingInfo info;
            bool result = UMpayHelper._UMPayHelper.GetDatabaseSettingInfo(out info, ref message);
            setting = info;
            return result;
        }

        protected override bool SaveSetting(object setting, ref string message)
        {
            return UMpayHelper._UMPayHelper.SaveSetting((UMPaySettingInfo)setting, ref message);
        }
    }
}
