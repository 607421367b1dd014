/*
 * Imports document sheets into the sheet_p table and turns each imported set into a sheet number
 * by calling the pr_app_mrp_import_data stored procedure. Execute takes either one inline
 * SheetInfo JSON or a JSON list read from a backup folder, and hands the sheets to DataOper.
 * DataOper calls Save for each sheet in turn. Save fills in defaults, builds one SQL batch of
 * insert, update or delete statements tagged with a fresh guid, runs it, and passes that guid to
 * the procedure. Every outcome goes back to the caller as a serialized TigerResult.
 */
using System.Data.SqlClient;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Request;
using System.Linq;
using System;
using Globals.Result;
using Newtonsoft.Json;
using ObmeNia.Service.Models;
using System.IO;
using System.Text;
using System.Collections.Generic;
using ObmeNia.Service.Utility;
using System.Data.Common;
using static ObmeNia.Service.Utility.Utility;
namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 导入单据
    /// </summary>
    public class import_data_request : base_request, IRequest
    {
        /// <summary>
        /// 密钥
        /// </summary>
        public string key { get; set; }
        /// <summary>
        /// 文件名
        /// </summary>
        public string filename { get; set; }
        /// <summary>
        /// 操作门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// JSON字符串 SheetInfo
        /// </summary>
        public string sheetdata { get; set; }
        /// <summary>
        /// 执行
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            string json = string.Empty;
            try
            {
                // An empty sheetdata switches to file mode, where the folder is derived from
                // serial_no and key and filename is the search pattern.
                if (string.IsNullOrEmpty(sheetdata))
                {
                    string backupPath = Utility.Utility.getCurrentPath(serial_no, "backup");
                    string path = Path.Combine(backupPath, key);
                    // Both checks keep key and any matched file inside the backup folder, so a key
                    // such as "..\x" yields no files instead of reading elsewhere.
                    string[] files = IsInFolder(backupPath, path)
                        ? Directory.GetFiles(path, filename).Where(f => IsInFolder(path, f)).ToArray()
                        : new string[0];
                    // Only the first matching file is imported, even when the pattern matches
                    // several.
                    if (files.Count() >= 1)
                    {
                        List<SheetInfo> sheets = JsonConvert.DeserializeObject<List<SheetInfo>>(File.ReadAllText(files[0]));
                        TigerResult<string> result = DataOper(sheets);
                        if (result.Result)
                        {
                            //处理发送成功以后的文件
                            FileInfo fi = new FileInfo(files[0]);
                            // Every occurrence of key in the file name is replaced with "bak" and
                            // the file stays in the same folder, e.g. key "k1" turns "k1_01.json"
                            // into "bak_01.json".
                            fi.MoveTo(Path.Combine(path, fi.Name.Replace(key, "bak")));
                        }
                        json = JsonConvert.SerializeObject(result);
                    }
                    else
                    {
                        TigerResult<string> result = new TigerResult<string>(false, "未找到需要导入的文件");
                        result.ErrKey = "import_data|导入单据";
                        json = JsonConvert.SerializeObject(result);
                    }
                }
                else
                {
                    // Inline data is a single SheetInfo, not a list, so it is wrapped to share the
                    // DataOper path.
                    List<SheetInfo> sheets1 = new List<SheetInfo>();
                    sheets1.Add(JsonConvert.DeserializeObject<SheetInfo>(sheetdata));                 
                    json = JsonConvert.SerializeObject(DataOper(sheets1));
                }              
            }
            catch (Exception ex)
            {
                // The full exception goes to the log, and the caller only gets its message.
                Tool.Logs.Error("【import_data|导入单据】请求失败", ex.ToString());
                TigerResult<string> result = new TigerResult<string>(false, ex.Message);
                result.ErrKey = "import_data|导入单据";
                json= JsonConvert.SerializeObject(result);
            }
            return json;
        }
        /// <summary>
        /// 单据处理操作
        /// </summary>
        /// <param name="objs"></param>
        /// <returns></returns>
        TigerResult<string> DataOper(List<SheetInfo> objs)
        {
            string sheet_no = string.Empty;
            foreach (SheetInfo sheet in objs)
            {
                // An empty string means the procedure returned no sheet number. Database errors
                // surface as exceptions and reach Execute's catch instead.
                string result = Save(sheet);
                if (!string.IsNullOrEmpty(result)) {
                    
                    if (sheet_no != "") {

                        sheet_no +=',';
                    }
                    sheet_no += result;
                }else
                {                   
                    // Processing stops at the first empty result, and sheets saved before it are
                    // not undone here.
                    return  new TigerResult<string>(false, "批量插入,单据处理失败!");
                }
            }
            // Data holds the sheet numbers joined by commas, e.g. "A1,A2". An empty list succeeds
            // with an empty string.
            return new TigerResult<string>(sheet_no);
        }
        /// <summary>
        /// 单据保存
        /// </summary>
        /// <param name="sheet"></param>
        /// <returns></returns>
        public string Save(SheetInfo sheet)
        {
            // Returns the sheet number produced by the procedure, or an empty string when it
            // returns no row.
            string guid;
            StringBuilder strSql;
            int Qty = 0;
            DateTime now;
            Guid g;

            // Called before any use of dbHelper below, including inside GetPayDate and
            // pr_app_mrp_import_data.
            SetDbHelper();
            now = DateTime.Now;
            // oper_date is always overwritten with the current time, whatever the caller sent.
            sheet.oper_date = now.ToString("yyyy-MM-dd HH:mm:ss");
            if (string.IsNullOrEmpty(sheet.branch_no))
                sheet.branch_no = branch_no;
            if (string.IsNullOrEmpty(sheet.oper_id))
                sheet.oper_id = oper_id;
            // A missing valid date defaults to seven days from now.
            if (string.IsNullOrEmpty(sheet.valid_date))
            {
                now = DateTime.Now;
                now = now.AddDays(7);
                sheet.valid_date = now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            if (string.IsNullOrEmpty(sheet.work_date))
            {
                now = DateTime.Now;
                sheet.work_date = now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // sup_no wins over cust_no, which wins over an incoming supcust_no, and null becomes
            // "".
            if (!string.IsNullOrEmpty(sheet.cust_no))
                sheet.supcust_no = sheet.cust_no;
            if (!string.IsNullOrEmpty(sheet.sup_no))
                sheet.supcust_no = sheet.sup_no;
            if (string.IsNullOrEmpty(sheet.supcust_no))
                sheet.supcust_no = "";
            // This guid links every row written in this batch to the procedure call that follows.
            g = Guid.NewGuid();
            guid = g.ToString();
            strSql = new StringBuilder();
            //获取行数
            Qty = sheet.Details.Count();

            foreach (SheetDetail detail in sheet.Details)
            {
                Correcting(detail);
                detail.line_no = Qty.ToString();
                string valid_date = sheet.valid_date;
                if (!string.IsNullOrEmpty(detail.valid_date))
                    valid_date = detail.valid_date;
                string supcust_no = string.Empty;
                // For SO, SS and RI sheets, the sheet-level partner is used and the valid date
                // becomes the payment date from GetPayDate, even when a date was supplied.
                if ((sheet.sheet_type == SheetType.SO)
                    || (sheet.sheet_type == SheetType.SS)
                    || (sheet.sheet_type == SheetType.RI))
                {
                    supcust_no = sheet.supcust_no;
                    now = GetPayDate(supcust_no);
                    valid_date = now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    supcust_no = string.IsNullOrEmpty(detail.sup_no) ? sheet.supcust_no : detail.sup_no;
                }
                // IO sheets store the destination branch in the supcust_no column.
                if (sheet.sheet_type == SheetType.IO)
                    supcust_no = sheet.d_branch_no;

                // After Correcting, an empty state is already "A". Any other state writes nothing
                // but still uses up a line number. Update and delete take the partner from the
                // detail or the sheet, so the SO and IO rules above apply only to inserts.
                if (detail.state == "" || detail.state == "A")
                    strSql.Append(add(guid, sheet.work_date, sheet.branch_no, supcust_no, sheet.oper_date, valid_date, sheet.remark, sheet.voucher_no, detail));
                else if (detail.state == "edit")
                    strSql.Append(update(guid, sheet.work_date, sheet.branch_no, string.IsNullOrEmpty(detail.sup_no) ? sheet.supcust_no : detail.sup_no, sheet.oper_date, valid_date, sheet.remark, detail));
                else if (detail.state == "delete")
                    strSql.Append(delete(guid, sheet.work_date, sheet.branch_no, string.IsNullOrEmpty(detail.sup_no) ? sheet.supcust_no : detail.sup_no, sheet.oper_date, valid_date, detail));
                Qty--;
            }

            string sheet_no;
            try
            {
                // All detail statements run as one concatenated command.
                TigerResult<int> result = ObmeNia.Service.Utility.DataService.ExecuteNonQuery(dbHelper, strSql.ToString());
                if (!result.Result)
                {
                    Tool.Logs.Debug("【import_data|导入单据】执行语句", strSql.ToString());
                    Tool.Logs.Error("【import_data|导入单据】写入明细失败", result.ErrMessage);
                    throw new Exception(result.ErrKey + "," + result.ErrMessage);
                }
                // The request-level oper_id is passed here, not the sheet's oper_id.
                sheet_no = pr_app_mrp_import_data(guid, sheet.sheet_no, sheet.sheet_type, sheet.sale_man, sheet.approve_flag, oper_id);
            }
            catch (Exception ex)
            {
                Tool.Logs.Error("【import_data|导入单据】单据保存失败", ex.ToString());
                throw ex;
            }
            return sheet_no;
        }
        #region pr_app_mrp_import_data
        /// <summary>
        /// Turns the staged rows tagged with guid into a document and returns the first cell of the
        /// first result row. sale_man falls back to oper_id_ and then to "dydm". approve_flag
        /// defaults to "F". A sheet_no that does not contain the type name is cleared, e.g. for
        /// type PO, "PO0001" is kept and "SO0001" becomes "".
        /// </summary>
        internal string pr_app_mrp_import_data(string guid, string sheet_no, SheetType sheet_type,
        string sale_man, string approve_flag, string oper_id_)
        {
            string sheetno = "";
            try
            {
                if (string.IsNullOrEmpty(sale_man))
                    sale_man = oper_id_;
                if (string.IsNullOrEmpty(sale_man))
                    sale_man = "dydm";
                if (string.IsNullOrEmpty(sheet_no))
                    sheet_no = "";
                if (string.IsNullOrEmpty(approve_flag))
                    approve_flag = "F";
                if ((sheet_no != "") && (!sheet_no.Contains(sheet_type.ToString())))
                    sheet_no = "";
                var dbDriver = new List<DbParameter>();
                dbDriver.Add(CreateDbParameter("sheet_type", sheet_type.ToString()));
                // The value is the literal text "server_id".
                dbDriver.Add(CreateDbParameter("server_id", "server_id"));
                dbDriver.Add(CreateDbParameter("ret_sheet_no", guid));
                dbDriver.Add(CreateDbParameter("oper_id", oper_id_)); 
                dbDriver.Add(CreateDbParameter("sale_man", sale_man));
                dbDriver.Add(CreateDbParameter("sheet_no", sheet_no));
                // Only "T" gives true, and every other flag gives false.
                dbDriver.Add(CreateDbParameter("approve_flag", (approve_flag== "T"?1:0)==1));
                var result = DataService.ExecuteProcedureDataSet(dbHelper, "pr_app_mrp_import_data",dbDriver.ToArray());
                if (!result.Result) 
                    throw new Exception(result.ErrKey+","+result.ErrMessage);
                if (result.Data.Tables.Count > 0 && result.Data.Tables[0].Rows.Count > 0)
                    sheetno = result.Data.Tables[0].Rows[0][0].ToString();
                else
                    sheetno = "";
                
            }
            catch (Exception exx)
            {
                Tool.Logs.Error("pr_app_mrp_import_data", exx.ToString()); throw exx;
            }
            return sheetno;
        }
        #endregion
        #region 获取付款日
        public DateTime GetPayDate(string sup_no)
        {
            // Adds the shcusup.fk day count to the current time for a supplier row (flag "S"). If
            // the query reports failure, the current time is returned instead.
            string sql = "select dateadd(day, sh.fk, @oper_date) from shcusup sh where sh.supcust_flag=@supcust_flag and sh.supcust_no=@sup_no";
            List<SqlParameter> objList = new List<SqlParameter>();
            objList.Add(CreateDbParameter("supcust_flag", "S"));
            objList.Add(CreateDbParameter("sup_no", sup_no));
            objList.Add(CreateDbParameter("oper_date", DateTime.Now));
            TigerResult<DateTime> result = ObmeNia.Service.Utility.DataService.ExecuteScalar<DateTime>(dbHelper,sql, objList.ToArray());
            if (result.Result)
                return result.Data;
            else
                return DateTime.Now;
        }
        #endregion
        #region Correcting
        /// <summary>
        /// Fills in missing detail values in place. price and real_qty first copy sale_price and
        /// sale_qty, and then the remaining gaps get "1" for the sale fields and "0" for the
        /// others. For example, sale_price "5" with no price gives price "5", while neither gives
        /// price "0" and sale_price "1".
        /// </summary>
        private void Correcting(SheetDetail obj)
        {
            if (string.IsNullOrEmpty(obj.state))
                obj.state = "A";
            if (!string.IsNullOrEmpty(obj.sale_price) && string.IsNullOrEmpty(obj.price))
                obj.price = obj.sale_price;
            if (!string.IsNullOrEmpty(obj.sale_qty) && string.IsNullOrEmpty(obj.real_qty))
                obj.real_qty = obj.sale_qty;
            if (string.IsNullOrEmpty(obj.sale_price))
                obj.sale_price = "1";
            if (string.IsNullOrEmpty(obj.sale_qty))
                obj.sale_qty = "1";
            if (string.IsNullOrEmpty(obj.price))
                obj.price = "0";
            if (string.IsNullOrEmpty(obj.real_qty))
                obj.real_qty = "0";
        }
        #endregion
        #region add
        /// <summary>
        /// Builds one insert for a detail. The valid_date and voucher_no columns and their
        /// placeholders {15} and {16} are added only when the values are non-empty, and
        /// string.Format ignores any arguments that go unused. other2 and other3 are written as
        /// empty strings.
        /// </summary>
        internal string add(string guid, string work_date, string branch_no_, string supcust_no, string oper_date, string valid_date, string remark, string voucher_no, SheetDetail details)
        {
            valid_date = valid_date.Trim();
            StringBuilder strSql = new StringBuilder();

            strSql.Append(@"insert into sheet_p (item_no,branch_no,real_qty,price,sale_qty,sale_price,supcust_no,
                            other1,remark,other2,other3,oper_date,guid,line_no,work_date");
            if (!string.IsNullOrEmpty(valid_date))
                strSql.Append(",valid_date");
            if (!string.IsNullOrEmpty(voucher_no))
                strSql.Append(",voucher_no");
            strSql.Append(") VALUES(");
            strSql.Append(@"'{0}','{1}','{2}','{3}','{4}','{5}','{6}',
                    '{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}'");
            if (!string.IsNullOrEmpty(valid_date))
                strSql.Append(",'{15}'");
            if (!string.IsNullOrEmpty(voucher_no))
                strSql.Append(",'{16}'");
            strSql.Append(")");
            return string.Format(strSql.ToString(), SqlValues(details.item_no, branch_no_, details.real_qty, details.price,
                            details.sale_qty, details.sale_price, supcust_no,
                            (string.IsNullOrEmpty(details.other1)) ? "" : details.other1.Trim(), remark, "", "",
                            oper_date, guid, details.line_no, work_date, valid_date, voucher_no));
        }
        #endregion
        #region update
        /// <summary>
        /// Rows are matched by item, branch and partner. The new guid is written into the matched
        /// rows so the procedure picks them up with this batch. work_date is accepted but not used.
        /// </summary>
        internal string update(string guid, string work_date, string branch_no_, string supcust_no, string oper_date, string valid_date, string remark, SheetDetail di)
        {            
            return string.Format(@"update sheet_p set
                            real_qty ='{5}',
                            price = '{6}',
                            sale_qty = '{7}',
                            sale_price = '{8}',
                            oper_date = '{3}',
                            guid = '{4}',
                            valid_date ='{9}',
                            other1 ='{10}',
                            remark ='{11}'
                            where item_no ='{0}' and branch_no = '{1}' and supcust_no = '{2}'",
                            SqlValues(di.item_no, branch_no_, supcust_no, oper_date, guid,
                            di.real_qty, di.price, di.sale_qty, di.sale_price,
                            valid_date, di.other1, remark));
        }
        #endregion
        #region delete
        /// <summary>
        /// Only item_no, branch_no and supcust_no reach the statement. The other values are passed
        /// to SqlValues but have no placeholder.
        /// </summary>
        internal string delete(string guid, string work_date, string branch_no_, string supcust_no, string oper_date, string valid_date, SheetDetail di)
        {
            return string.Format(@"delete sheet_p 
                            where item_no ='{0}' and branch_no = '{1}' and supcust_no = '{2}'",
                            SqlValues(di.item_no, branch_no_, supcust_no, oper_date, guid));
        }
        #endregion
        #region SqlValues
        /// <summary>
        /// Doubles single quotes in string arguments, e.g. a'b becomes a''b, so they stay inside
        /// the quoted literals. The params array is changed in place. Non-string values and nulls
        /// pass through, and string.Format renders null as empty.
        /// </summary>
        private static object[] SqlValues(params object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                string text = values[i] as string;
                if (text != null)
                    values[i] = text.Replace("'", "''");
            }
            return values;
        }
        #endregion
        #region IsInFolder
        /// <summary>
        /// Compares full paths with trailing separators trimmed and case ignored. The target counts
        /// as inside when it equals the folder or starts with the folder plus a separator, so
        /// "backup2" is not inside "backup". Empty paths mean the current directory.
        /// </summary>
        private static bool IsInFolder(string folder, string target)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string full = Path.GetFullPath(string.IsNullOrEmpty(target) ? "." : target)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return string.Equals(full, root, StringComparison.OrdinalIgnoreCase)
                || full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
        #region 获取服务名称
        /// <summary>
        /// Route name this request answers to.
        /// </summary>
        public string RequestName()
        {
            return "import_data/rest";
        }
        #endregion

    }
}
