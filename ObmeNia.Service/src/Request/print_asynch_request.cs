/*
 * Copies report templates from the database at ConnectionSetting.ReportSqlitebDB into the
 * reporttemplate table of the server database named by dbServer and dbName. The server's latest
 * Time is read first, and only templates with state 1 and sync 2 that are newer than it are
 * fetched. Each one is updated when its RId already exists on the server and inserted otherwise. A
 * failed read returns its error, a failed write returns a sync-failure message, and otherwise the
 * result carries "success".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using Newtonsoft.Json;

using Tiger.Report.Design.Model;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;
using ObmeNia.Service.InterFace;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 报表打印-异步
    /// </summary>
    public class print_asynch_request : base_request, IRequest
    {
        public string dbServer { get; set; }
        public string dbName { get; set; }

        public string Execute()
        {
            // Both names go through ConnectionValue so that each fills exactly one value slot in
            // the connection string format.
            DbHelper _helper = DbHelper.GetHelper(string.Format(ConnectionSetting.connectionString_Server, ConnectionValue(dbServer), ConnectionValue(dbName)));

            // This must run before the fetch, because its value is the lower bound on Time for the
            // templates to copy.
            var maxtime = MaxTime(_helper);

            var result = DataService.GetDataForSql<List<ReportTemplate>>(ConnectionSetting.ReportSqlitebDB, string.Format("select * from reporttemplate where state = 1 and sync = 2 and [Time] > '{0}'", SqlEscape(maxtime)));
            bool saved = true;
            // No newer template leaves Data null: there is nothing to write.
            if(result.Result && result.Data != null)
            {
                foreach(ReportTemplate temp in result.Data)
                {
                    // A template that is not written fails the request; the others are still written.
                    if (ExistsServer(_helper, temp.RId))
                    {
                        // &= only ever clears saved, so one failed write is not undone by later
                        // successful ones.
                        saved &= TemplateUpdate(_helper, temp);
                        continue;
                    }
                    else
                    {
                        saved &= TemplateAdd(_helper, temp);
                    }
                }
            }

            // The read error is checked before saved, because saved stays true when nothing was
            // read.
            if (!result.Result)
            {
                return JsonConvert.SerializeObject(new Globals.Result.TigerResult<string>(false, result.ErrMessage) { ErrKey = result.ErrKey });
            }
            if (!saved)
            {
                return JsonConvert.SerializeObject(new Globals.Result.TigerResult<string>(false, "模板同步失败"));
            }
            return JsonConvert.SerializeObject(new Globals.Result.TigerResult<string>("success"));
        }

        /// <summary>
        /// 获取服务器最大时间
        /// </summary>
        private string MaxTime(DbHelper _helper)
        {
            string sql_time = "select max(Time) from reporttemplate ";
            var maxtime = DataService.ExecuteScalar(_helper, sql_time);
            if (maxtime.Result && maxtime.Data != null) return maxtime.Data.ToString();

            // With no result, "0" becomes the string lower bound, so the fetch compares every Time
            // against '0'.
            return "0";
        }

        /// <summary>
        /// 判断服务器同步的版本是否已经同步过来了
        /// </summary>
        private bool ExistsServer(DbHelper _helper, int rid)
        {
            string sql = string.Format("select count(*) from reporttemplate where RId = {0} ", rid);
            var count = DataService.ExecuteScalar(_helper, sql);

            // The count is compared as text: any count other than "0" means the RId is present,
            // while a failed count query counts as absent, so the template is inserted.
            if (count.Result && count.Data != null && !count.Data.ToString().Equals("0")) return true;

            return false;
        }

        /// <summary>
        /// 添加模板
        /// </summary>
        private bool TemplateAdd(DbHelper _helper, ReportTemplate temp)
        {
            string sql = "insert into reporttemplate(RId, TemplateName, DataJson, SourceXML)";
            // The numeric RId is written unquoted, while the three text columns are escaped and
            // quoted.
            sql += string.Format(" values({0}, '{1}', '{2}', '{3}')", temp.RId, SqlEscape(temp.TemplateName), SqlEscape(temp.DataJson), SqlEscape(temp.SourceXML));
            return DataService.ExecuteNonQuery(_helper, sql).Result;
        }
        /// <summary>
        /// 更新模板信息
        /// </summary>
        private bool TemplateUpdate(DbHelper _helper, ReportTemplate temp)
        {
            string sql = string.Format("update reporttemplate set TemplateName = '{1}', DataJson = '{2}', SourceXML = '{3}' where RId = {0}", temp.RId, SqlEscape(temp.TemplateName), SqlEscape(temp.DataJson), SqlEscape(temp.SourceXML));
            return DataService.ExecuteNonQuery(_helper, sql).Result;
        }

        public string RequestName()
        {
            return "print_asynch_request";
        }

        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Lets SqlConnectionStringBuilder format the value as a Data Source entry, quoting it when
        /// it holds characters such as ';', then keeps the text after the first '='; "srv" gives
        /// "Data Source=srv" and so "srv". A null value becomes empty.
        /// </summary>
        private static string ConnectionValue(string value)
        {
            var builder = new SqlConnectionStringBuilder { DataSource = value ?? string.Empty };
            string text = builder.ConnectionString;
            int index = text.IndexOf('=');
            return index < 0 ? string.Empty : text.Substring(index + 1);
        }
    }
}
