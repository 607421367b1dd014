using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.AlipayScanCodeBuy
{
    /// <summary>
    /// 支付宝扫码购基础设置
    /// </summary>
    public class UBaseSet : USettingGrid
    {
        protected override bool LoadSetting(out object setting, ref string message)
        {
            ScanCodeBuySettingInfo info;
            bool result = ScanCodeBuyHelper._scbHelper.GetDatabaseScanCodeBuyInfo(out info, ref message);
            setting = info;
            return result;
        }

        protected override bool SaveSetting(object setting, ref string message)
        {
            return ScanCodeBuyHelper._scbHelper.SaveScanCodeBuySetting((ScanCodeBuySettingInfo)setting, ref message);
        }
    }
}
