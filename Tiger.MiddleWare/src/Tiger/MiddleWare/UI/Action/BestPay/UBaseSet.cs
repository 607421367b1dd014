using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.BestPay
{
    /// <summary>
    /// 翼支付基础设置
    /// </summary>
    public class UBaseSet : USettingGrid
    {
        protected override bool LoadSetting(out object setting, ref string message)
        {
            BestPaySettingInfo info;
            bool result = BestPayHelper._BestPayHelper.GetDatabaseSettingInfo(out info, ref message);
            setting = info;
            return result;
        }

        protected override bool SaveSetting(object setting, ref string message)
        {
            return BestPayHelper._BestPayHelper.SaveSetting((BestPaySettingInfo)setting, ref message);
        }
    }
}
