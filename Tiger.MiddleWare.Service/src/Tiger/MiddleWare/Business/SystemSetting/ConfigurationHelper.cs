using System;
using System.Data;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.Utility;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Business.SystemSetting
{
    /// <summary>
    /// 系统设置: the payment settings the service reads from the database, loaded on first use.
    /// </summary>
    public static class ConfigurationHelper
    {
        private static YunPaySettingInfo yunPaySettingInfo;

        /// <summary>
        /// 云闪付设置: the YunPay rows the settings window saves (T_Client_CtrlDict by GroupCode for
        /// the Store edition, Sys_BusiConfig by CtrlClass for the others; AccessType is saved as
        /// TigerPayOnOffMode). A failed read gives empty settings and is tried again next time.
        /// </summary>
        public static YunPaySettingInfo _YunPaySettingInfo
        {
            get
            {
                if (yunPaySettingInfo == null)
                {
                    YunPaySettingInfo info = new YunPaySettingInfo();
                    try
                    {
                        string sql = Service.GlobalHelper._Global._MiddleWareArgs.Product.ProductType == ProductType.Store
                            ? "select CtrlCode,CtrlValue from T_Client_CtrlDict where GroupCode = @Group"
                            : "select CtrlCode,CtrlValue from Sys_BusiConfig where CtrlClass = @Group";
                        DataSet ds = Tiger.MiddleWare.Service.GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql, Tiger.MiddleWare.Service.GlobalHelper._Global.GetDBHelper().MakeInParam("@Group", SqlDbType.VarChar, 40, "YunPay"));
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            string value = Convert.ToString(row["CtrlValue"]).Trim();
                            switch (Convert.ToString(row["CtrlCode"]).Trim())
                            {
                                case "AccessType":
                                case "TigerPayOnOffMode":
                                    info.AccessType = value;
                                    break;
                                case "MerId":
                                    info.MerId = value;
                                    break;
                                case "SignCertPath":
                                    info.SignCertPath = value;
                                    break;
                                case "SignCertPwd":
                                    info.SignCertPwd = value;
                                    break;
                                case "ValidateCertDir":
                                    info.ValidateCertDir = value;
                                    break;
                                case "YunPayUrl":
                                    info.YunPayUrl = value.Replace("\r\n", "").Replace(" ", "");
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Not kept: the next read tries the database again.
                        LogUtility.WriteErrorLog("获取数据库中关于云闪付的配置文件出现异常:" + ex.ToString());
                        return info;
                    }
                    yunPaySettingInfo = info;
                }
                return yunPaySettingInfo;
            }
        }
    }
}
