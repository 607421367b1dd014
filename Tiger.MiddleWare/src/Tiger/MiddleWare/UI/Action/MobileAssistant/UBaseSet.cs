using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.MobileAssistant
{
    /// <summary>
    /// 微手机助手基础设置
    /// </summary>
    public class UBaseSet : USettingGrid
    {
        protected override bool LoadSetting(out object setting, ref string message)
        {
            TigerMobileAssistantInfo info;
            bool result = MobileAssistantHelper._MobileAssistantHelper.GetDatabaseMobileAssistantInfo(out info, ref message);
            setting = info;
            return result;
        }

        protected override bool SaveSetting(object setting, ref string message)
        {
            return MobileAssistantHelper._MobileAssistantHelper.SaveAnalysisSetting((TigerMobileAssistantInfo)setting, ref message);
        }
    }
}
