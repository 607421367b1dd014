/*
 * Keeps cached Alipay store and image data for the middleware and edits the related rows in the
 * local database. Reload creates a process-wide AlipayHelper instance. That instance loads its
 * cache from the AlipayBranchInfo table, and saves it back there, as JSON keyed by the string form
 * of _AlipayInfo. The other methods work on the database directly: they turn Alipay on for one
 * store inside a single transaction, list stores from a table chosen by the current product type,
 * and read, add or delete store-to-Alipay ID pairs in AlipayFlowNo. Most methods catch their own
 * exceptions and report failure through a bool and a ref message; the two cache methods only write
 * a log.
 */
using Aop.Api.Domain;
using Aop.Api.Request;
using Aop.Api.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using ZaldeRix;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    partial class AlipayHelper
    {
        /// <summary>
        /// Shared instance behind _AlipayHelper; it stays null until Reload has run at least once.
        /// </summary>
        private static AlipayHelper _alipayHelper;

        /// <summary>
        /// Replaces the shared instance with a new one, so any state set on the previous one, such
        /// as IsEdit, Images or AlipayBranchs, is no longer reachable through _AlipayHelper.
        /// </summary>
        public static void Reload()
        {
            _alipayHelper = new AlipayHelper();
        }

        public static AlipayHelper _AlipayHelper
        {
            get { return AlipayHelper._alipayHelper; }
        }

        public bool IsEdit=false;

        public List<AlipayBranchImageInfo> Images =null;

        /// <summary>
        /// Cached store records keyed by string; filled from the row whose DataType parses to 店铺信息
        /// and written back as JSON by SetAlipayCacheData.
        /// </summary>
        public Dictionary<string, AlipayShopInfo> AlipayBranchs = null;

        private List<AreaInfo> Areas = null;

        private List<AlipayBranchItemTypeInfo> BranchType = null;

        private Dictionary<string, string> Translation = null;

        private Aop.Api.IAopClient AlipayClient = null;

        /// <summary>
        /// Its ToString() value is the AlipayID key for every AlipayBranchInfo read and write, so
        /// it must be set before either cache method runs.
        /// </summary>
        public dynamic _AlipayInfo = null;

        private void GetAlipayCacheData()
        {
            try
            {
                // Each stored row holds one JSON blob per data type for the current AlipayID.
                string sql = "SELECT DataType,DataContent FROM AlipayBranchInfo WHERE AlipayID=@AlipayID";
                using (IDbConnection conn = GlobalHelper._Global.GetNewConnection())
                {                    
                    conn.Open();
                    IDataReader dr = GlobalHelper._Global.ExecuteDataReader(conn, sql, new IDbDataParameter[] { GlobalHelper._Global.CreateParameter("@AlipayID", _AlipayInfo.ToString()) });
                    // The DataType column text goes through Enum.Parse, which accepts a member
                    // name or a numeric string; text that matches neither throws, and the outer
                    // catch logs it.
                    AlipayDataType TypeData = 0;
                    while (dr.Read())
                    {
                        TypeData = (AlipayDataType)Enum.Parse(typeof(AlipayDataType),dr["DataType"].ToString());
                        // If several rows share a type, the last one read wins. A null
                        // deserialization result leaves the earlier value in place.
                        if (TypeData == AlipayDataType.店铺信息)
                        {
                            Dictionary<string, AlipayShopInfo> shopTemp = JsonTools.JavaJsonToObject<Dictionary<string, AlipayShopInfo>>(dr["DataContent"].ToString());
                            if (shopTemp != null)
                            {
                                AlipayBranchs = shopTemp;
                            }
                        }
                        else if (TypeData==AlipayDataType.图片)
                        {
                            List<AlipayBranchImageInfo> imageTemp = JsonTools.JavaJsonToObject<List<AlipayBranchImageInfo>>(dr["DataContent"].ToString());
                            if (imageTemp != null)
                            {
                                Images = imageTemp;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so after an error Images and AlipayBranchs keep
                // whatever they held before the call, or what was read before the throw.
                GlobalHelper._Global.OutputLog("GetAlipayCacheData", "获取支付宝相关信息，错误原因：" + ex.ToString());
            }
        }

        /// <summary>
        /// Writes Images and AlipayBranchs as separate rows, each by a delete-then-insert, so every
        /// call leaves one row per AlipayID and data type.
        /// </summary>
        public void SetAlipayCacheData()
        {
            try
            {
                string sql = "DELETE FROM AlipayBranchInfo WHERE AlipayID=@AlipayID AND DataType=@DataType;INSERT INTO AlipayBranchInfo(AlipayID,DataType,DataContent) VALUES (@AlipayID,@DataType,@DataContent)";
                // The two statements run as separate calls with no shared transaction; if the
                // second one fails, the image row saved by the first stays committed.
                GlobalHelper._Global.ExecuteNonQuery(sql, GlobalHelper._Global.CreateParameter("@AlipayID", _AlipayInfo.ToString())
                ,GlobalHelper._Global.CreateParameter("DataContent",JsonTools.ToJson(Images))
                ,GlobalHelper._Global.CreateParameter("DataType",1));

                GlobalHelper._Global.ExecuteNonQuery(sql, GlobalHelper._Global.CreateParameter("@AlipayID", _AlipayInfo.ToString())
              , GlobalHelper._Global.CreateParameter("DataContent", JsonTools.ToJson(AlipayBranchs))
              , GlobalHelper._Global.CreateParameter("DataType", 2));
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers cannot tell whether the save
                // succeeded.
                GlobalHelper._Global.OutputLog("GetAlipayCacheData", "保存支付宝相关信息，错误原因：" + ex.ToString());
            }
        }

        /// <summary>
        /// Turns Alipay on for the store whose ID is passed as url by running a batch of UPDATE
        /// statements in one transaction; returns false with the exception text in message if any
        /// step fails.
        /// </summary>
        public bool BranchOpenAlipay(string url, ref string message)
        {
            try
            {
                StringBuilder xInput = new StringBuilder();
                Tiger.Utility.Product.ProductType type = GlobalHelper._Global._MiddleWareArgs.ToProductType();
                object value = null;
                string payTypeID = "";
                // The standalone edition marks the store open in AlipayDigitalRbranchDetail; the
                // default branch uses AlipayShopBaseInfo instead. Both set the same SysParameter
                // flags and enable the PayType row.
                if (type == ProductType.天机云餐饮单机版)
                {
                    value = GlobalHelper._Global.ExecuteScalar("SELECT PayTypeID FROM PayType WHERE PayTypeName='支付宝'", new IDbDataParameter[0]);
                    // If no PayType row is named 支付宝, payTypeID is bound as an empty string.
                    payTypeID = value == null ? "" : value.ToString();
                    xInput.Append("\r\n");
                    xInput.Append("UPDATE SysParameter SET ParamValue='1' WHERE ParamName='AlipayEnabled';");
                    xInput.Append("\r\n");
                    xInput.Append("UPDATE AlipayDigitalRbranchDetail SET IsOpen=1 WHERE shopID=@shopID;");
                    xInput.Append("\r\n");
                    xInput.Append("UPDATE SysParameter SET ParamValue='1' WHERE ParamName='AlipayScanPay';");
                    xInput.Append("\r\n");
                    xInput.Append("UPDATE SysParameter SET ParamValue='1' WHERE ParamName='AlipayBranchOpen';");
                    xInput.Append("\r\n");
                    xInput.Append("UPDATE SysParameter SET ParamValue='1' WHERE ParamName='AlipayAutoCheckout';");
                    xInput.Append("\r\n");
                    xInput.Append("UPDATE PayType SET IsEnabled=1 WHERE PayTypeID=@payTypeID;");
                }
                else if (type == ProductType.天机云餐饮)
                {
                    // For 天机云餐饮, the method reports success without touching the database.
                    return true;
                }
                else
                {
                    value = GlobalHelper._Global.ExecuteScalar("SELECT PayTypeID FROM PayType WHERE PayTypeName='支付宝'", new IDbDataParameter[0]);
                    payTypeID = value == null ? "" : value.ToString();
                    xInput.Append("\r\n");
                    xInput.Append("UPDATE SysParameter SET ParamValue='1' WHERE ParamName='AlipayEnabled';");
                    xInput.Append("\r\n");
                    xInput.Append("UPDATE SysParameter SET ParamValue='1' WHERE ParamName='AlipayBranchOpen';");
                    xInput.Append("\r\n");
                    xInput.Append("UPDATE SysParameter SET ParamValue='1' WHERE ParamName='AlipayScanPay';");
                    xInput.Append("\r\n");
                    xInput.Append("UPDATE AlipayShopBaseInfo SET IsOpen=1 WHERE shopID=@shopID;");
                    xInput.Append("\r\n");
                    xInput.Append("UPDATE SysParameter SET ParamValue='1' WHERE ParamName='AlipayAutoCheckout';");
                    xInput.Append("\r\n");
                    xInput.Append("UPDATE PayType SET IsEnabled=1 WHERE PayTypeID=@payTypeID;");
                }

                // A null url is bound as an empty string for @shopID.
                IDbDataParameter[] parameters ={
                                                   GlobalHelper._Global.CreateParameter("@shopID", url ?? ""),
                                                   GlobalHelper._Global.CreateParameter("@payTypeID", payTypeID)
                };
                IDbTransaction trans = GlobalHelper._Global.BeginTransaction();
                // The connection is captured up front so it can still be closed after the
                // transaction has completed and been disposed.
                IDbConnection transConn = trans.Connection;
                try
                {
                    GlobalHelper._Global.ExecuteNonQuery(trans, xInput.ToString(), parameters);
                    trans.Commit();
                }
                catch
                {
                    // Rolls back the whole batch so that no flag is left half set, then rethrows
                    // so the outer catch can build the message.
                    trans.Rollback();
                    throw;
                }
                finally
                {
                    trans.Dispose();
                    if (transConn != null)
                    {
                        transConn.Close();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {

                message = "开启门店时发生了错误：" + ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Fills branchs with a trimmed ID and name for each store. The source table depends on the
        /// product type, matching the tables BranchOpenAlipay updates. branchs is always replaced
        /// with a new list, even when the method fails.
        /// </summary>
        public bool GetBranchList(ref List<ListSource> branchs,ref string message)
        {
            branchs = new List<ListSource>();
            try
            {
                string sql = "";
                switch (GlobalHelper._Global._MiddleWareArgs.ToProductType())
                {
                    case ProductType.天机云餐饮单机版:
                        sql = "select * from AlipayDigitalRbranchDetail";
                        break;
                    case ProductType.天机云餐饮:
                        sql = "SELECT * FROM AlipayBranchDetail";
                        break;
                    default:
                        sql = "SELECT * FROM AlipayShopBaseInfo";
                        break;
                }
                // Passing null parameters runs the query with no bound values; each row must have
                // shopID and shopName columns.
                foreach (DataRow row in GlobalHelper._Global.ExecuteDataTable(sql, null).Rows)
                {
                    branchs.Add(new ListSource
                    {
                        ID = row["shopID"].ToString().Trim(),
                        Name = row["shopName"].ToString().Trim()
                    });
                }
                return true;
            }
            catch (Exception ex)
            {
                message = "获取门店列表时发生了错误，原因：" + ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Same table choice as the public overload, but returns only the trimmed store IDs.
        /// </summary>
        private bool GetBranchList(ref List<string> branchs, ref string message)
        {
            branchs = new List<string>();
            try
            {
                string sql = "";
                switch (GlobalHelper._Global._MiddleWareArgs.ToProductType())
                {
                    case ProductType.天机云餐饮单机版:
                        sql = "select * from AlipayDigitalRbranchDetail";
                        break;
                    case ProductType.天机云餐饮:
                        sql = "SELECT * FROM AlipayBranchDetail";
                        break;
                    default:
                        sql = "SELECT * FROM AlipayShopBaseInfo";
                        break;
                }
                foreach (DataRow row in GlobalHelper._Global.ExecuteDataTable(sql, null).Rows)
                {
                    branchs.Add(row["shopID"].ToString().Trim());
                }
                return true;
            }
            catch (Exception ex)
            {
                message = "获取门店列表时发生了错误，原因：" + ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Builds a shopID-to-alipayID map from every AlipayFlowNo row.
        /// </summary>
        public bool GetAlipayFlowID(ref Dictionary<string, string> flows, ref string message)
        {
            flows = new Dictionary<string, string>();
            try
            {
                string sql = "select * from AlipayFlowNo";
                foreach (DataRow dr in GlobalHelper._Global.ExecuteDataTable(sql, null).Rows)
                {
                    // Dictionary.Add throws on a repeated shopID, so a duplicate makes the method
                    // return false, with flows holding only the rows read before it.
                    flows.Add(dr["shopID"].ToString(), dr["alipayID"].ToString());
                }
                return true;
            }
            catch (Exception ex)
            { 
                message="获取支付宝门店流水号时发生了错误，原因："+ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Records one store-to-Alipay ID pair; alipayID fills the alipayID column and branchNo
        /// fills shopID.
        /// </summary>
        private bool InsertAlipayFlowID(string branchNo, string alipayID,ref string message)
        {
            try
            {
                string sql = "INSERT INTO AlipayFlowNo(alipayID,shopID)VALUES (@alipayID,@shopID)";
                GlobalHelper._Global.ExecuteNonQuery(sql, GlobalHelper._Global.CreateParameter("@alipayID", alipayID),
                    GlobalHelper._Global.CreateParameter("@shopID", branchNo));
                return true;
            }
            catch (Exception ex)
            {
                message = "更新支付宝门店流水号时发生了错误，原因：" + ex.ToString();
                return false;
            }
        }

        public bool DeleteAlipayFlowID(string alipayID, ref string message)
        {
            try
            {
                // Removes every AlipayFlowNo row with this Alipay ID, whatever store it belongs
                // to.
                string sql = "DELETE FROM AlipayFlowNo WHERE AlipayID=@alipayID";
                GlobalHelper._Global.ExecuteNonQuery(sql, GlobalHelper._Global.CreateParameter("@alipayID", alipayID));
                return true;
            }
            catch (Exception ex)
            {
                message = "删除支付宝门店流水号时发生了错误，原因：" + ex.ToString();
                return false;
            }
        }


    }
}
