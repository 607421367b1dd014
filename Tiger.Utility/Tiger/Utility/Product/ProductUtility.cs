using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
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

        /// <summary>
        /// True when the product's database answers. global is the service's business
        /// GlobalHelper (reached late-bound: GetDBHelper()).
        /// </summary>
        public static bool IsProductDataBaseReady(object global)
        {
            try
            {
                return ((dynamic)global).GetDBHelper().TestConnection();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 执行数据库升级: runs the statements meant for the running product.
        /// </summary>
        public static bool ExecuteDBUpdate(object global, List<Tiger.Utility.DBUpdate.UpdateSqlInfo> sqlList, object dbArgs, out string error)
        {
            return ExecuteDBUpdate(global, sqlList.Select(s => Tuple.Create(s.ExecuteIndex, s.SupportSystems, s.UpdateSQL)), out error);
        }

        /// <summary>
        /// 执行存储过程升级: (re)creates the procedures meant for the running product.
        /// </summary>
        public static bool ExecuteDBUpdate(object global, List<Tiger.Utility.DBUpdate.ProcedureInfo> procList, object dbArgs, out string error)
        {
            return ExecuteDBUpdate(global, procList.Select(p => Tuple.Create(p.ExecuteIndex, p.SupportSystems, p.CreateSQL)), out error);
        }

        /// <summary>
        /// 执行函数升级: (re)creates the functions meant for the running product.
        /// </summary>
        public static bool ExecuteDBUpdate(object global, List<Tiger.Utility.DBUpdate.FunctionInfo> funcList, object dbArgs, out string error)
        {
            return ExecuteDBUpdate(global, funcList.Select(f => Tuple.Create(f.ExecuteIndex, f.SupportSystems, f.CreateSQL)), out error);
        }

        /// <summary>
        /// Picks the scripts whose editions hold the running product (global._MiddleWareArgs,
        /// late-bound) or ProductType.All, runs them by ExecuteIndex (ties in list order), each
        /// split into its GO batches, on global.GetDBHelper(). A batch that fails (e.g. a column
        /// that is already there) is noted in error and the rest still run; false only when the
        /// database cannot be reached.
        /// </summary>
        private static bool ExecuteDBUpdate(object global, IEnumerable<Tuple<int, ProductType[], string>> scripts, out string error)
        {
            error = string.Empty;
            dynamic g = global;
            ProductType productType = g._MiddleWareArgs.Product.ProductType;
            dynamic db = g.GetDBHelper();
            if (!db.TestConnection())
            {
                error = "数据库连接失败";
                return false;
            }
            StringBuilder failed = new StringBuilder();
            foreach (Tuple<int, ProductType[], string> script in scripts
                .Where(s => s.Item2 != null && (s.Item2.Contains(productType) || s.Item2.Contains(ProductType.All)))
                .OrderBy(s => s.Item1))
            {
                foreach (string batch in Regex.Split(script.Item3 ?? "", @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (batch.Trim().Length == 0)
                    {
                        continue;
                    }
                    try
                    {
                        db.ExecuteNonQuery(batch, new IDbDataParameter[0]);
                    }
                    catch (Exception ex)
                    {
                        failed.AppendLine(ex.Message);
                    }
                }
            }
            error = failed.ToString();
            return true;
        }
    }
}
