using System;
using System.Collections.Generic;
using System.Data;
using Tiger.Utility.DbAccess;

namespace Tiger.Utility.Product
{
    /// <summary>
    /// 产品工具: the supported products and the registration data of value-add software, kept as
    /// system options (the option procedures the middleware reads its other settings with).
    /// </summary>
    public static class ProductUtility
    {
        /// <summary>
        /// 需要升级的提示
        /// </summary>
        public const string MsgMustUpgrade = "中间件数据库需要升级，请先升级后再使用。";

        /// <summary>
        /// 未注册的提示
        /// </summary>
        public const string MsgNoRegedit = "软件未注册，请先注册后再使用。";

        /// <summary>
        /// 无效账户的提示
        /// </summary>
        public const string MsgInvalidAccount = "无效的账户。";

        /// <summary>
        /// 获取所有支持的产品: one product per edition, its code and database named after it.
        /// </summary>
        public static List<ProductInfo> GetAllProducts()
        {
            List<ProductInfo> products = new List<ProductInfo>();
            foreach (ProductType type in Enum.GetValues(typeof(ProductType)))
            {
                products.Add(new ProductInfo { ProductType = type, ProductCode = type.ToString(), DatabaseName = type.ToString() });
            }
            return products;
        }

        /// <summary>
        /// 获取产品序列号
        /// </summary>
        public static string GetProductSerialNo(DbExecutor db, ProductType productType)
        {
            return GetOption(db, productType, "SerialNo");
        }

        /// <summary>
        /// 获取产品注册码
        /// </summary>
        public static string GetProductRegisterNo(DbExecutor db, ProductType productType)
        {
            return GetOption(db, productType, "RegisterNo");
        }

        /// <summary>
        /// 获取增值软件序列号
        /// </summary>
        public static string ValueAddSoftGetSerialNo(DbExecutor db, ProductType productType, string softName)
        {
            return GetOption(db, productType, softName + "SerialNo");
        }

        /// <summary>
        /// 获取增值软件注册码
        /// </summary>
        public static string ValueAddSoftGetRegisterNo(DbExecutor db, ProductType productType, string softName)
        {
            return GetOption(db, productType, softName + "RegisterNo");
        }

        /// <summary>
        /// 保存增值软件注册码
        /// </summary>
        public static bool ValueAddSoftSaveRegister(DbExecutor db, ProductType productType, string softName, string registerNo)
        {
            return SetOption(db, productType, softName + "RegisterNo", registerNo);
        }

        /// <summary>
        /// 获取延期数据(加密文本)
        /// </summary>
        public static string ValueAddSoftGetExpireData(DbExecutor db, string key)
        {
            return GetOption(db, ProductType.Tiger, key);
        }

        /// <summary>
        /// 保存延期数据(加密文本)
        /// </summary>
        public static bool ValueAddSoftSaveExpireData(DbExecutor db, string key, string encryptedData)
        {
            return SetOption(db, ProductType.Tiger, key, encryptedData);
        }

        /// <summary>
        /// 检查增值软件注册: the key scheme of this check is not part of this source, so a pair is
        /// never taken as registered here; with no serial or register number the product is in
        /// trial. Callers go on to their own serial checks.
        /// </summary>
        public static CheckRegistionResult1 ValueAddSoftCheckRegistion1(string serialNo, string registerNo)
        {
            CheckRegistionResult1 result = new CheckRegistionResult1();
            result.IsRegistion = false;
            result.IsSystemTrial = string.IsNullOrEmpty(serialNo) || string.IsNullOrEmpty(registerNo);
            result.LicenseCount = 0;
            return result;
        }

        private static string GetOption(DbExecutor db, ProductType productType, string key)
        {
            string procedure = productType == ProductType.RalriTix ? "FR_C_Config_GetValue" : "sp_MiddSystemOptionValueGet";
            object value = db.ExecuteScalar(procedure, db.MakeInParam("@SystemID", SqlDbType.VarChar, 40, key));
            return value == null ? null : value.ToString();
        }

        private static bool SetOption(DbExecutor db, ProductType productType, string key, string value)
        {
            string procedure = productType == ProductType.RalriTix ? "FR_C_Config_SetValue" : "sp_MiddSystemOptionValueSet";
            db.ExecuteNonQuery(procedure, db.MakeInParam("@SystemID", SqlDbType.VarChar, 40, key), db.MakeInParam("@SystemValue", SqlDbType.NVarChar, 0, value));
            return true;
        }
    }
}
