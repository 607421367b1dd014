using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.BestPay
{
    /// <summary>
    /// 翼支付2.0基础设置
    /// </summary>
    public class UBase2Set : USettingGrid
    {
        protected override bool LoadSetting(out object setting, ref string message)
        {
            Best2PaySettingInfo info;
            bool result = Best2PayHelper._Best2PayHelper.GetDatabaseSettingInfo(out info, ref message);
            setting = info;
            return result;
        }

        protected override bool SaveSetting(object setting, ref string message)
        {
            return Best2PayHelper._Best2PayHelper.SaveSetting((Best2PaySettingInfo)setting, ref message);
        }
    }
}
