/*
 * Handles sale flows and item weights against the database and dumps item master rows to a text
 * file. Each method opens its own connection or transaction through SqlHelperBase using the
 * GlobalHelper._Global settings. Errors are caught, logged through mmLog or copied into the
 * message, and reported through a W82RetMsg. The flow upload inserts only rows that are not
 * already stored, then runs w82p_sale_cmd_syh_insert, then commits, all in one transaction. The
 * weight check compares a reading against the stored average, logs the reading and writes a new
 * average back to the item master.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Tiger.MiddleWare.Models;
using ZaldeRix;

namespace Tiger.MiddleWare.Service.BLL
{
    public partial class ItemInOutHelper
    {
        /// <summary>
        /// Writes each row of the query to DataPath as one line of comma-separated, trimmed values,
        /// replacing any existing file. Any failure is only logged, so callers get no signal.
        /// </summary>
        static void GetVipAccountInfo()
        {
            try
            {
                using (IDbConnection conn = SqlHelperBase.GetConnection(GlobalHelper._Global))
                {
                    conn.Open();

                    IDataReader reader = SqlHelperBase.ExecuteReader(GlobalHelper._Global, conn, "select * from dbo.base_item_master where modi_date='2020-09-28'", null);

                    //保存再本地文本文件(Excel)
                    FileStream fs = new FileStream(DataPath, FileMode.Create);
                    // Only WriteLine is used, so the writer's default encoding and newline decide
                    // the file format.
                    StreamWriter sw = new StreamWriter(fs);

                    string output = "";

                    int j = 0;

                    while (reader.Read())
                    {
                        output = "";
                        for (j = 0; j < reader.FieldCount; j++)
                        {
                            // A null field still emits its separator, which keeps every line at
                            // FieldCount commas. Example: values "A ", null, "5" become "A,,5,",
                            // with a trailing comma.
                            if (reader.IsDBNull(j))
                                output += ',';
                            else
                                output += reader[j].ToString().Trim() + ',';
                        }

                        //文件流字节
                        sw.WriteLine(output);
                    }

                    // Flushing before closing puts buffered lines on disk before the stream is
                    // released.
                    sw.Flush();
                    sw.Close();
                    fs.Close();
                    fs.Dispose();
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                GlobalHelper._Global.mmLog("UpdateGoodsDataError",("错误" + e.ToString ()));
                
            }

        }

        /// <summary>
        /// 商户销售流水上传
        /// </summary>
        /// <param name="flows"></param>
        /// <returns></returns>
        public static W82RetMsg UpLoadMerchantSalePayflow(W82ShopsSaleflow[] flows)
        {
            // Returned as-is on the early exits, so State keeps whatever W82RetMsg sets by default
            // and only Msg tells the caller why.
            W82RetMsg result = new W82RetMsg();
            try
            {

                using (IDbConnection conn = SqlHelperBase.GetConnection(GlobalHelper._Global))
                {
                    conn.Open();

                    // All inserts and the final command share this transaction, so none of them is
                    // committed until the Commit below.
                    IDbTransaction tran = conn.BeginTransaction();

                    for (int i = 0; i < flows.Length; i++)
                    {
                        // The first flow with an empty counter_no, flow_no, oper_date, branch_no
                        // or sale_way stops the whole batch. Inserts done for earlier flows in
                        // this call are not committed by this method.
                        W82ShopsSaleflow flow  = flows[i];

                        //查看数据是否满足条件
                        if (string.IsNullOrEmpty(flow.counter_no))
                        {

                            result.Msg = "查看数据是否满足条件";
                            return result;
                        }
                        if (string.IsNullOrEmpty(flow.flow_no))
                        {

                            result.Msg = "查看数据是否满足条件";
                            return result;
                        }
                        if (string.IsNullOrEmpty(flow.oper_date))
                        {

                            result.Msg = ("查看数据是否满足条件");
                            return result;
                        }
                        if (string.IsNullOrEmpty(flow.branch_no))
                        {

                            result.Msg = ("查看数据是否满足条件");
                            return result;
                        }
                        if (string.IsNullOrEmpty(flow.sale_way))
                        {

                            result.Msg = "查看数据是否满足条件";
                            return result;
                        }

                        // A non-empty scalar means the flow already exists for this branch, item,
                        // flow number, date and counter. Running it on tran lets it see rows
                        // inserted earlier in the same batch, so a duplicate inside one upload is
                        // skipped too.
                        object resultnum = SqlHelperBase.ExecuteScalar(GlobalHelper._Global, tran, "w82_sale_code_exists", new SqlParameter[] {

                                    new SqlParameter("@branch_no",flow.branch_no.Trim()),

                                     new SqlParameter("@item_no",flow.item_no.Trim()),

                                    new SqlParameter("@flow_no",flow.flow_no.ToString()),

                                     new SqlParameter("@oper_date",flow.oper_date),

                                     new SqlParameter("@counter_no",flow.counter_no.Trim())

                                });

                        if (resultnum != null && !string.IsNullOrEmpty(resultnum.ToString())) //已经存在就不用插入了
                        {
                            continue;
                        }

                        string sql = "insert into w82_sale_code ";

                        List<SqlParameter> ps = new List<SqlParameter>();

                        // GetInsertSql appends the column list and values for the flow and fills
                        // ps with the matching parameters, so sql and ps must be built together.
                        sql += CreateSqlHelper.GetInsertSql(flow, ref ps);

                        SqlHelperBase.ExecuteNonQuery(GlobalHelper._Global, tran, sql, ps.ToArray());

                    }

                    // Runs once after every flow has been handled, including when all of them were
                    // skipped as already present.
                    SqlHelperBase.ExecuteNonQuery(GlobalHelper._Global, tran, "w82p_sale_cmd_syh_insert", null);

                    tran.Commit();

                    result.State = true;

                    result.Msg = "成功"; ;

                    return result;
                }

            }
            catch (Exception e)
            {
                // Any exception ends in this handler and the transaction is never committed.
                GlobalHelper._Global.mmLog("UpLoadMerchantSalePayflow", "错误" + e.ToString());
                result.State = false;
                result.Msg = "失败";
                return result;
            }

        }


        /// <summary>
        /// 获取销售流水
        /// </summary>
        /// <param name="saleflows"></param>
        /// <param name="FlowNo"></param>
        /// <returns></returns>
        public static W82RetMsg GetSaleFlowOfFlowNo(out W82ItemSaleFlow[] saleflows, string FlowNo)
        {
            // Collects the rows read, then turns them into the out array only after the reader is
            // done.
            List<W82ItemSaleFlow> saleflowlist = new List<W82ItemSaleFlow>();
            W82RetMsg result = new W82RetMsg();
            try
            {

                using (IDbConnection conn = SqlHelperBase.GetConnection(GlobalHelper._Global))
                {
                    conn.Open();

                    // The select aliases the quantity, price and amount columns, but the code
                    // below reads them by position 0 to 4, so the column order in this query must
                    // stay as it is.
                    System.Data.IDataReader reader = SqlHelperBase.ExecuteReader(GlobalHelper._Global, conn, "select item_no,flow_no,sales_qty as num,sales_price as price,sales_amt as xs from  w82_sale_code where flow_no=@flow_no", new SqlParameter("@flow_no", FlowNo));

                    while (reader.Read())
                    {
                        W82ItemSaleFlow  flow = new W82ItemSaleFlow();


                        // The direct string cast and GetDecimal throw on a NULL column, which
                        // sends the call to the catch block with saleflows set to null.
                        flow.ItemNo = (string)reader.GetValue(0);

                        flow.FlowNo = (string)reader.GetValue(1);

                        flow.SaleQty = reader.GetDecimal(2);

                        flow.SalePrice = reader.GetDecimal(3);

                        flow.SaleAmount = reader.GetDecimal(4);


                        saleflowlist.Add(flow);

                    }

                    reader.Close();
                }

                // If no rows match, this is an empty array with State true.
                saleflows = saleflowlist.ToArray();


                // Msg is left unset on success.
                result.State = true;

                return result;

           }
            catch (Exception e)
            {
                GlobalHelper._Global.mmLog("GetSaleFlowOfFlowNo", "错误" + e.ToString());
                saleflows = null;
                result.State = false;
                result.Msg = "失败";

                return result;
            }
        }

        /// <summary>
        /// 校验商品重量
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="weight"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static W82RetMsg CheckItemWeight(string itemNo, decimal weight, string[] parameters)
        {
            // Declared outside the try so the finally block can dispose them.
            IDbTransaction tran = null;
            IDbConnection tranConn = null;
            try
            {
                tran = SqlHelperBase.beginTransaction(GlobalHelper._Global);
                // Captured right after the transaction starts so the finally block can also
                // dispose the connection.
                tranConn = tran.Connection;
                decimal weightNew;
                string command;
                // ERRRATEALLOW is the allowed deviation in percent, 0.3 when the parameter is
                // absent.
                decimal itemNewWet = Convert.ToDecimal(GlobalHelper._Global.GetSysParamString("ERRRATEALLOW","0.3"));
                weightNew = weight;
                command = "select dbo.getavgweight(@item_no) avg_weight";
                object getAvgWeight = SqlHelperBase.ExecuteScalar(GlobalHelper._Global, command, new SqlParameter("@item_no", itemNo), new SqlParameter("@weight_flag", "query"));

                // When the scalar is null or DBNull, weightNew stays equal to weight, so the
                // deviation is 0 and the check passes.
                if (getAvgWeight != null && getAvgWeight != DBNull.Value)
                    weightNew = Convert.ToDecimal(getAvgWeight.ToString());

                // Deviation is measured against the stored average. Example: average 10 and
                // reading 10.05 give 0.5, which is above 0.3, so the reading is rejected and
                // nothing is written. An average of 0 makes the division throw, and the catch
                // block returns the error text.
                if (Math.Abs(weightNew - weight) / weightNew * 100 > itemNewWet)
                {
                    W82RetMsg errorResult = new W82RetMsg();
                    errorResult.State = false;
                    errorResult.Msg = "重量偏离太大!";
                    return errorResult;
                }

                // Records the reading with fixed counter and branch codes. Dates use SQL Server
                // styles 112 (yyyymmdd) and 108 (hh:mm:ss), and flow_sign is written as NULL.
                command = "insert into dbo.w82_weight_flow(item_no,counter_no,net_wet,flow_sign,modi_date,branch_no,modi_time,"
                            + ("memo) select @item_no ,'00',@net_wet,@flow_sign,convert(char(8),getdate(),112),'00',convert(char(8),getdate(),108),'a9' ");
                SqlHelperBase.ExecuteNonQuery(GlobalHelper._Global, tran, command, new SqlParameter("@item_no", itemNo), new SqlParameter("@net_wet", weight), new SqlParameter("@flow_sign", DBNull.Value));
                // Reads old_net_wet, not the net_wet just inserted, for every logged row of the
                // item, and runs on tran so it also sees uncommitted rows.
                command = "SELECT dbo.w82_weight_flow.old_net_wet FROM dbo.w82_weight_flow WHERE dbo.w82_weight_flow.item_no = @item_no  ";
                DataSet resultWeight = SqlHelperBase.ExecuteDataset(GlobalHelper._Global, tran, command, new SqlParameter("@item_no", itemNo));
                decimal sumWeight = 0;
                int loopCoun = 0;
                foreach (System.Data.DataRow row in resultWeight.Tables[0].Rows)
                {
                    loopCoun++;
                    sumWeight += Convert.ToDecimal(row["old_net_wet"].ToString());
                }
                // Plain mean of those values, or the reading itself when no row is found. Example:
                // 10 and 12 give 11.
                weightNew = (loopCoun == 0) ? weight : sumWeight / loopCoun;
                command = "update dbo.base_item_master set dbo.base_item_master.item_new_wet=@net_wet where dbo.base_item_master.item_no = @item_no";
                // The average is passed as a string and converted by SQL Server when it is stored
                // in item_new_wet.
                SqlHelperBase.ExecuteNonQuery(GlobalHelper._Global, tran, command, new SqlParameter("@item_no", itemNo), new SqlParameter("@weight_flag", "query"), new SqlParameter("@net_wet", weightNew.ToString()));
                // The log insert and the master update are committed together. Anything that
                // throws before this leaves both uncommitted.
                tran.Commit();
                W82RetMsg reslut = new W82RetMsg()
                {
                    State = true,
                    Msg = "称重成功."
                };
                return reslut;
            }

            catch (Exception e)
            {
                // State is not set here, and Msg carries the full exception text instead of a log
                // entry.
                W82RetMsg reslut = new W82RetMsg()
                {
                    Msg = "错误" + e.ToString()
                };
                return reslut;
            }
            finally
            {
                // Runs on every path, including the early return after a rejected reading.
                if (tran != null)
                    tran.Dispose();
                if (tranConn != null)
                    tranConn.Dispose();
            }


        }


    }
}
