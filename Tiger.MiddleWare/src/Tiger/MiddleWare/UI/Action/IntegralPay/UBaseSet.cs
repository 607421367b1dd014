using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.IntegralPay
{
    /// <summary>
    /// 积分付款基础设置
    /// </summary>
    public class UBaseSet : USettingGrid
    {
        protected override bool LoadSetting(out object setting, ref string message)
        {
            IntegralPaySettingInfo info;
            bool result = IntegralPayHelper._IntegralPayHelper.GetDatabaseIntegralPayInfo(out info, ref message);
            setting = info;
            return result;
        }

        protected override bool SaveSetting(object setting, ref string message)
        {
            return IntegralPayHelper._IntegralPayHelper.SaveIntegralPaySetting((IntegralPaySettingInfo)setting, ref message);
        }
    }
}
