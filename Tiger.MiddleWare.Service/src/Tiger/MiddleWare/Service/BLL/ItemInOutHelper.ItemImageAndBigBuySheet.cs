/*
 * Reads product images and custom parameter lists, and creates bulk-wholesale sheets in the
 * middle-ware database through DbContextProvider. GetItemImage and GetParameterInfo each open
 * their own connection, read rows into model objects and return them, turning exceptions into a
 * failure message or a null result. InsertCoBigBuySheet runs in one transaction: it locks the
 * 'CO2' row in SequenceCode, works out the next sheet number, checks and inserts the master row,
 * then checks and inserts each detail row under that number, and commits only after every insert
 * has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using Tiger.MiddleWare.Models;
namespace Tiger.MiddleWare.Service.BLL
{
    public partial class ItemInOutHelper
    {
        /// <summary>
        /// 获取商品图片
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public static W82RetItemImageMsg GetItemImage(string itemNo)
        {
            try
            {
                // Only the first matching row is read, so at most one image set comes back per
                // item number.
                using (IDbConnection conn = DbContextProvider.GetDbHelper(GlobalHelper._Global).GetDbConnection())
                {
                    conn.Open();
                    IDataReader dr = DbContextProvider.GetDbHelper(GlobalHelper._Global).ExecuteReader(conn,
                        @"SELECT [Image1],[Image2],[Image3],[Image4],[UpdateTime] FROM [IxdenexMiddleWare].[dbo].[tb_item_image] WHERE ItemNo=@ItemNo", new SqlParameter("@ItemNo", itemNo));
                    W82RetItemImageMsg msg = new W82RetItemImageMsg();
                    // A found row sets State to true even when all four image columns are null, so
                    // callers check ExistsImage to know whether any picture is present.
                    if (dr.Read())
                    {
                        msg.State = true;
                        msg.Message = "获取成功";
                        // Each image column is checked on its own, and ExistsImage turns true if
                        // any one of them holds data.
                        if (!(dr["Image1"] is DBNull))
                        {
                            msg.Image1Value = dr["Image1"] as byte[];
                            msg.ExistsImage = true;
                        }
                        if (!(dr["Image2"] is DBNull))
                        {
                            msg.Image2Value = dr["Image2"] as byte[];
                            msg.ExistsImage = true;
                        }
                        if (!(dr["Image3"] is DBNull))
                        {
                            msg.Image3Value = dr["Image3"] as byte[];
                            msg.ExistsImage = true;
                        }
                        if (!(dr["Image4"] is DBNull))
                        {
                            msg.Image4Value = dr["Image4"] as byte[];
                            msg.ExistsImage = true;
                        }
                        if (!(dr["UpdateTime"] is DBNull))
                        {
                            msg.UpdateTime = dr["UpdateTime"].ToString().Trim();
                        }
                        return msg;
                    }
                }
                // Reached only when the reader returns no row for itemNo.
                return new W82RetItemImageMsg() { Message = "获取失败" };
            }
            catch (Exception ex)
            {
                // Exceptions are not logged here; the exception text goes back to the caller in
                // Message.
                return new W82RetItemImageMsg() { State = false, Message = "获取图像失败" + ex.Message };
            }
        }
        /// <summary>
        /// 取得自定義規格欄位單名稱
        /// </summary>
        /// <param name="type">1.貨號自定規格 2.單頭自定字元 3.單頭自定日期</param>
        /// <returns></returns>
        public static W82ParameterInfo[] GetParameterInfo(int type)
        {
            try
            {
                List<W82ParameterInfo> list = new List<W82ParameterInfo>();
                using (IDbConnection conn = DbContextProvider.GetDbHelper(GlobalHelper._Global).GetDbConnection())
                {
                    conn.Open();
                    string sql = "";
                    // Each type picks a parameter number prefix: 1 gives 'PB-', 2 gives 'PF-' and
                    // 3 gives 'PH-'. Only types 2 and 3 are sorted by ParameterNo.
                    switch (type)
                    {
                        case 1:
                            sql = @"SELECT ParameterNo, ParameterName FROM tb_parameter WHERE ParameterNo LIKE 'PB-%'";
                            break;
                        case 2:
                            sql = "SELECT ParameterNo, ParameterName FROM tb_parameter WHERE ParameterNo LIKE 'PF-%' ORDER BY ParameterNo";
                            break;
                        case 3:
                            sql = "SELECT ParameterNo, ParameterName FROM tb_parameter WHERE ParameterNo LIKE 'PH-%' ORDER BY ParameterNo";
                            break;
                        // Any other type leaves sql null, so no query runs and an empty array is
                        // returned rather than null.
                        default:
                            sql = null;
                            break;
                    }
                    if (!string.IsNullOrWhiteSpace(sql))
                    {
                        IDataReader dr = DbContextProvider.GetDbHelper(GlobalHelper._Global).ExecuteReader(conn, sql);
                        while (dr.Read())
                        {
                            W82ParameterInfo info = new W82ParameterInfo();
                            // Null columns leave the matching property unset, but the row is still
                            // added to the list.
                            if (!dr.IsDBNull(0))
                            {
                                info.ParameterNo = dr.GetString(0).Trim();
                            }
                            if (!dr.IsDBNull(1))
                            {
                                info.ParameterName = dr.GetString(1).Trim();
                            }
                            list.Add(info);
                        }
                    }
                }
                return list.ToArray();
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteLog("GetParameterInfo", "自定義規格選項內容取得失敗：" + ex.ToString());
                // Null means the query failed, while an empty array means no rows or an unknown
                // type, so callers must treat the two differently.
                return null;
            }
        }
        /// <summary>
        /// 大批發貨母單新增
        /// </summary>
        /// <param name="sheet"></param>
        /// <returns></returns>
        public static W82RetMsg InsertCoBigBuySheet(W82CoBigBuySheet sheet)
        {
            W82RetMsg msg = new W82RetMsg();
            string no = null;
            List<SqlParameter> sqlParameters = new List<SqlParameter>();
            W82CoBigBuySheetMaster master = default;
            IDbTransaction trans = null;
            try
            {
                using (IDbConnection conn = DbContextProvider.GetDbHelper(GlobalHelper._Global).GetDbConnection())
                {
                    conn.Open();
                    int sheetCount = -1;
                    trans = conn.BeginTransaction();
                    // UPDLOCK with HOLDLOCK keeps the 'CO2' sequence row locked until the
                    // transaction ends, so two concurrent inserts cannot read the same maximum and
                    // produce the same sheet number.
                    object mode = DbContextProvider.GetDbHelper(GlobalHelper._Global).ExecuteScalar(
                        trans, "SELECT NumberingMode FROM SequenceCode WITH (UPDLOCK, HOLDLOCK) WHERE Code = 'CO2'", null);
                    if (mode == null)
                    {
                        msg.State = false;
                        msg.Msg = "單頭添加失敗，請檢查數據服務器連接！";
                        trans.Rollback();
                        return msg;
                    }
                    // NumberingMode "1" numbers sheets across all dates; any other value restarts
                    // the counter every day.
                    bool continuousNumbering = mode.ToString().Trim() == "1";
                    object obj;
                    if (continuousNumbering)
                    {
                        // In SQL, SUBSTRING is 1-based, so positions 15 to 18 are the last four
                        // characters of an 18-character number. That length matches "CO2" + a
                        // three-character prefix + eight date digits + four sequence digits.
                        obj = DbContextProvider.GetDbHelper(GlobalHelper._Global).ExecuteScalar(
                            trans, "select max(cast(SUBSTRING(SheetMaster.sheet_no, 15, 4) as INT)) from tb_big_buy_sheet as SheetMaster where LEN(sheet_no)=18 and (sheet_no like 'CO2_______________') ", null);
                    }
                    else
                    {
                        string temp = DateTime.Now.ToString("yyyyMMdd");
                        // Only numbers ending in today's date and four digits count, so the
                        // maximum restarts each day.
                        obj = DbContextProvider.GetDbHelper(GlobalHelper._Global).ExecuteScalar(
                            trans, @"SELECT max(cast(RIGHT(SheetMaster.sheet_no, 4) as INT)) FROM tb_big_buy_sheet as SheetMaster where sheet_no like 'CO2%" + temp + "[0-9][0-9][0-9][0-9]'", null);
                    }
                    // MAX over no rows gives DBNull, which leaves sheetCount at -1.
                    if (obj != null && !(obj is DBNull))
                    {
                        sheetCount = int.Parse(obj.ToString());
                    }
                    // With continuous numbering, having no earlier sheet is an error. In daily
                    // mode it means this is the first sheet of the day, so the identity of
                    // tb_big_buy_sheet is reseeded to 0 and the count goes on from -1.
                    if (sheetCount == -1)
                    {
                        if (continuousNumbering)
                        {
                            msg.State = false;
                            msg.Msg = "單頭單號取得失敗！";
                            trans.Rollback();
                            return msg;
                        }
                        DbContextProvider.GetDbHelper(GlobalHelper._Global).ExecuteNonQuery(
                            trans, "DBCC CHECKIDENT(tb_big_buy_sheet, RESEED, 0)", null);
                    }
                    // Example: a current maximum of 41 becomes 42 and gives the suffix "0042". In
                    // daily mode the first sheet of a day goes from -1 to 0 and gives "0000".
                    sheetCount++;
                    if (continuousNumbering)
                    {
                        DbContextProvider.GetDbHelper(GlobalHelper._Global).ExecuteNonQuery(
                            trans, "update SequenceCode set MaxSequenceCode ='" + sheetCount + "' where Code = 'CO2'", null);
                    }
                    else
                    {
                        // Daily mode also records today's date next to the new maximum in the
                        // sequence row.
                        DbContextProvider.GetDbHelper(GlobalHelper._Global).ExecuteNonQuery(
                            trans, "update SequenceCode set MaxSequenceCode ='" + sheetCount + "', SequenceDate ='" + DateTime.Now.ToString("yyyy'/'MM'/'dd") + "' where Code = 'CO2'", null);
                    }
                    object prefix = DbContextProvider.GetDbHelper(GlobalHelper._Global).ExecuteScalar(
                        trans, "SELECT Prefix FROM SequenceCode WHERE Code = 'CO2'", null);
                    // A missing or blank prefix stops the insert because the sheet number cannot
                    // be built without it.
                    if (prefix == null || string.IsNullOrWhiteSpace(prefix.ToString()))
                    {
                        msg.State = false;
                        msg.Msg = "單號前綴取得失敗！";
                        trans.Rollback();
                        return msg;
                    }
                    string time = DateTime.Now.ToString("yyyyMMdd");
                    // The number is "CO2" + trimmed prefix + yyyyMMdd + the count padded to four
                    // digits. With a prefix "ABC", the eight date digits and a count of 42, it
                    // ends in "0042" and is 18 characters long.
                    no = "CO2" + prefix.ToString().Trim() + time + sheetCount.ToString().PadLeft(4, '0');
                    master = sheet.SheetMaster;
                    // CheckSheetMaster writes its reason into msg.Msg through the ref argument,
                    // and a failed check returns before anything is committed.
                    msg.State = CheckSheetMaster(master, ref msg.Msg);
                    if (!msg.State)
                    {
                        return msg;
                    }
                    int count = 0;
                    //单头
                    master.sheet_no = no.Trim();
                    bool approve = master.approve_flag;
                    // A blank salesman number defaults to "10010" and a blank other3 to "0". Both
                    // fields are trimmed before the check, so a null value throws and ends in the
                    // catch block.
                    master.saleman_no = string.IsNullOrWhiteSpace(master.saleman_no.Trim()) ? "10010" : master.saleman_no.Trim();
                    master.other3 = string.IsNullOrWhiteSpace(master.other3.Trim()) ? "0" : master.other3.Trim();
                    // Whatever approve_flag the caller sent, the master row is always inserted
                    // with it set to false.
                    if (approve)
                    {
                        master.approve_flag = false;
                    }
                    // GetInsertSql builds the INSERT from the object's values and adds the
                    // parameters it uses to sqlParameters, so the list is cleared after each
                    // insert before it is used again.
                    string insertMasterSql = CreateSqlHelper.GetInsertSql(master, ref sqlParameters);
                    DbContextProvider.GetDbHelper(GlobalHelper._Global).ExecuteNonQuery(
                        trans, insertMasterSql, sqlParameters.ToArray());
                    sqlParameters.Clear();
                    // Each detail is checked before its own insert, so a failing detail stops the
                    // loop after the master and the earlier details were sent but before the
                    // commit.
                    while (count < sheet.SheetDetails.Count())
                    {
                        msg.State = CheckSheetDetail(sheet.SheetDetails[count], ref msg.Msg);
                        if (!msg.State)
                        {
                            return msg;
                        }
                        // Every detail row takes the generated sheet number, replacing any
                        // sheet_no the caller gave.
                        sheet.SheetDetails[count].sheet_no = no.Trim();
                        string insertSql = CreateSqlHelper.GetInsertSql(sheet.SheetDetails[count], ref sqlParameters);
                        DbContextProvider.GetDbHelper(GlobalHelper._Global).ExecuteNonQuery(
                            trans, insertSql, sqlParameters.ToArray());
                        sqlParameters.Clear();
                        count++;
                    }
                    msg.State = true;
                    msg.Msg = "新增成功";
                    // The commit is the only point where the sequence update, the master and the
                    // details become lasting together.
                    trans.Commit();
                    return msg;
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteLog("InsertCoBigBuySheet", "異常：" + ex.ToString());
                msg.State = false;
                msg.Msg = "單頭添加失敗：" + ex.ToString();
                // The full exception text is both logged and returned in Msg, and the rollback
                // runs only while the transaction still reports a connection.
                if (trans != null && trans.Connection != null) trans.Rollback();
            }
            return msg;
        }
    }
}
