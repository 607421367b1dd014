/*
 * Reads and writes self-pay, VIP and banner settings in the database, and picks stored procedures,
 * tables and columns by the product type in GlobalHelper._Global._MiddleWareArgs. A shared
 * instance is built by the static constructor, replaced by Reload and handed out by _scbHelper.
 * Branch, box and setting reads fill ref arguments and return false with text in message on
 * failure. The VIP and banner reads return their results directly and rethrow errors. Each save
 * builds one SQL batch first and then runs it on a transaction from GetDBHelper, committing only
 * after the batch ran.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    partial class TigerSelfPayHelper
    {

        /// <summary>
        /// Stored as object, so _scbHelper casts it back on every read. Callers that keep a
        /// reference across Reload still hold the old instance.
        /// </summary>
        private static object _TigerSelfPayHelper;

        private object _scb;

        private List<string> _bags;

        /// <summary>
        /// Runs once before the type is first used, so _scbHelper has an instance to return from
        /// the start.
        /// </summary>
        static TigerSelfPayHelper()
        {
            _TigerSelfPayHelper = new TigerSelfPayHelper();
        }

        /// <summary>
        /// Every construction passes the new instance to Initialize before it is stored, including
        /// the ones made by the static constructor and by Reload.
        /// </summary>
        public TigerSelfPayHelper()
        {
            Initialize(this);
        }

        /// <summary>
        /// Replaces the shared instance with a freshly initialised one. The previous instance is
        /// neither reused nor disposed here.
        /// </summary>
        public static void Reload()
        {
            _TigerSelfPayHelper = new TigerSelfPayHelper();
        }

        public static TigerSelfPayHelper _scbHelper
        {
            get
            {
                return (TigerSelfPayHelper)_TigerSelfPayHelper;
            }
        }

        /// <summary>
        /// Doubles backslashes and single quotes so the value can sit inside a quoted SQL literal.
        /// For example, O'Brien\x becomes O''Brien\\x. Null is returned as null, and both
        /// string.Format and string concatenation then render it as empty text between the quotes.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        public bool GetBranchList(ref List<ListSource> branchs, ref string message)
        {
            // The list is replaced before the query runs. If the query fails, the caller gets an
            // empty list. If it fails partway through the rows, the caller gets the rows read so
            // far.
            branchs = new List<ListSource>();
            try
            {
                string procName = "";
                ProductType prolucttype = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // MobileSuper and every product type other than FastFood share the same procedure.
                // Only FastFood reads the light branch list.
                switch (prolucttype)
                {
                    case ProductType.MobileSuper:
                        procName = "P_TigerScanGetBranchList";
                        break;
                    case ProductType.FastFood:
                        procName = "P_TigerScanGetLightBranchList";
                        break;
                    default:
                        procName = "P_TigerScanGetBranchList";
                        break;
                }

                foreach (System.Data.DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(procName, null).Tables[0].Rows)
                {
                    // Both the display name and the code are trimmed. Only the first result table
                    // is read.
                    branchs.Add(new ListSource() { Name = dr["branch_name"].ToString().Trim(), Value = dr["BranchCode"].ToString().Trim() });
                }

                return true;
            }
            catch (System.Exception ex)
            {
                message = "TigerSelfPayHelper.GetBranchList:" + ex.ToString();
                return false;
            }
        }

        public bool CloseTigerSelfPay(ref string message)
        {
            try
            {
                StringBuilder _sb = new StringBuilder();
                ProductType prolucttype = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // FastFood returns true at once, without touching the database or message.
                // MobileSuper switches off open_state and zeroes single_wait_time in
                // t_tigerscansetting. Every other product clears LightOpen in t_tigerlightsetting.
                // Neither UPDATE has a WHERE clause, so every row of the table is changed.
                switch (prolucttype)
                {
                    case ProductType.MobileSuper:
                        _sb.Append(@"Update t_tigerscansetting set open_state=0,single_wait_time=0");
                        break;
                    case ProductType.FastFood:
                        return true;
                    default:
                        _sb.Append("Update t_tigerlightsetting set LightOpen=0");
                        break;
                }
                // Runs without a transaction. An exception here skips the message assignment, and
                // the catch puts the full exception text into message instead.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(_sb.ToString(), null);
                message = "该产品下没有此配置!";

                return true;
            }
            catch (System.Exception ex)
            {
                message = ex.ToString();
                return false;
            }
        }

        //获取数据库钱柜信息
        public bool GetDatabaseTigerSelfPayBagsInfo(ref List<string> bags, ref string message)
        {
            try
            {
                // BoxName values are added untrimmed, in result order.
                string procName = @"P_MiniMarketGetBoxInfo";
                object obj = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(procName, null);
                System.Data.DataSet ds = (System.Data.DataSet)obj;
                // bags is replaced only after the query and the cast succeed. A failure before
                // this point leaves the caller's list untouched.
                bags = new List<string>();
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    bags.Add(dr["BoxName"].ToString());
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // message receives whatever WriterErrorLogToDataBase returns for the logged method
                // name and exception text.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("TigerSelfPayHelper.GetDatabaseTigerSelfPayBagsInfo", @"获取数据库钱柜信息发生异常" + ex.ToString());
                return false;
            }
        }

        //获取数据库超市扫描设置
        public bool GetDatabaseTigerSelfPayInfo(ref string tsp, ref string message)
        {
            try
            {
                string procName = @"";
                ProductType prolucttype = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // MobileSuper reads P_TigerScanGetSetting, and all other product types read
                // P_TigerLightGetSetting.
                if (prolucttype == ProductType.MobileSuper)
                    procName = @"P_TigerScanGetSetting";
                else
                    procName = @"P_TigerLightGetSetting";

                string branchCode = "";

                // Every row is scanned, and tsp takes the trimmed value5 of each row whose trimmed
                // value4 equals "TigerSelfPay". With several matches the last one wins. With no
                // match, tsp keeps the value the caller passed in.
                foreach (System.Data.DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(procName, null).Tables[0].Rows)
                {
                    branchCode = dr["value4"].ToString().Trim();
                    if (branchCode == "TigerSelfPay")
                        tsp = dr["value5"].ToString().Trim();
                }
                return true;
            }
            catch (Exception ex)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("TigerSelfPayHelper.GetDatabaseTigerSelfPayBagsInfo", @"获取数据库钱柜信息发生异常" + ex.ToString());
                return false;
            }
        }

        //保存钱柜设置
        public bool SaveTigerSelfPayBags(List<string> bags, ref string message)
        {
            // trans stays null until GetTransaction returns. The catch therefore rolls back only
            // when a transaction was actually opened.
            System.Data.IDbTransaction trans = null;
            try
            {
                StringBuilder _sb = new StringBuilder();
                // The table is emptied and then refilled, one INSERT per entry. An empty list
                // leaves T_TigerBox empty. For example, ["A","B'"] gives Truncate Table
                // T_TigerBox;INSERT INTO T_TigerBox(BoxName) VALUES('A');INSERT INTO
                // T_TigerBox(BoxName) VALUES('B''');
                _sb.Append(@"Truncate Table T_TigerBox;");
                foreach (string s in bags)
                {
                    _sb.Append(string.Format(@"INSERT INTO T_TigerBox(BoxName) VALUES('{0}');", EscapeSqlValue(s)));//钱柜表
                }
                // The SQL is built before the transaction opens. A failure while building it, such
                // as a null bags list, reaches the catch with trans still null.
                trans = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, _sb.ToString(), null);
                message = "钱柜设置成功";
                // Commit only happens after the batch ran; if ExecuteNonQuery throws, the catch
                // rolls back, closes the connection and returns false.
                trans.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                if (trans != null)
                {
                    // The connection is read before rollback and dispose, so it is still at hand
                    // to dispose after them. Rollback errors are swallowed so the original
                    // exception is the one logged.
                    System.Data.IDbConnection conn = trans.Connection;
                    try { trans.Rollback(); } catch { }
                    trans.Dispose();
                    if (conn != null) conn.Dispose();
                }
                message = GlobalHelper._Global.WriterErrorLogToDataBase("TigerSelfPayHelper.SaveTigerSelfPayBags", @"保存钱柜设置发生异常" + ex.ToString());
                return false;
            }
        }

        //保存超市扫描设置
        public bool SaveTigerSelfPaySetting(string tsp, ref string message)
        {
            System.Data.IDbTransaction trans = null;
            try
            {
                StringBuilder _sb = new StringBuilder();
                ProductType prolucttype = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // Each product clears two setting tables and writes tsp as the only row of one of
                // them. MobileSuper writes t_tigerscansetting.value5. FastFood writes
                // T_TigerSetting.value3. Any other product writes T_TigerSetting.value5.
                switch (prolucttype)
                {
                    case ProductType.MobileSuper:
                        _sb.Append(@"Truncate table t_tigerscansetting;");
                        _sb.Append(@"Truncate table t_tigerlightsetting;");
                        _sb.Append(string.Format(@"Insert Into t_tigerscansetting(value5) values('{0}');", EscapeSqlValue(tsp)));
                        break;
                    case ProductType.FastFood:
                        _sb.Append(@"Truncate Table T_TigerSetting;");
                        _sb.Append(@"Truncate Table t_tigerlightsetting;");
                        _sb.Append(string.Format(@"Insert Into T_TigerSetting(value3) values('{0}');", EscapeSqlValue(tsp)));
                        break;
                    default:
                        _sb.Append(@"Truncate Table T_TigerSetting;");
                        _sb.Append(@"Truncate Table t_tigerscansetting;");
                        _sb.Append(string.Format( @"Insert Into T_TigerSetting(value5) values('{0}');", EscapeSqlValue(tsp)));
                        break;
                }
                // The whole batch of truncates and the insert goes through a single
                // ExecuteNonQuery call on this transaction.
                trans = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, _sb.ToString(), null);
                message = "该产品下没有此设置!";
                trans.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                if (trans != null)
                {
                    // Same cleanup as in SaveTigerSelfPayBags: keep the connection, roll back
                    // ignoring errors, then dispose both.
                    System.Data.IDbConnection conn = trans.Connection;
                    try { trans.Rollback(); } catch { }
                    trans.Dispose();
                    if (conn != null) conn.Dispose();
                }
                message = GlobalHelper._Global.WriterErrorLogToDataBase("TigerSelfPayHelper.SaveTigerSelfPaySetting", @"保存钱柜设置发生异常" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Truncates the same table pairs per product as SaveTigerSelfPaySetting. The insert,
        /// however, always targets t_tigerscansetting.value5, whatever the product. For FastFood
        /// that table is not truncated first, so the new row is added to any rows it already holds.
        /// </summary>
        public bool SaveTigerMobilePaySetting(string tsp, ref string message)
        {
            System.Data.IDbTransaction trans = null;
            try
            {
                StringBuilder _sb = new StringBuilder();
                ProductType prolucttype = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                switch (prolucttype)
                {
                    case ProductType.MobileSuper:
                        _sb.Append(@"Truncate table t_tigerscansetting;");
                        _sb.Append(@"Truncate table t_tigerlightsetting;");
                        _sb.Append(string.Format(@"Insert Into t_tigerscansetting(value5) values('{0}');", EscapeSqlValue(tsp)));
                        break;
                    case ProductType.FastFood:
                        _sb.Append(@"Truncate Table T_TigerSetting;");
                        _sb.Append(@"Truncate Table t_tigerlightsetting;");
                        _sb.Append(string.Format(@"Insert Into t_tigerscansetting(value5) values('{0}');", EscapeSqlValue(tsp)));
                        break;
                    default:
                        _sb.Append(@"Truncate Table T_TigerSetting;");
                        _sb.Append(@"Truncate Table t_tigerscansetting;");
                        _sb.Append(string.Format(@"Insert Into t_tigerscansetting(value5) values('{0}');", EscapeSqlValue(tsp)));
                        break;
                }
                // The batch is complete before the transaction opens, as in the other save
                // methods. Commit follows only after ExecuteNonQuery returns.
                trans = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, _sb.ToString(), null);
                message = "该产品下没有此设置!";
                trans.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                if (trans != null)
                {
                    // On failure the transaction is rolled back if possible, then it and its
                    // connection are disposed, before the error is logged.
                    System.Data.IDbConnection conn = trans.Connection;
                    try { trans.Rollback(); } catch { }
                    trans.Dispose();
                    if (conn != null) conn.Dispose();
                }
                message = GlobalHelper._Global.WriterErrorLogToDataBase("TigerSelfPayHelper.SaveTigerMobilePaySetting", @"保存移动支付设置发生异常" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 获取VIPTYPE
        /// </summary>
        /// <returns></returns>
        public List<ListSource> GetVipType()
        {
            try
            {
                string query = "";
                // Only RetailSuper, MobileFastFood and WholeSale set a query. For any other
                // product type, query stays empty and is passed to ExecuteReader as it is.
                switch (GlobalHelper._Global._MiddleWareArgs.Product.ProductType)
                {
                    case ProductType.RetailSuper:
                        query = "select V_GuId,V_Name from t_vip_type";
                        break;
                    case ProductType.MobileFastFood:
                    case ProductType.WholeSale:
                        query = "select vt_id,vt_name from t_fast_member_viptype";
                        break;
                }

                List<ListSource> vipList = new List<ListSource>();
                // The reader is closed only after all rows are read. Errors are rethrown to the
                // caller instead of being reported through a message.
                System.Data.IDataReader reader = GlobalHelper._Global.GetDBHelper().ExecuteReader(query, null);

                while (reader.Read())
                {
                    // Reads the id and the name by position, as each product's query lists them.
                    var list = new ListSource()
                    {
                        Value = reader[0].ToString().Trim(),
                        Name = reader[1].ToString()
                    };
                    vipList.Add(list);
                }
                // Value is trimmed but Name keeps its stored spacing, the same pattern
                // GetVipRegion and GetVipUser follow.
                reader.Close();
                return vipList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //获取会员器所属区域
        public List<ListSource> GetVipRegion()
        {
            try
            {
                // Unlike GetVipType, this query is the same for every product type, and its
                // columns are read by name.
                string query = "select V_GuId,V_Name from t_vip_region";
                List<ListSource> vipList = new List<ListSource>();
                System.Data.IDataReader reader = GlobalHelper._Global.GetDBHelper().ExecuteReader(query, null);
                while (reader.Read())
                {
                    var list = new ListSource()
                    {
                        Value = reader["V_GuId"].ToString().Trim(),
                        Name = reader["V_Name"].ToString()
                    };
                    vipList.Add(list);
                }
                reader.Close();
                return vipList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取数据库的会员器账号
        /// </summary>
        /// <returns></returns>
        public List<ListSource> GetVipUser()
        {
            try
            {
                List<ListSource> user = new List<ListSource>();
                // The stored procedure is invoked through a text query. Each row's v_usercode
                // becomes the trimmed Value and v_username the Name.
                string query = "Call P_MemberGetUserInfo()";
                System.Data.IDataReader reader = GlobalHelper._Global.GetDBHelper().ExecuteReader(query, null);
                while (reader.Read())
                {
                    user.Add(new ListSource()
                    {
                        Value = reader["v_usercode"].ToString().Trim(),
                        Name = reader["v_username"].ToString()
                    });
                }
                reader.Close();
                return user;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取会员器参数设置
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetVipInitSetting(List<string> keys)
        {
            try
            {
                Dictionary<string, string> settings = new Dictionary<string, string>();
                // Every row of t_vip_parameter is read, and only rows whose trimmed value1 appears
                // in keys are kept. The match uses ordinal, case-sensitive string equality. For
                // example, keys ["A"] with rows (" A ","1") and ("B","2") yields {"A":"1"}.
                string query = @"select * from t_vip_parameter";
                System.Data.IDataReader reader = GlobalHelper._Global.GetDBHelper().ExecuteReader(query, null);
                while (reader.Read())
                {
                    if (keys.Contains(reader["value1"].ToString().Trim()))
                    {
                        // Two rows whose trimmed value1 is the same listed key make Dictionary.Add
                        // throw ArgumentException, and that exception is rethrown.
                        settings.Add(reader["value1"].ToString().Trim(), reader["value2"].ToString().Trim());
                    }
                }
                reader.Close();
                return settings;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 会员器数据参数设置
        /// </summary>
        /// <param name="vals"></param>
        /// <returns></returns>
        public bool SetVipInitSetting(Dictionary<string, string> vals, ref string msg)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // For each key, existing rows with that value1 are deleted, then one row is
                // inserted with the key repeated in value3. For example, {"A":"1"} gives Delete
                // from t_vip_parameter where value1='A'; Insert into
                // t_vip_parameter(value1,value2,value3) values('A','1','A');
                foreach (var key in vals.Keys)
                {
                    sb.Append(@" Delete from t_vip_parameter where value1='" + EscapeSqlValue(key) + @"';");
                    sb.Append(@" Insert into t_vip_parameter(value1,value2,value3) values('" + EscapeSqlValue(key) + @"','" + EscapeSqlValue(vals[key]) + @"','" + EscapeSqlValue(key) + @"');");
                }
                var sql = sb.ToString();
                // The using block disposes the transaction. If ExecuteNonQuery throws, Commit is
                // skipped, so the batch is never committed, and the catch returns false with the
                // exception text in msg.
                using (var trans = GlobalHelper._Global.GetDBHelper().GetTransaction())
                {
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, sql, null);
                    trans.Commit();
                }
                msg = "设置成功";
                return true;
            }
            catch(Exception ex)
            {
                msg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 获取可用的banners
        /// </summary>
        /// <returns></returns>
        public static List<TigerSelfBannerInfo> GetBanners()
        {
            try
            {
                List<TigerSelfBannerInfo> infos = new List<TigerSelfBannerInfo>();
                // The method is static, so it reads banners without going through the shared
                // instance. The procedure is called through a text query on the one-argument
                // ExecuteDataSet overload.
                var sql = "Call P_Get_TigerSelfPayBanners()";
                var set = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql);
                foreach (System.Data.DataRow dr in set.Tables[0].Rows)
                {
                    // flow_id goes through int.Parse on the text form, so a non-numeric or null
                    // value throws FormatException, which is rethrown. img_val uses an as byte[]
                    // cast, so a null or non-binary column gives null instead of an exception.
                    infos.Add(new TigerSelfBannerInfo
                    {
                        flow_id = int.Parse(dr["flow_id"].ToString()),
                        img_guid = dr["img_guid"].ToString(),
                        img_name = dr["img_name"].ToString(),
                        screen_type = dr["screen_type"].ToString(),
                        img_val = dr["img_val"] as byte[],
                    });
                }
                return infos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
