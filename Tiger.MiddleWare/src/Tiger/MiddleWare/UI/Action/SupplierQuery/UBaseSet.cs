using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.SupplierQuery
{
    /// <summary>
    /// 供应商查询基础设置
    /// </summary>
    public class UBaseSet : USettingGrid
    {
        protected override bool LoadSetting(out object setting, ref string message)
        {
            TigerSupplierQueryInfo info;
            bool result = SupplierQueryHelper._SupplierQueryHelper.GetDatabaseSupplierQueryInfo(out info, ref message);
            setting = info;
            return result;
        }

        protected override bool SaveSetting(object setting, ref string message)
        {
            return SupplierQueryHelper._SupplierQueryHelper.SaveAnalysisSetting((TigerSupplierQueryInfo)setting, ref message);
        }
    }
}
