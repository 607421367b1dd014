/*
 * Makes sure a database reached through a DBChannelContainer holds the stored procedures,
 * functions and menu rows the service needs, and records each finished check as true in the
 * container's CheckDic under a CheckDBType key. Most checks follow one pattern: return early when
 * Channel is null, run a count query, throw if that query fails, run a creation script when the
 * count calls for it, and set the flag only after that script succeeds. CheckAndUpdateMenu instead
 * syncs the app_func_cls and app_func tables with the lists from SystemFuncService: it deletes
 * rows no longer listed, reads the ids that remain, and inserts the missing ones.
 * CheckAndUpdateDBInit runs the update_data_base request and then the Pr_Serv_ta_allot_end check
 * before it sets its own flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Tiger.DataAccessEx;
using ObmeNia.Service.Request;
using Newtonsoft.Json.Linq;
using ObmeNia.Service.Models;
using Newtonsoft.Json;
using Globals.Result;
using ObmeNia.Service.Tool;

namespace ObmeNia.Service.Utility
{
    /// <summary>
    /// Holds no state of its own; every result is written into the CheckDic of the container passed
    /// in.
    /// </summary>
    public static class CheckAndUpdateDB
    {
        /// <summary>
        /// The results of both statements and of the update request are not checked, so the init
        /// flag is set whenever no call throws; an exception from the allot_end check skips it.
        /// </summary>
        public static void CheckAndUpdateDBInit(DBChannelContainer dbchannel)
        {
            string sql = "";
            DataService.ExecuteNonQuery(dbchannel.Channel, sql);
            sql = @"/****** 对象:  UserDefinedTableTypeFunction [dbo].[uf_print_label_distribute_out]    脚本日期: 12/04/2017 13:59:30 ******/
SET ANSI_NULLS ON
";
            DataService.ExecuteNonQuery(dbchannel.Channel, sql);
            ObmeNia.Service.Request.update_data_base _update = new ObmeNia.Service.Request.update_data_base()
            {
                serial_no = dbchannel.SerialNo,
                dbHelper = dbchannel.Channel
            };
            _update.Execute();
            CheckAndUpdatePr_Serv_ta_allot_end(dbchannel);
            dbchannel.CheckDic[CheckDBType.checkDBInit] = true;
        }

        /// <summary>
        /// 检测Func:[uf_auto_gen_item_no]是否存在，不存在则创建
        /// </summary>
        public static void CheckAndUpdateFuncAutoGenItemNo(DBChannelContainer dbchannel)
        {
            // A missing channel returns with the flag left unset.
            if (dbchannel.Channel == null)
            {
                return;
            }
            string sql = string.Empty;
            var count_result = DataService.ExecuteScalar(dbchannel.Channel, sql);
            if (!count_result.Result)
            {
                // A failed count query is raised as a plain Exception carrying the query's error
                // message.
                throw new Exception(count_result.ErrMessage);
            }
            // The unboxing cast requires the scalar to come back as a boxed int; null or another
            // numeric type throws InvalidCastException. A count of zero or less takes the create
            // branch.
            if ((int)count_result.Data <= 0)
            {
                //不存在
                sql = @"
";
                if (!DataService.ExecuteNonQuery(dbchannel.Channel, sql).Result)
                {
                    // A failed create script returns quietly and leaves the flag unset, so this is
                    // the only path on which the check stays undone.
                    return;
                }
                dbchannel.CheckDic[CheckDBType.uf_auto_gen_item_no] = true;
            }
            else
            {
                //已存在
                dbchannel.CheckDic[CheckDBType.uf_auto_gen_item_no] = true;
            }
        }


        /// <summary>
        /// Takes object and casts to DBChannelContainer on every access; any other argument type
        /// throws InvalidCastException at the first cast.
        /// </summary>
        private static void CheckAndUpdatePr_Serv_ta_allot_end(object dbchannel)
        {
            if (((ObmeNia.Service.Utility.DBChannelContainer)dbchannel).Channel == null)
            {
                return;
            }
            string sql = string.Format(@"CREATE PROCEDURE [dbo].{0} --会话session_key
", "[Pr_Serv_ta_allot_end]");
            var count_result = DataService.ExecuteScalar(((ObmeNia.Service.Utility.DBChannelContainer)dbchannel).Channel, sql);
            if (!count_result.Result)
            {
                throw new Exception(count_result.ErrMessage);
            }
            if ((int)count_result.Data <= 0)
            {
                //不存在
                sql = @"CREATE FUNCTION [dbo].[uf_print_label_distribute_out]
(
	-- Add the parameters for the function here
	@sheet_no  VARCHAR(20)  	-- 单号
) 
";
                if (!DataService.ExecuteNonQuery(((ObmeNia.Service.Utility.DBChannelContainer)dbchannel).Channel, sql).Result)
                {
                    return;
                }
                ((ObmeNia.Service.Utility.DBChannelContainer)dbchannel).CheckDic[CheckDBType.Pr_Serv_ta_allot_end] = true;
            }
            else
            {
                //已存在
                ((ObmeNia.Service.Utility.DBChannelContainer)dbchannel).CheckDic[CheckDBType.Pr_Serv_ta_allot_end] = true;
            }
        }

        /// <summary>
        /// Deletes first, outside the try, so a delete failure is not caught by the logging handler
        /// below; then reads the stored ids, compares them in memory with the generated lists and
        /// inserts only what is missing.
        /// </summary>
        public static void CheckAndUpdateMenu(DBChannelContainer dbchannel)
        {
            string initFuncCls = "";
            string initFunc = "";
            string existFuncCls = @"
SELECT 
    func_cls_id
FROM dbo.app_func_cls
";
            string existFunc = @"
SELECT 
    func_id
FROM dbo.app_func
";
            string deleteMenu = @"
delete dbo.app_func where func_id not in ({0});
delete dbo.app_func_cls where func_cls_id not in ({1});
";
            var newFuncCls = ObmeNia.Service.Request.system.SystemFuncService.GenarateFuncCls().Select(t => t.func_cls_id)
                .ToList();
            var newFunc = ObmeNia.Service.Request.system.SystemFuncService.GenarateFunc().Select(t => t.func_id)
                .ToArray();

            string func_cls_str = string.Empty;
            // Builds a comma list with a trailing comma that TrimEnd removes, e.g. ids 1, 2, 3
            // give "1,2,3," and then "1,2,3".
            newFuncCls.ForEach(t => { func_cls_str += t.ToString() + ","; });
            string func_str = string.Join(",", newFunc);
            func_cls_str = func_cls_str.TrimEnd(',');

            // Neither select contains a {0} placeholder, so Format leaves them unchanged and they
            // read every row; the filtering happens in the code below.
            existFuncCls = string.Format(existFuncCls, func_cls_str);
            existFunc = string.Format(existFunc, func_str);

            // Rows whose ids the generated lists no longer hold are stale; each id goes in as a parameter.
            SqlParameter[] deleteParams = newFunc.Select((t, i) => new SqlParameter("@func" + i, t))
                .Concat(newFuncCls.Select((t, i) => new SqlParameter("@func_cls" + i, t))).ToArray();
            // The first newFunc.Length parameters are the @funcN names and the rest are the
            // @func_clsN names. For example, func ids "a","b" and class id 5 give "not in
            // (@func0,@func1)" and "not in (@func_cls0)".
            deleteMenu = string.Format(deleteMenu, string.Join(",", deleteParams.Take(newFunc.Length).Select(p => p.ParameterName)),
                string.Join(",", deleteParams.Skip(newFunc.Length).Select(p => p.ParameterName)));
            var deleteMenu_result = DataService.ExecuteNonQuery(dbchannel.Channel, deleteMenu, deleteParams);

            // Any exception from here on is logged and swallowed, and the app_menu flag stays
            // unset.
            try
            {
                DataService.ExecuteNonQuery(dbchannel.Channel, initFuncCls);
                DataService.ExecuteNonQuery(dbchannel.Channel, initFunc);

                var db_func_cls = DataService.GetDataForSql<DataTable>(dbchannel.Channel, existFuncCls);
                var db_func = DataService.GetDataForSql<DataTable>(dbchannel.Channel, existFunc);

                List<int> db_func_cls_ids = new List<int>();
                // If the select fails, the id list stays empty and every generated class counts as
                // missing.
                if (db_func_cls.Result && db_func_cls.Data.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow row in db_func_cls.Data.Rows)
                    {
                        int id = Convert.ToInt32(row["func_cls_id"]);
                        db_func_cls_ids.Add(id);
                    }
                }

                var add_func_cls = newFuncCls.Where((t) => { return !db_func_cls_ids.Contains(t); }).ToArray();
                if (add_func_cls.Length > 0)
                {
                    // Calls the generator a second time to get full objects; this depends on it
                    // returning the same ids as the first call.
                    var newItems = ObmeNia.Service.Request.system.SystemFuncService.GenarateFuncCls()
                        .Where(t => add_func_cls.Contains(t.func_cls_id)).ToList();
                    // All missing rows are sent as one command, with one insert statement per
                    // line.
                    var sql = GenarageInsertApp_func_cls(newItems.ToArray());
                    DataService.ExecuteNonQuery(dbchannel.Channel, sql);
                }

                List<string> db_func_ids = new List<string>();

                if (db_func.Result && db_func.Data.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow row in db_func.Data.Rows)
                    {
                        // Trimmed so trailing padding in a stored id does not make an existing row
                        // look missing and insert it again.
                        string id = row["func_id"].ToString().Trim();
                        db_func_ids.Add(id);
                    }
                }

                var add_func = newFunc.Where((t) => { return !db_func_ids.Contains(t); }).ToArray();
                if (add_func.Length > 0)
                {
                    var newItems = ObmeNia.Service.Request.system.SystemFuncService.GenarateFunc()
                        .Where(t => add_func.Contains(t.func_id)).ToList();
                    var sql = GenarageInsertApp_func(newItems.ToArray());
                    DataService.ExecuteNonQuery(dbchannel.Channel, sql);
                }

                // Reached only when none of the statements above threw; a failed insert result
                // does not stop the flag.
                dbchannel.CheckDic[CheckDBType.app_menu] = true;
            }
            catch (Exception ex)
            {
                Logs.Error("CheckAndUpdateMenu", ex.ToString());
            }
        }

        /// <summary>
        /// Casts its argument to app_func_cls[]; an array of any other element type throws. The id
        /// and sort_no go in unquoted as numbers, and the name goes in as an N'' Unicode literal
        /// with its quotes doubled.
        /// </summary>
        private static string GenarageInsertApp_func_cls(object app_func_clsArray)
        {
            StringBuilder sb = new StringBuilder();
            var array = (ObmeNia.Service.Models.app_func_cls[])app_func_clsArray;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                sb.AppendLine(string.Format(@"insert into app_func_cls(func_cls_id,func_cls_name,sort_no)values({0},N'{1}',{2})"
                   , item.func_cls_id, EscapeSqlText(item.func_cls_name), item.sort_no));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Works like the class builder: func_cls and sort_no are unquoted numbers, and every text
        /// field is an N'' literal passed through EscapeSqlText first.
        /// </summary>
        private static string GenarageInsertApp_func(object app_funcArray)
        {
            StringBuilder sb = new StringBuilder();
            var array = (ObmeNia.Service.Models.app_func_list[])app_funcArray;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                sb.AppendLine(string.Format(@"insert into app_func(
    func_id,func_name,func_cls,func_version,sort_no,func_href,func_parm,other1,other2,other3
)values(N'{0}',N'{1}',{2},N'{3}',{4},N'{5}',N'{6}',N'{7}',N'{8}',N'{9}')"
                   , EscapeSqlText(item.func_id), EscapeSqlText(item.func_name), item.func_cls, EscapeSqlText(item.func_version), item.sort_no
                   , EscapeSqlText(item.func_href), EscapeSqlText(item.func_parm), EscapeSqlText(item.other1), EscapeSqlText(item.other2), EscapeSqlText(item.other3)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Doubles each single quote, so it's becomes it''s inside the literal. A null value
        /// returns null, which string.Format writes as nothing, giving N''.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }


        public static void CheckAndUpdatePr_Serv_po_plan_create(DBChannelContainer dbchannel)
        {
        }

        /// <summary>
        /// The create script runs whether or not the object exists. Only sql_head changes with the
        /// count, and the flag is set once that script succeeds.
        /// </summary>
        public static void Check_pr_app_mrp_import_data(DBChannelContainer dbchannel)
        {
            string object_name = "";
            if (dbchannel.Channel == null)
            {
                return;
            }
            string exist_sql = string.Format(@"CREATE PROCEDURE [dbo].{0} --会话session_key
", object_name);
            var count_result = DataService.ExecuteScalar(dbchannel.Channel, exist_sql);
            if (!count_result.Result)
            {
                throw new Exception(count_result.ErrMessage);
            }
            string sql_head = "";
            // A positive count means the object is already there, and sql_head is chosen for that
            // case.
            if ((int)count_result.Data > 0)
            {
                sql_head = "";
            }
            string sql = sql_head + string.Format(@"CREATE PROCEDURE [dbo].{0}
    @db_id int = '0'
", object_name);
            if (!DataService.ExecuteNonQuery(dbchannel.Channel, sql).Result)
            {
                return;
            }
            dbchannel.CheckDic[CheckDBType.pr_app_mrp_import_data] = true;
        }

        /// <summary>
        /// There is no null guard, so a null Channel throws when it is first used. Neither result
        /// is checked, so the flag is set whenever both calls return.
        /// </summary>
        public static void CheckAndUpdatePr_Serv_po_plan_collect(DBChannelContainer dbchannel)
        {
            string sql = "";
            dbchannel.Channel.ExecuteNonQuery(sql);
            sql = @"-- 将供应商预测转至订单预测(对外订单预测)";
            dbchannel.Channel.ExecuteNonQuery(sql);
            dbchannel.CheckDic[CheckDBType.Pr_Serv_po_plan_collect] = true;
        }

        public static void Check_pr_app_get_sheet_list(DBChannelContainer dbchannel)
        {
            string object_name = "";
            if (dbchannel.Channel == null) { return; }
            // The result of this first statement is ignored.
            DataService.ExecuteNonQuery(dbchannel.Channel, @"");
            string exist_sql = string.Format(@"CREATE PROCEDURE [dbo].{0} --会话session_key
", object_name);
            var count_result = DataService.ExecuteScalar(dbchannel.Channel, exist_sql);
            if (!count_result.Result)
            {
                throw new Exception(count_result.ErrMessage);
            }
            // The flag is set only when the object was absent and the create script succeeded. An
            // existing object leaves it unset.
            if ((int)count_result.Data <= 0)
            {
                //不存在
                string sql = @"";
                if (DataService.ExecuteNonQuery(dbchannel.Channel, sql).Result)
                {
                    dbchannel.CheckDic[CheckDBType.pr_app_get_sheet_list] = true;
                }
            }
        }

        public static void Check_pr_app_get_sheet_info(DBChannelContainer dbchannel)
        {
            string object_name = "";
            if (dbchannel.Channel == null)
            {
                return;
            }
            DataService.ExecuteNonQuery(dbchannel.Channel, @"");
            string exist_sql = string.Format(@"CREATE PROCEDURE [dbo].{0} --会话session_key
", object_name);
            var count_result = DataService.ExecuteScalar(dbchannel.Channel, exist_sql);
            if (!count_result.Result)
            {
                throw new Exception(count_result.ErrMessage);
            }
            if ((int)count_result.Data <= 0)
            {
                //不存在
                string sql = @"";
                // As in the sheet-list check, the flag is written only on the create path.
                if (DataService.ExecuteNonQuery(dbchannel.Channel, sql).Result)
                {
                    dbchannel.CheckDic[CheckDBType.pr_app_get_sheet_info] = true;
                }
            }
        }

        public static void Check_pr_app_sheet_approve(DBChannelContainer dbchannel)
        {
            string object_name = "";
            if (dbchannel.Channel == null)
            {
                return;
            }
            DataService.ExecuteNonQuery(dbchannel.Channel, @"");
            string exist_sql = string.Format(@"CREATE PROCEDURE [dbo].{0} --会话session_key
", object_name);
            var count_result = DataService.ExecuteScalar(dbchannel.Channel, exist_sql);
            if (!count_result.Result)
            {
                throw new Exception(count_result.ErrMessage);
            }
            if ((int)count_result.Data <= 0)
            {
                //不存在
                exist_sql = @"";
                // exist_sql is reused to hold the create script; the flag depends on that script's
                // result.
                if (DataService.ExecuteNonQuery(dbchannel.Channel, exist_sql).Result)
                {
                    dbchannel.CheckDic[CheckDBType.pr_app_sheet_approve] = true;
                }
            }
        }


        public static void Check_pr_app_sheet_delete(DBChannelContainer dbchannel)
        {
            string object_name = "";
            if (dbchannel.Channel == null)
            {
                return;
            }
            DataService.ExecuteNonQuery(dbchannel.Channel, @"");
            string exist_sql = string.Format(@"CREATE PROCEDURE [dbo].{0} --会话session_key
", object_name);
            string sql = "";
            var count_result = DataService.ExecuteScalar(dbchannel.Channel, exist_sql);
            if (!count_result.Result)
            {
                throw new Exception(count_result.ErrMessage);
            }
            if ((int)count_result.Data <= 0)
            {
                //不存在
                sql = @"";
                // As in the checks above, an object that already exists leaves pr_app_sheet_delete
                // unset.
                if (DataService.ExecuteNonQuery(dbchannel.Channel, sql).Result)
                {
                    dbchannel.CheckDic[CheckDBType.pr_app_sheet_delete] = true;
                }
            }
        }

        public static void Check_uf_realtime_stock(DBChannelContainer dbchannel)
        {
            if (dbchannel.Channel == null)
            {
                return;
            }
            string exist_sql = "";
            string sql = "";
            var count_result = DataService.ExecuteScalar(dbchannel.Channel, exist_sql);
            if (!count_result.Result)
            {
                throw new Exception(count_result.ErrMessage);
            }
            // A count other than 1 marks the check done without running any script. A count of
            // exactly 1 runs the script and marks the check done only if it succeeds.
            if ((int)count_result.Data != 1)
            {
                dbchannel.CheckDic[CheckDBType.uf_realtime_stock] = true;
            }
            else
            {
                sql = @"";
                if (DataService.ExecuteNonQuery(dbchannel.Channel, sql).Result)
                {
                    dbchannel.CheckDic[CheckDBType.uf_realtime_stock] = true;
                }
            }
        }

        public static void Check_uf_get_paydate(DBChannelContainer dbchannel)
        {
            if (dbchannel.Channel == null)
            {
                return;
            }
            string sql = "";
            // The first statement's result is ignored; only the second decides whether
            // uf_get_paydate is flagged.
            DataService.ExecuteNonQuery(dbchannel.Channel, sql);
            sql = @"";
            if (!DataService.ExecuteNonQuery(dbchannel.Channel, sql).Result)
            {
                return;
            }
            dbchannel.CheckDic[CheckDBType.uf_get_paydate] = true;
        }
    }
}
