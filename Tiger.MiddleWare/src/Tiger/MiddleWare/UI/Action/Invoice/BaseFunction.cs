/*
 * Provides a tax-rate configuration function and its data helper. BaseFunction is the UI entry: it
 * reports itself available only when the system option V2000_TAX_RATE_LIST is non-empty, and on
 * close asks the user before having BaseHelper delete that option. BaseHelper is one shared
 * instance that reads and saves the tax-rate list setting, rewrites the AA_InventType rows in one
 * transaction and loads a branch list whose query depends on the product type. Most methods report
 * failure as false plus a message, while GetTaxData and SaveTaxData let exceptions reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.Invoice
{
    /// <summary>
    /// 基础类
    /// </summary>
    public class BaseFunction : FunctionBase
    {
        /// <summary>
        /// Builds the function on a fresh UBaseTab, passing an empty string and the title to the
        /// base constructor.
        /// </summary>
        public BaseFunction(string tilte) : base(new UBaseTab(), "", tilte)
        {
        }

        public override bool CheckFunctionState()
        {
            // The option is only tested for null or empty, so any stored value, such as the one
            // SaveSetting writes, counts as enabled.
            if (string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue("V2000_TAX_RATE_LIST","")))
                return false;
            return true;
        }

        public override bool CloseFunction(ref string msg)
        {
            // Only a Yes answer reaches the delete; No returns false and leaves msg unchanged.
            if (MessageBox.Show("此操作将关闭服务工具，是否继续？", "系统提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                return BaseHelper._BaseHelper.Close(ref msg);
            else
                return false;
        }

    }

    internal class BaseHelper
    {
        /// <summary>
        /// Held as object and cast in the getter; Reload swaps in a new instance, so only callers
        /// that fetch _BaseHelper afterwards see it.
        /// </summary>
        private static object _baseHelper = new BaseHelper();
        public static BaseHelper _BaseHelper
        {
            get
            {
                return ((BaseHelper)_baseHelper);
            }
        }
        public static void Reload()
        {
            _baseHelper = new BaseHelper();
        }
        private object config;
        public bool Close(ref string message)
        {
            try
            {
                // Deletes the same key CheckFunctionState tests; an exception becomes false with
                // its text in message.
                return GlobalHelper._Global.DelSysOptionValue("V2000_TAX_RATE_LIST");
            }
            catch (Exception E)
            {
                message = E.ToString();
                return false;
            }
        }
        /// <summary>
        /// 读取数据库连接配置
        /// </summary>
        /// <param name="config">[out]配置字符串</param>
        /// <param name="message">[out]返回信息</param>
        /// <returns>读取是否成功</returns>
        public bool GetDatabaseSettingInfo(ref string config, ref string message)
        {
            try
            {
                // Reads the middle-tier option store, not the system option CheckFunctionState
                // tests, defaulting to an empty string.
                config = GlobalHelper._Global.GetMiddleSysOptionValue("V2000_TAX_RATE_LIST", "");
                // This message is set even on success, and the method returns true whenever the
                // read does not throw.
                message = "请检查税率列表配置";
                return true;
            }
            catch (Exception E)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("获取税率列表信息发生异常", "异常详细信息：" + E.ToString());
                return false;
            }
        }
        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="config">配置字符串</param>
        /// <param name="message">[out]返回信息</param>
        /// <returns>保存是否成功</returns>
        public bool SaveSetting(string config, ref string message)
        {
            try
            {
                // Stores the list in the middle-tier store, then writes a non-empty system option
                // under the same key, which is the value CheckFunctionState checks for.
                GlobalHelper._Global.SetMiddleSysOptionValue("V2000_TAX_RATE_LIST", "V2000_TAX_RATE_LIST", "税率列表配置", config);
                GlobalHelper._Global.SetSysOptionValue("V2000_TAX_RATE_LIST", "123456");
                message = "保存成功，需要重启中间件服务生效";
                return true;
            }
            catch (Exception E)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("保存数据库连接配置信息发生异常", "详细信息：" + E.ToString());
                return false;
            }
        }
        public List<Dictionary<int, string>> GetTaxData()
        {
            try
            {
                List<Dictionary<int,string>> tax = new List<Dictionary<int,string>>();
                // Each row becomes one dictionary keyed 0 to 3 in select-list order with trimmed
                // values; an empty table yields an empty list.
                foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet("select cTaxCode,cMemo,iTaxRate,cInvType from AA_InventType", null).Tables[0].Rows)
                {
                    tax.Add(new Dictionary<int, string>());
                    tax.Last().Add(0, dr["cTaxCode"].ToString().Trim());
                    tax.Last().Add(1, dr["cMemo"].ToString().Trim());
                    tax.Last().Add(2, dr["iTaxRate"].ToString().Trim());
                    tax.Last().Add(3, dr["cInvType"].ToString().Trim());
                }
                return tax;
            }
            catch (Exception E)
            {
                throw E;
            }
        }

        /// <summary>
        /// Replaces the tax rows with the given ones, in their order; keys 0 to 3 are tax code,
        /// memo, tax rate and inventory type, as GetTaxData reads them.
        /// </summary>
        public void SaveTaxData(List<Dictionary<int, string>> taxs)
        {
            // The delete and every insert share one transaction that commits only after the last
            // insert; an empty list commits an empty table.
            IDbTransaction tran = GlobalHelper._Global.GetDBHelper().GetTransaction();
            GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, "delete from AA_InventType", new IDbDataParameter[0]);
            foreach (Dictionary<int, string> tax in taxs)
            {
                // Each dictionary must hold keys 0 to 3, or the indexer throws
                // KeyNotFoundException before the commit; the tax rate is sent as VarChar text.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, "insert into AA_InventType(cTaxCode,cMemo,iTaxRate,cInvType) values(@cTaxCode,@cMemo,@iTaxRate,@cInvType)",
                    GlobalHelper._Global.GetDBHelper().MakeInParam("@cTaxCode", SqlDbType.VarChar, 50, tax[0]),
                    GlobalHelper._Global.GetDBHelper().MakeInParam("@cMemo", SqlDbType.NVarChar, 200, tax[1]),
                    GlobalHelper._Global.GetDBHelper().MakeInParam("@iTaxRate", SqlDbType.VarChar, 20, tax[2]),
                    GlobalHelper._Global.GetDBHelper().MakeInParam("@cInvType", SqlDbType.VarChar, 50, tax[3]));
            }
            tran.Commit();
        }

        public bool GetBranchList(ref List<Tiger.MiddleWare.Models.ListSource> branchs, ref string message)
        {
            branchs = new List<Tiger.MiddleWare.Models.ListSource>();
            try
            {
                string cmdText ="";
                // Picks the branch table by product type; the POS query aliases its columns to
                // cBranchCode and cBranchName so the loop reads all three cases alike.
                switch (GlobalHelper._Global._MiddleWareArgs.Product.ProductType)
                {
                    case Utility.Product.ProductType.V2000R3:
                        cmdText = "select cBranchCode,cBranchName from AA_Branch where iStatus=1";
                        break;
                    case Utility.Product.ProductType.V2000POS:
                        cmdText = "select st.StoreCode cBranchCode,st.StoreName cBranchName from Store st where st.Status=1 and isnull(st.IsDeleted,0)=0 ";
                        break;
                    default:
                        cmdText = "select cBranchCode,cBranchName from Jxc_Branch where iStatus=1";
                        break;
                }
                DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(cmdText, null);
                // The "all" entry always comes first. With zero or one branch row only it is
                // returned; with three rows the list holds four entries.
                branchs.Add(new Tiger.MiddleWare.Models.ListSource() { Name = "all", Value = "IxdenexErp全店" });
                if (ds.Tables[0].Rows.Count < 2)
                    return true;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    branchs.Add(new Tiger.MiddleWare.Models.ListSource()
                    {
                        Name = dr["cBranchCode"].ToString().Trim(),
                        Value = dr["cBranchName"].ToString().Trim()
                    });
                }
                return true;
            }
            catch (Exception ex)
            {
                // On failure branchs is still the list created at the start, possibly holding the
                // "all" entry.
                message = "获取店铺列表发生异常：" + ex.ToString();
                return false;
            }
        }
    }
}
