/*
 * Reads bulk-purchase sheets and member-card records from the database and turns them into byte
 * payloads for callers. GetCoBigBuySheetByOne runs one master query and one detail query over the
 * same optional date range. It groups the detail rows under each master by sheet_no and serializes
 * the resulting list, optionally compressed. GetVIPInfoOfFile returns the cached member file held
 * in FileByte, and when CreateFileDate is a day or more old it first starts ExportDataIntoDBF on a
 * new thread to rebuild that file. The two methods coordinate through the static IsCreateFile
 * flag: ExportDataIntoDBF clears it when it finishes, and callers poll it until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tiger.MiddleWare.Models;
using Tiger.NewHandler;
using System.Data;
using System.IO;
using Tiger.Utility;
using System.Data.SqlClient;
using System.Threading;
using System.IO.Compression;

namespace Tiger.MiddleWare.Service.BLL
{
    public partial class ItemInOutHelper
    {
        /// <summary>
        /// Builds the sheet list for the given range and writes its serialized bytes to data; the
        /// returned message reports the outcome in State and an error text in Msg. If either date
        /// is null or empty, no date filter is added and every sheet is read. When an exception
        /// occurs, data is null and State is false.
        /// </summary>
        public static W82RetMsg GetCoBigBuySheetByOne(out byte[] data, bool isCompress, string startDate, string endDate)
        {

            W82RetMsg re = default;
            List<W82CoBigBuySheet> Sheets  = null;
            W82CoBigBuySheet Sheet =default;
            W82CoBigBuySheetMaster SheetMaster =default;
            List<W82CoBigBuySheetDetail> SheetDetails =null;
            W82CoBigBuySheetDetail Detail = default;
            // Creates the message object and the empty list that every later path, including the
            // catch block, relies on.
            if (Sheets == null)
            {
                re = new W82RetMsg();
                Sheets = new List<W82CoBigBuySheet>();
            }
            try
            {
                List<SqlParameter> plist = new List<SqlParameter>();
                W82CoBigBuySheetMaster w82CoBigBuySheet = new W82CoBigBuySheetMaster();
                // Builds the master SELECT text from the model's attributes; an empty result means
                // no query could be formed, so the method returns early with data set to null.
                string sqlStr = CreateSqlHelper.GetAttributeSql(w82CoBigBuySheet, SqlType.Select, ref plist);
                if (string.IsNullOrEmpty(sqlStr))
                {
                    data = null;
                    re.State = false;
                    re.Msg = "连接数据库获取对账单失败";
                    return re;
                }
                string datePlus = "";
                if (!string.IsNullOrEmpty(startDate) && !string.IsNullOrEmpty(endDate))
                {
                    // Doubling single quotes keeps a quote inside a date argument from ending the
                    // SQL literal, so O'x becomes O''x; BETWEEN keeps rows on both boundary
                    // values.
                    datePlus = string.Format(" and oper_date between '{0}' and '{1}'", startDate.Replace("'", "''"), endDate.Replace("'", "''"));
                }
                // The always-true condition lets the date clause, which begins with "and", be
                // appended whether or not it is empty.
                sqlStr += " where 1=1" + datePlus;
                w82CoBigBuySheet = default;
                // The detail query reuses plist and the same date clause, so detail rows are
                // filtered on the detail table's own oper_date column.
                string sqlStrDetail = CreateSqlHelper.GetAttributeSql(new W82CoBigBuySheetDetail(), SqlType.Select, ref plist);
                sqlStrDetail = sqlStrDetail + " where 1=1" + datePlus + " ";
                using (IDbConnection conn = GlobalHelper._Global.Rdbms.CreateConnection())
                {
                    conn.Open();
                    // No parameters are passed because the dates are already embedded in the SQL
                    // text; both queries share the one open connection that the using block
                    // disposes.
                    DataSet ds = GlobalHelper._Global.Rdbms.ExecDataSet(conn, sqlStr, null);
                    DataSet dsDetail = GlobalHelper._Global.Rdbms.ExecDataSet(conn, sqlStrDetail, null);
                    if ((ds != null && ds.Tables.Count > 0) || (ds.Tables[0].Rows.Count > 0))
                    {
                        if ((dsDetail != null && dsDetail.Tables.Count > 0) || (dsDetail.Tables[0].Rows.Count > 0))
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                SheetMaster = new W82CoBigBuySheetMaster();
                                SheetMaster = (W82CoBigBuySheetMaster)CreateSqlHelper.SetVal(SheetMaster, dr);
                                if (string.IsNullOrEmpty(SheetMaster.sheet_no))
                                {
                                    re.State = false;
                                    re.Msg = "连接数据库查询对账单失败";
                                    break;
                                }
                                Sheet = new W82CoBigBuySheet();
                                Sheet.SheetMaster = SheetMaster ;
                                SheetDetails = new List<W82CoBigBuySheetDetail>();
                                // DataTable.Select finds this master's detail rows in memory, so
                                // each master costs no extra query; the quote doubling keeps an
                                // apostrophe in a sheet number from breaking the filter
                                // expression.
                                DataRow[] drArr = dsDetail.Tables[0].Select("sheet_no='" + SheetMaster.sheet_no.Replace("'", "''") + "'");
                                foreach (var item in drArr)
                                {
                                    Detail = new W82CoBigBuySheetDetail();
                                    Detail = (W82CoBigBuySheetDetail)CreateSqlHelper.SetVal(Detail, item);
                                    // A detail row without sheet_no sets the failure message, but
                                    // the row is still added and the loop goes on.
                                    if (string.IsNullOrEmpty(Detail.sheet_no))
                                    {
                                        re.State = false;
                                        re.Msg = "连接数据库查询对账单失败";
                                    }
                                    SheetDetails.Add(Detail);
                                }
                                Sheet.SheetDetails = SheetDetails.ToArray();
                                Sheets.Add(Sheet);                             
                            }
                        }
                    }
                    // Serialization runs even when no rows matched, and in that case an empty list
                    // is sent.
                    if (isCompress)
                    {
                        data = SysHelper.Compress(DataHelper.SerializeObject(Sheets), CompressionMode.Compress);
                    }
                    else
                    {
                        data = DataHelper.SerializeObject(Sheets);
                    }
                    re.State = true;
                    return re;

                }
            }
            catch (Exception err)
            {
                GlobalHelper._Global.Log("读取对账单失败:" + err.ToString());
                data = null;
                re.Msg = "连接数据库获取对账单信息失败！";
                re.State = false;
                return re;
            }

        }
        /// <summary>
        /// Returns false and sets msg when item_no is null or empty; on success msg is left
        /// unchanged.
        /// </summary>
        private static bool CheckSheetDetail(W82CoBigBuySheetDetail w82CoBigBuySheetDetail, ref string msg)
        {
            if (string.IsNullOrEmpty(w82CoBigBuySheetDetail.item_no))
            {
                msg = "货号不能为空";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Checks run in order and the first failure sets msg; an oper_date equal to DateTime's
        /// default value, or to the other date literal checked first, counts as missing.
        /// </summary>
        private static bool CheckSheetMaster(W82CoBigBuySheetMaster sheetMaster, ref string msg)
        {
            if (sheetMaster.oper_date.ToString("yyyy-MM-dd") == "1900-01-01")
            {
                msg = "小票表操作日期不能为空";
                return false;
            }
            if (sheetMaster.oper_date.ToString("yyyy-MM-dd") == "0001-01-01")
            {
                msg = "小票表操作日期不能为空";
                return false;
            }
            if (string.IsNullOrEmpty(sheetMaster.branch_no))
            {
                msg = "小票表店号不能为空";
                return false;
            }
            if (string.IsNullOrEmpty(sheetMaster.oper_id))
            {
                msg = "小票表操作员代码不能为空";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 读取会员卡上次导出信息
        /// </summary>
        /// <returns></returns>
        public static byte[] GetVIPInfoOfFile(string operDate)
        {

            Thread myThread;
            try
            {
                // CreateFileDate marks when the last rebuild started; an interval of one day or
                // more, for example 25 hours giving a TotalDays of 1.04, triggers a new export,
                // and otherwise operDate is ignored.
                TimeSpan t = System.DateTime.Now - CreateFileDate;    //计算两个时间的间隔
                if (t.TotalDays >= 1)
                {
                    // Waits for any export already running, so two exports do not start one after
                    // another on stale state.
                    while (IsCreateFile == true)  //正在生成时  等待
                    {
                        Thread.Sleep(100);
                    }
                    // Setting the flag before the thread starts makes the wait loop below block
                    // until ExportDataIntoDBF clears it at its end.
                    IsCreateFile = true;
                    CreateFileDate = System.DateTime.Now;
                    // The lambda captures operDate, so the export filters on the date given by the
                    // caller that triggered the rebuild.
                    myThread = new Thread(new ThreadStart(() => ExportDataIntoDBF(operDate)));
                    myThread.Start();
                }
                //未到一天时  直接发送已存在的文件
                while (IsCreateFile == true)
                {
                    //当前正在生成文件  等待 
                    Thread.Sleep(100);
                }
                // Returns whatever FileByte holds: the new zip bytes, null when compression
                // returned zero, or the earlier content if the export threw before reaching that
                // step.
                return FileByte;
            }
            catch (System.Exception err)
            {
                GlobalHelper._Global.Log("创建文件异常:" + err.ToString());
                return null;
            }
        }


        /// <summary>
        /// 把会员卡数据转成dbf 文件到本地
        /// </summary>
        /// <param name="operDate">上传日期  格式 yyyyMMdd</param>
        public static void ExportDataIntoDBF(string operDate)
        {
            byte[] databyte=null;
            int m = 0;
            object x =null;
            string cell =null;
            try
            {
                if (!Directory.Exists(DataPath))
                {
                    Directory.CreateDirectory(DataPath);
                }
                // The column order here fixes the field order of each output line.
                string sql = "select vip_id,vip_code,vip_name,id_kind,id_code,card_type,card_status,vip_from,sex,birthday,managed_branch,oper_id,oper_date,remark from co_vip_master";
                if (!string.IsNullOrEmpty(operDate))
                {
                    // Keeps only records whose oper_date is on or after operDate, compared by the
                    // database.
                    sql = sql + string.Format(" where oper_date>='{0}'", operDate.Replace("'", "''"));
                }
                DataSet _ssource = GlobalHelper._Global.Rdbms.ExecDataSet(sql, null);
                MemoryStream istrm = new MemoryStream();
                // j is the column count; a separator follows every field except the last, so 14
                // columns give 13 commas per line.
                int j = _ssource.Tables[0].Columns.Count;
                foreach (DataRow dr in _ssource.Tables[0].Rows)
                {
                    StringBuilder buffer = new StringBuilder();
                    int i = 0;
                    Object[] row = dr.ItemArray;
                    for (m = 0; m < row.Length; m++)
                    {
                        x = row[m];
                        // Null and DBNull values become empty fields, so every line keeps the same
                        // field count.
                        if (x == DBNull.Value || x == null)
                        {
                            buffer.Append("");
                        }
                        else
                        {
                            cell = x.ToString().Trim();
                            // Commas are the field separator, so they are stripped from values;
                            // for example "a,b" becomes "ab".
                            if (cell.IndexOf(",") >= 0)
                            {
                                cell = cell.Replace(",", "").Trim();
                            }
                            buffer.Append(cell);
                        }
                        i++;
                        if (i < j)
                        {
                            buffer.Append(",");
                        }
                    }
                    buffer.AppendLine();
                    // Each line is encoded separately with Encoding.Default, so the bytes depend
                    // on the platform's default encoding.
                    databyte = Encoding.Default.GetBytes(buffer.ToString());
                    istrm.Write(databyte, 0, databyte.Length);
                }
                // The comma-separated text is written to fileName under DataPath, replacing any
                // earlier file.
                FileStream fs = new FileStream(Path.Combine(DataPath, fileName), FileMode.Create);
                fs.Write(istrm.ToArray(), 0, (int)istrm.Length);
                fs.Close();
                // A nonzero result from CompressionFile leads to reading the archive at
                // DataZIPPath into FileByte; zero sets FileByte to null.
                if (ZaldeRix.JsonTools.CompressionFile(Path.Combine(DataPath, fileName), DataZIPPath)!=0)
                {
                    FileByte = File.ReadAllBytes(DataZIPPath);
                }
                else
                {
                    FileByte = null;
                }
            }
            catch (System.Exception err)
            {
                GlobalHelper._Global.Log("创建文件异常:" + err.ToString());
            }
            // Runs after both success and failure, so callers polling in GetVIPInfoOfFile always
            // stop waiting.
            IsCreateFile =false;
        }
        /// <summary>
        /// 获取连接字符串
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static string GetConnection(Object path)
        {
            // Concatenates path into the data source of a connection string that also sets the
            // gb2312 character set and dBASE III extended properties; a null path yields an empty
            // data source.
            return "Data Source=" + path + ";Char Set=gb2312;Persist Security Info=True;Extended Properties=DBASEIII";

        }

        /// <summary>
        /// 读取会员卡信息为文件
        /// </summary>
        private static void GetVipCardInfo()
        {
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.Rdbms.CreateConnection())
                {
                    conn.Open();
                    // This query also reads office_tel and handfree_tel, which the export above
                    // leaves out.
                    IDataReader dr = GlobalHelper._Global.Rdbms.ExecDataReader(conn, "select vip_id,vip_code,vip_name,id_kind,id_code,card_type,card_status,vip_from,sex,birthday,office_tel,handfree_tel,managed_branch,oper_id,oper_date,remark from co_vip_master", null);
                    // FileMode.Create overwrites a previous file at DataPath.
                    FileStream fs = new FileStream(DataPath , FileMode.Create);
                    StreamWriter streamWriter = new StreamWriter(fs);
                    string line = "";

                    while (dr.Read())
                    {
                        line = "";
                        // A comma follows every field, including the last, so each line ends with
                        // a trailing comma and a null field becomes an empty slot.
                        for (int i = 0; i < dr.FieldCount; i++)
                        {
                            if (dr.IsDBNull(i) == true)
                            {
                                line = line + "," ;
                            }
                            else
                            {
                                line = line + dr.GetValue(i).ToString().Trim() + ",";
                            }
                           
                        }
                        streamWriter.WriteLine(line);
                        
                    }
                    // Flushing before close pushes the last buffered lines to the file.
                    streamWriter.Flush();
                    streamWriter.Close();
                    fs.Close();
                    fs.Dispose();
                }
                return;
            }
            catch (Exception err)
            {
                // Failures are only logged, and any partly written file is left in place.
                GlobalHelper._Global.Log("读取会员卡信息失败:" + err.ToString());
                return;
            }

        }
    }
}
