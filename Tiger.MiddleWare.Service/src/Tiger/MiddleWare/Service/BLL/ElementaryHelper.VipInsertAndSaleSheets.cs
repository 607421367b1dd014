/*
 * Writes one member card record to the database and reads retail sale sheets back out as
 * serialized lists. TYInsertIntoVipCardInfo builds an insert statement from the card object, then
 * chooses how to run it, or refuses to run it, by the product type read from the global middleware
 * arguments. GetBaseSaleSheetByOne and GetBaseSaleSheetByTwo share the same query and grouping
 * logic: they select sale sheet headers and their detail rows, optionally limited to a sheet_date
 * range, and pair each header with its details. The first returns the serialized list as UTF-8
 * bytes, optionally compressed; the second returns the serialized string. All three report their
 * outcome through a W82RetMsg and log exceptions through GlobalHelper.WriteLog instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Tiger.MiddleWare.Models;
using System.Runtime.CompilerServices;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Service.BLL
{
    internal partial class ElementaryHelper
    {
        /// <summary>
        /// 新增会员卡信息
        /// </summary>
        /// <param name="vipInfo">会员卡及会员信息</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static W82RetMsg TYInsertIntoVipCardInfo(W82PublicVipInfo vipInfo)
        {
            W82RetMsg ret = new W82RetMsg();
            // The parameter list is filled by the SQL builder through ref, and later branches may
            // add more parameters to it before it is executed.
            List<SqlParameter> dataList = new List<SqlParameter>();
            // Concatenating with an empty string turns a null result from GetInsertSql into an
            // empty string, so the later += and + appends never act on null.
            string sql = "" + CreateSqlHelper.GetInsertSql(vipInfo, ref dataList);

            try
            {
                // The product type decides which branch runs. It is read once, inside the try, so
                // a failure while reading it is logged and returned like any other error.
                ProductType productType = GlobalHelper.GetProductType(GlobalHelper._Global._MiddleWareArgs);

                // The N-family product types run the generated insert exactly as built, with no
                // extra clauses.
                if (productType == ProductType.N || productType == ProductType.N2 || productType == ProductType.N3 || productType == ProductType.N5 || productType == ProductType.N6 || productType == ProductType.N8 || productType == ProductType.N9)
                {
                    GlobalHelper.ExecuteSql(GlobalHelper._Global.Connect, sql, dataList);
                }
                else if (productType == ProductType.L || productType == ProductType.L1 || productType == ProductType.L2 || productType == ProductType.L3 || productType == ProductType.L4 || productType == ProductType.L5 || productType == ProductType.L6 || productType == ProductType.L7 || productType == ProductType.L8 || productType == ProductType.L9)
                {
                    // Only plain L gets the extra card_id condition and its own @vip_card_id
                    // parameter. A null card_id is sent as DBNull.Value, because SqlParameter
                    // needs DBNull, not null, to pass SQL NULL.
                    if (productType == ProductType.L)
                    {
                        sql += " and card_id = @vip_card_id";
                        dataList.Add(new SqlParameter("@vip_card_id", (object)vipInfo.card_id ?? DBNull.Value));
                    }
                    // Checks whether the builder already produced an @card_id parameter. If it
                    // did, the statement already binds card_id and runs as is.
                    var inputcard_ids = from p in dataList
                                        where p.ParameterName == "@card_id"
                                        select p;

                    if (inputcard_ids != null && inputcard_ids.Count() > 0)
                    {
                        GlobalHelper.ExecuteSql(GlobalHelper._Global.Connect, sql, dataList);
                    }
                    else
                    {
                        // When no @card_id parameter exists yet, an existence check on co_vip_info
                        // is appended to the same batch, and the matching parameter is added so
                        // the appended text can bind.
                        sql = sql + " if exists(select card_id from co_vip_info where card_id=@card_id)select 1 else select 0";
                        dataList.Add(new SqlParameter("@card_id", (object)vipInfo.card_id ?? DBNull.Value));
                        GlobalHelper.ExecuteSql(GlobalHelper._Global.Connect, sql, dataList);
                    }
                }
                else
                {
                    // P is the only type outside the N and L families that is executed. Any other
                    // type returns a failure message without touching the database.
                    if (productType == ProductType.P)
                    {
                        GlobalHelper.ExecuteSql(GlobalHelper._Global.Connect, sql, dataList);
                    }
                    else
                    {
                        ret.State = false;
                        ret.Msg = "暂不支持该服务";
                        return ret;
                    }
                }
                // Success is reported whenever ExecuteSql returns without throwing. The result of
                // the appended select 1 / select 0 check is not read here.
                ret.State = true;
                ret.Msg = "保存成功";
            }
            catch (Exception ex)
            {
                GlobalHelper.WriteLog(GlobalHelper._Global, "MiddleWare", "TYInsertIntoVipCardInfo异常：" + ex.ToString());
                ret.State = false;
                // The full exception text, stack trace included, goes into the returned message as
                // well as into the log.
                ret.Msg = "保存失败:" + ex.ToString();
            }
            return ret;
        }


        /// <summary>
        /// 获取所有或部分基础销售小票单据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static W82RetMsg GetBaseSaleSheetByOne(out byte[] data, bool isCompress, object startDate = null, object endDate = null)
        {
            // State starts at its default and is set explicitly on every path that returns
            // normally.
            W82RetMsg ret = new W82RetMsg();

            List<W82CoSaleSheet> sheets = new List<W82CoSaleSheet>();

            try
            {
                List<SqlParameter> dataList = new List<SqlParameter>();
                // Builds the header select from the attributes of W82CoSaleSheetMaster. An empty
                // result means no statement could be built, so the method returns early with data
                // set to null.
                string sql = CreateSqlHelper.GetAttributeSql(new W82CoSaleSheetMaster(), SqlType.Select, ref dataList);
                if (string.IsNullOrEmpty(sql))
                {
                    data = null;
                    ret.State = false;
                    ret.Msg = "程序内部出错，未获取到sql语句！";
                    return ret;
                }

                string timeSql = "";

                // The date filter is applied only when both bounds are given. With one or neither
                // bound, all sheets are selected.
                if (startDate != null && endDate != null)
                {
                    // Each bound is turned into text through ToString and has its single quotes
                    // doubled before being embedded as a literal. For example, a bound written as
                    // 2020'01 would become 2020''01.
                    timeSql = string.Format(" where sheet_date between '{0}' and '{1}' ", startDate.ToString().Replace("'", "''"), endDate.ToString().Replace("'", "''"));
                }

                sql = sql + timeSql;

                // dataList is passed again by ref, but the queries below are run without it. Only
                // the SQL text is used.
                string detailSql = CreateSqlHelper.GetAttributeSql(new W82CoSaleSheetDetail(), SqlType.Select, ref dataList);

                // The same date clause filters co_sale_sheet inside the subquery, so only details
                // whose sheet_no belongs to a header in the range are fetched.
                detailSql = string.Format(detailSql + " where sheet_no in (select sheet_no from co_sale_sheet {0})", timeSql);

                using (IDbConnection connection = GlobalHelper.GetConnect(GlobalHelper._Global.Connect))
                {
                    // Both queries run on this one opened connection, which the using block
                    // disposes of afterwards.
                    GlobalHelper.Open(connection);

                    // 以零售单主表获取为准，以防单据不会存在明细(业务作废、删除等)而导致同步到服务端的单据丢失
                    DataSet sheetMastersSet = GlobalHelper.ExecuteDataset(GlobalHelper._Global.Connect, connection, sql);
                    DataSet sheetDetailsSet = GlobalHelper.ExecuteDataset(GlobalHelper._Global.Connect, connection, detailSql);

                    if ((sheetMastersSet != null && sheetMastersSet.Tables.Count != 0) || (sheetMastersSet.Tables[0].Rows.Count > 0))
                    {
                        if ((sheetDetailsSet != null && sheetDetailsSet.Tables.Count != 0) || (sheetDetailsSet.Tables[0].Rows.Count > 0))
                        {
                            // 建零售单头对象
                            W82CoSaleSheetMaster sheetMaster = new W82CoSaleSheetMaster();
                            // 零售单对象
                            W82CoSaleSheet sheet = new W82CoSaleSheet();

                            // Headers drive the loop, so a header with no matching detail rows
                            // still produces a sheet with an empty Details array.
                            foreach (DataRow sheetMasterRow in sheetMastersSet.Tables[0].Rows)
                            {
                                // GetEntity maps the row onto an entity, and its result is cast
                                // back to the header type.
                                sheetMaster = (W82CoSaleSheetMaster)sheetMaster.GetEntity(sheetMasterRow);

                                // 单号为空时中止
                                if (string.IsNullOrEmpty(sheetMaster.sheet_no))
                                {
                                    ret.State = false;
                                    ret.Msg = "单据数据异常，单号为空";
                                    // A header with an empty sheet_no stops the loop. Sheets
                                    // gathered before it are still serialized below.
                                    break;
                                }

                                sheet.Master = sheetMaster;

                                // 建零售单明细对象
                                W82CoSaleSheetDetail sheetDetail = new W82CoSaleSheetDetail();
                                List<W82CoSaleSheetDetail> sheetDetails = new List<W82CoSaleSheetDetail>();

                                // 取该单号对应的明细
                                DataRow[] detailRows = sheetDetailsSet.Tables[0].Select(string.Format("sheet_no='{0}'", sheetMaster.sheet_no));

                                for (int i = 0; i < detailRows.Length; i++)
                                {
                                    DataRow detailRow = detailRows[i];
                                    sheetDetail = new W82CoSaleSheetDetail();
                                    sheetDetail = (W82CoSaleSheetDetail)sheetDetail.GetEntity(detailRow);

                                    // A detail row with an empty sheet_no sets the failure message
                                    // but is still added to the sheet.
                                    if (string.IsNullOrEmpty(sheetDetail.sheet_no))
                                    {
                                        ret.State = false;
                                        ret.Msg = "单据数据异常，单号为空";
                                    }

                                    sheetDetails.Add(sheetDetail);
                                }

                                // Details are converted to an array and attached before the sheet
                                // is added to the result list.
                                sheet.Details = sheetDetails.ToArray();
                                sheets.Add(sheet);

                                // 建零售单头对象
                                sheetMaster = new W82CoSaleSheetMaster();
                                // 零售单对象
                                sheet = new W82CoSaleSheet();
                            }
                        }
                    }

                    if (isCompress)
                    {
                        // The serialized list is encoded as UTF-8 and then passed through
                        // ContentCompress.Compress. The caller must reverse both steps to read it.
                        data = global::Tiger.NewHandler.ContentCompress.Compress(Encoding.UTF8.GetBytes(SerializeHelper.Serialize(sheets)), System.IO.Compression.CompressionMode.Compress);
                    }
                    else
                    {
                        // Without compression the caller receives the plain UTF-8 bytes of the
                        // serialized list.
                        data = Encoding.UTF8.GetBytes(SerializeHelper.Serialize(sheets));
                    }

                    // State is set to true here once the data has been produced, even if a failure
                    // message was set earlier in the loop.
                    ret.State = true;
                }
            }
            catch (Exception ex)
            {
                GlobalHelper.WriteLog(GlobalHelper._Global, "MiddleWare", "GetBaseSaleSheetByOne异常：" + ex.ToString());
                data = null;
                // Unlike the insert method, the returned message leaves out the exception text.
                // Only the log keeps it.
                ret.Msg = "获取基础档案失败:";
                ret.State = false;
            }
            return ret;
        }



        /// <summary>
        /// 获取所有或部分基础销售小票单据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static W82RetMsg GetBaseSaleSheetByTwo(out string data, object startDate = null, object endDate = null)
        {
            // Same query, grouping and error flow as GetBaseSaleSheetByOne. The only difference is
            // that the serialized text is returned as a string.
            W82RetMsg ret = new W82RetMsg();

            List<W82CoSaleSheet> sheets = new List<W82CoSaleSheet>();

            try
            {
                List<SqlParameter> dataList = new List<SqlParameter>();
                string sql = CreateSqlHelper.GetAttributeSql(new W82CoSaleSheetMaster(), SqlType.Select, ref dataList);
                if (string.IsNullOrEmpty(sql))
                {
                    data = null;
                    ret.State = false;
                    ret.Msg = "程序内部出错，未获取到sql语句！";
                    return ret;
                }

                string timeSql = "";

                if (startDate != null && endDate != null)
                {
                    // The quotes in both bounds are doubled before being embedded, as in the
                    // byte-array variant.
                    timeSql = string.Format(" where sheet_date between '{0}' and '{1}' ", startDate.ToString().Replace("'", "''"), endDate.ToString().Replace("'", "''"));
                }

                sql = sql + timeSql;

                string detailSql = CreateSqlHelper.GetAttributeSql(new W82CoSaleSheetDetail(), SqlType.Select, ref dataList);

                // Limits the detail rows to sheets matched by the same date clause as the header
                // query.
                detailSql = string.Format(detailSql + " where sheet_no in (select sheet_no from co_sale_sheet {0})", timeSql);

                using (IDbConnection connection = GlobalHelper.GetConnect(GlobalHelper._Global.Connect))
                {
                    GlobalHelper.Open(connection);

                    // 以零售单主表获取为准，以防单据不会存在明细(业务作废、删除等)而导致同步到服务端的单据丢失
                    DataSet sheetMastersSet = GlobalHelper.ExecuteDataset(GlobalHelper._Global.Connect, connection, sql);
                    DataSet sheetDetailsSet = GlobalHelper.ExecuteDataset(GlobalHelper._Global.Connect, connection, detailSql);

                    if ((sheetMastersSet != null && sheetMastersSet.Tables.Count != 0) || (sheetMastersSet.Tables[0].Rows.Count > 0))
                    {
                        if ((sheetDetailsSet != null && sheetDetailsSet.Tables.Count != 0) || (sheetDetailsSet.Tables[0].Rows.Count > 0))
                        {
                            // 建零售单头对象
                            W82CoSaleSheetMaster sheetMaster = new W82CoSaleSheetMaster();
                            // 零售单对象
                            W82CoSaleSheet sheet = new W82CoSaleSheet();

                            // Every header row becomes one sheet. Its details come from the
                            // in-memory detail table filtered by sheet_no.
                            foreach (DataRow sheetMasterRow in sheetMastersSet.Tables[0].Rows)
                            {
                                sheetMaster = (W82CoSaleSheetMaster)sheetMaster.GetEntity(sheetMasterRow);

                                // 单号为空时中止
                                if (string.IsNullOrEmpty(sheetMaster.sheet_no))
                                {
                                    ret.State = false;
                                    ret.Msg = "单据数据异常，单号为空";
                                    // Breaking here leaves the sheets already collected in the
                                    // list, and they are still serialized and returned.
                                    break;
                                }

                                sheet.Master = sheetMaster;

                                // 建零售单明细对象
                                W82CoSaleSheetDetail sheetDetail = new W82CoSaleSheetDetail();
                                List<W82CoSaleSheetDetail> sheetDetails = new List<W82CoSaleSheetDetail>();

                                // 取该单号对应的明细
                                DataRow[] detailRows = sheetDetailsSet.Tables[0].Select(string.Format("sheet_no='{0}'", sheetMaster.sheet_no));

                                for (int i = 0; i < detailRows.Length; i++)
                                {
                                    DataRow detailRow = detailRows[i];
                                    sheetDetail = new W82CoSaleSheetDetail();
                                    sheetDetail = (W82CoSaleSheetDetail)sheetDetail.GetEntity(detailRow);

                                    if (string.IsNullOrEmpty(sheetDetail.sheet_no))
                                    {
                                        ret.State = false;
                                        ret.Msg = "单据数据异常，单号为空";
                                    }

                                    sheetDetails.Add(sheetDetail);
                                }

                                sheet.Details = sheetDetails.ToArray();
                                sheets.Add(sheet);

                                // 建零售单头对象
                                sheetMaster = new W82CoSaleSheetMaster();
                                // 零售单对象
                                sheet = new W82CoSaleSheet();
                            }
                        }
                    }

                    // The string is returned as produced by SerializeHelper, with no encoding or
                    // compression.
                    data = SerializeHelper.Serialize(sheets);

                    ret.State = true;
                }
            }
            catch (Exception ex)
            {
                GlobalHelper.WriteLog(GlobalHelper._Global, "MiddleWare", "GetBaseSaleSheetByOne异常：" + ex.ToString());
                data = null;
                ret.Msg = "获取基础档案失败:";
                // On failure data is null, so callers should check State before using the output.
                ret.State = false;
            }
            return ret;
        }
    }

}
