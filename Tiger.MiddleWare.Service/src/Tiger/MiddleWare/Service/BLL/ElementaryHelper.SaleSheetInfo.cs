/*
 * Reads and inserts sales sheets, each one master row plus detail rows, on SQL Server through the
 * JxSql helpers. The read path builds SELECT statements for the master and detail tables with
 * CreateSqlHelper, filters both on the upper-cased sheet number, maps the rows into a
 * W82CoSaleSheet and returns it as JSON in the out parameter. The insert path parses JSON into a
 * W82CoSaleSheet and takes the next value of a counter kept in sys_params to build a new sheet
 * number. It then inserts the master and details and runs follow-up updates, all in one
 * transaction on one connection. Both methods report their outcome through W82RetMsg State and
 * Msg, and they log exceptions instead of rethrowing them.
 */
#region using
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Runtime.CompilerServices;
using ZaldeRix;
using Tiger.MiddleWare.Models;
using static ZaldeRix.LogHelper;

#endregion

namespace Tiger.MiddleWare.Service.BLL
{
    internal partial class ElementaryHelper
    {
        #region 取得随货同行单
        /// <summary>
        /// 取得随货同行单
        /// </summary>
        /// <param name="sheetNo">单号</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static W82RetMsg TYGetBaseSaleSheetBySheetNo(out string data, object sheetNo)
        {
            // Both objects are created before the try so the catch can fill retMsg. If the master
            // query returns no rows, ret is still serialized and State is set true.
            W82RetMsg retMsg = new W82RetMsg();
            W82CoSaleSheet ret = new W82CoSaleSheet();
            try
            {
                #region 组装SQL
                List<SqlParameter> parameters = new List<SqlParameter>(); //储存SqlPrarmeter
                // The generated statement is only the SELECT part; the WHERE clause on sheet_no is
                // appended below.
                string strSql = CreateSqlHelper.GetAttributeSql(new W82CoSaleSheetMaster(), SqlType.Select, ref parameters);
                // An empty statement means the helper could not build one, so the method returns
                // with data null before opening a connection.
                if (string.IsNullOrEmpty(strSql))
                {
                    data = null;
                    retMsg.State = false;
                    retMsg.Msg = "获取销售表头时，生成SQL语句失败";
                    return retMsg;
                }
                string strWhere = "";
                // Any object is accepted as the sheet number, but a null one or one whose string
                // form is empty is rejected.
                if (sheetNo == null || string.IsNullOrEmpty(sheetNo.ToString()))
                {
                    retMsg.Msg = "没有指定单号";
                    retMsg.State = false;
                    data = null;
                    return retMsg;
                }

                // Upper-casing lets this lookup match the numbers the insert path stores, which
                // are upper-cased; for example, "xsdab0001" is looked up as "XSDAB0001".
                string sheetNoValue = JqTReplace.ToUpper(sheetNo.ToString());

                strWhere = " WHERE [sheet_no] = @sheet_no";

                strSql = strSql + strWhere;   //拼成完成的SQL

                string detailSql = CreateSqlHelper.GetAttributeSql(new W82CoSaleSheetDetail(), SqlType.Select, ref parameters);
                detailSql = detailSql + " WHERE [sheet_no] = @sheet_no";
                #endregion

                #region 执行SQL
                using (IDbConnection con = JxSql.CreateConnection(GlobalHelper._Global))
                {

                    JxSql.ConOpen(con);
                    // Each query gets its own new SqlParameter because a SqlParameter cannot
                    // belong to two parameter collections at once.
                    DataSet masterDataSet = JxSql.ExecuteDataset(GlobalHelper._Global, con, strSql,
                        new IDbDataParameter[] { new SqlParameter("@sheet_no", sheetNoValue) });  //主档的结果
                    DataSet detailDataSet = JxSql.ExecuteDataset(GlobalHelper._Global, con, detailSql,
                        new IDbDataParameter[] { new SqlParameter("@sheet_no", sheetNoValue) });    //明细档


                    if ((masterDataSet != null && masterDataSet.Tables.Count != 0) ||
                        masterDataSet.Tables[0].Rows.Count > 0)
                    {

                        if ((detailDataSet != null && detailDataSet.Tables.Count != 0) ||
                            detailDataSet.Tables[0].Rows.Count > 0)
                        {
                            // The loop sets ret.Master and ret.Details for each master row, so if
                            // there were several rows, the last one processed would determine the
                            // result.
                            foreach (DataRow row in masterDataSet.Tables[0].Rows)  //主档信息,只有一行
                            {
                                W82CoSaleSheetMaster model = new W82CoSaleSheetMaster();
                                model = (W82CoSaleSheetMaster)Tools.SetModeValue(model, row);
                                // Mapping stops at a master row whose sheet_no maps to empty, and
                                // ret.Master is not set from that row.
                                if (string.IsNullOrEmpty(model.sheet_no))
                                {
                                    retMsg.State = false;
                                    retMsg.Msg = "获取销售表头信息 ";
                                    break;
                                }

                                ret.Master = model;   //表头赋值

                                List<W82CoSaleSheetDetail> retDetails = new List<W82CoSaleSheetDetail>();
                                // DataTable.Select picks the detail rows whose sheet_no equals the
                                // master's. The value is placed inside quotes in the filter
                                // expression.
                                DataRow[] dataRow = detailDataSet.Tables[0].Select("[sheet_no] ='" + model.sheet_no + "'");
                                int i = 0;
                                for (i = 0; i < dataRow.Length; i++)
                                {
                                    W82CoSaleSheetDetail detail = new W82CoSaleSheetDetail();
                                    detail = (W82CoSaleSheetDetail)Tools.SetModeValue(detail, dataRow[i]);
                                    // A detail with an empty sheet_no only sets the message; it is
                                    // still appended to the list.
                                    if (string.IsNullOrEmpty(detail.sheet_no))
                                    {
                                        retMsg.State = false;
                                        retMsg.Msg = "获取销售表头信息 ";
                                    }
                                    retDetails.Add(detail);   //表身依次追加
                                }
                                ret.Details = retDetails.ToArray();
                            }
                        }
                    }

                }   //if using
                #endregion

                // The JSON of the assembled sheet goes to data, and State becomes true on every
                // path that reaches this line.
                data = JsonTools.ObjectToJson(ret);
                retMsg.State = true;
                return retMsg;
            }
            catch (Exception ex)
            {
                // The caller gets only a generic message and a null data; the full exception text
                // goes to the log.
                WriteLogEx(GlobalHelper._Global, nameof(ElementaryHelper), "服务端日志：" + ex.ToString());
                data = null;
                retMsg.Msg = "发生异常";
                retMsg.State = false;
                return retMsg;
            }
        }
        #endregion

        #region 插入销售单头
        /// <summary>
        /// 插入销售档
        /// </summary>
        /// <param name="sheet">json字符串</param>
        /// <param name="sheetNo">生成的单据编号</param>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static W82RetMsg InsertBaseSaleSheetInfo(object sheet, ref string sheetNo)
        {
            W82RetMsg retMsg;

            // sheetNo is cleared first. It receives the new number only after the commit succeeds.
            sheetNo = string.Empty;

            retMsg = new W82RetMsg();

            // sheet must be a string or null. This cast and the JSON parse below run before the
            // try block, so their exceptions reach the caller.
            if (string.IsNullOrEmpty((string)sheet))
            {
                retMsg.Msg = "没有提交随货单信息";
                return retMsg;
            }

            W82CoSaleSheet ret = JsonTools.JavaJsonToObject<W82CoSaleSheet>((string)sheet);

            List<SqlParameter> masterPara = new List<SqlParameter>();
            CreateSqlHelper.GetAttributeSql(ret.Master, SqlType.Insert, ref masterPara);

            IDbTransaction transaction = null;  //数据库事务操作

            // Both numbers are required. They later overwrite cust_no and branch_no on the master,
            // upper-cased.
            string branch_no = SettingHelper.GetStockNo(),   //分支机构编号--BusinessHelper
                    cust_no = SettingHelper.GetCustNo();  //所属客户编号

            if (string.IsNullOrEmpty(branch_no) || string.IsNullOrEmpty(cust_no))
            {
                retMsg.State = false;
                retMsg.Msg = "没有取得分支机构或所属客户编号";
                return retMsg;
            }

            List<SqlParameter> lstPara = new List<SqlParameter>();

            W82CoSaleSheetMaster master; //表头档

            // The connection is created outside the try so the finally block can dispose it on
            // every path.
            IDbConnection con = JxSql.CreateConnection(GlobalHelper._Global);
            try
            {
                JxSql.ConOpen(con);
                int nMax = -1;
                // Every statement below runs in this transaction, so the counter update, the
                // inserts and the follow-up updates commit or roll back together.
                transaction = con.BeginTransaction();
                // The prefix is read with nolock. The counter is read with update locks held until
                // the transaction ends, so concurrent saves take their turn on it.
                object numberPostfix;
                //获取当前单名的最大编码
                object prefix = JxSql.ExecuteScalar(GlobalHelper._Global, transaction,
                    @"SELECT [value] FROM [dbo].[sys_params] with( nolock ) WHERE [param_name] = '销售凭证前缀'", null);
                // With prefix "XSD", one global counter row is used. Any other prefix uses a
                // counter row per day, selected by param_subject equal to today's date as
                // yyyyMMdd.
                if (prefix != null)
                {
                    if (JqTReplace.ToUpper(prefix.ToString()) == "XSD")
                    {
                        numberPostfix = JxSql.ExecuteScalar(GlobalHelper._Global, transaction,
                            @"SELECT [value] FROM [dbo].[sys_params] with( updlock, holdlock ) WHERE [param_name] = '销售单号后缀'", null);
                    }
                    else
                    {
                        //获取后缀
                        numberPostfix = JxSql.ExecuteScalar(GlobalHelper._Global, transaction,
                            @"SELECT [value] FROM [dbo].[sys_params] with( updlock, holdlock ) WHERE [param_name] = '销售单号后缀' and param_subject = '" + DateTime.Now.ToString("yyyyMMdd") + "'", null);
                    }

                    // A null result means no counter row exists, so nMax stays -1.
                    if (numberPostfix != null)
                    {
                        // A non-numeric counter value makes Convert.ToInt32 throw; the catch then
                        // rolls back.
                        nMax = Convert.ToInt32(numberPostfix.ToString());
                    }
                }
                else
                {
                    retMsg.State = false;
                    retMsg.Msg = "【JX_edi_strategy】里面没有找到销售凭证前缀";
                    transaction.Rollback();
                    return retMsg;
                }

                // With no counter found, XSD mode fails. Per-day mode inserts today's row with
                // value 1, and CONVERT style 112 formats GETDATE() as yyyyMMdd, the format the
                // filter uses. nMax then goes from -1 to 0 and the update writes 0, so the first
                // sheet gets suffix 0000 and the next read yields 1.
                if (nMax == -1)
                {
                    if (JqTReplace.ToUpper(prefix.ToString()) == "XSD")
                    {
                        retMsg.State = false;
                        retMsg.Msg = "【sys_params】里面没有找到销售单号后缀";
                        transaction.Rollback();
                        return retMsg;
                    }

                    JxSql.ExecuteNonquery(GlobalHelper._Global, transaction, @"INSERT INTO [dbo].[sys_params]
                                                                                        ([param_name]
                                                                                        ,[value]
                                                                                        ,[notes]
                                                                                        ,[field_name]
                                                                                        ,[inuse_flag]
                                                                                        ,[param_subject]
                                                                                        ,[memo])
                                                                                  VALUES
                                                                                        ('销售单号后缀'
                                                                                        ," + 1 + @"
                                                                                        ,NULL
                                                                                        ,NULL
                                                                                        ,NULL
                                                                                        ,CONVERT(varchar(8), GETDATE(), 112)
                                                                                        ,NULL)", null);
                }

                // For example, a stored counter of 41 gives nMax 42, which is both the
                // written-back value and the sheet suffix.
                nMax++;

                if (JqTReplace.ToUpper(prefix.ToString()) == "XSD")
                {
                    // The update runs in the same transaction, so the new counter value is
                    // committed only together with the inserted sheet.
                    JxSql.ExecuteNonquery(GlobalHelper._Global, transaction, "update [dbo].[sys_params] set value = " + nMax + " where [param_name] = '销售单号后缀'", null);
                }
                else
                {
                    JxSql.ExecuteNonquery(GlobalHelper._Global, transaction, $"update [dbo].[sys_params] set value = {nMax} where [param_name] = '销售单号后缀' and param_subject = '{DateTime.Now.ToString("yyyyMMdd")}'", null);
                }

                // 获取配送公司供应商编号
                object delivery = JxSql.ExecuteScalar(GlobalHelper._Global, transaction,
                 @"SELECT [value] FROM [dbo].[sys_params] with( nolock ) WHERE [param_name] = '配送公司供应商编号'", null);

                // The supplier number becomes part of the sheet number, so a missing or empty
                // value aborts with a rollback.
                if (delivery != null && !string.IsNullOrEmpty(delivery.ToString())) delivery = JqTReplace.ToUpper(delivery.ToString());
                else
                {
                    retMsg.State = false;
                    retMsg.Msg = "【JX_edi_strategy】里面没有找到配送公司供应商编号";
                    transaction.Rollback();
                    return retMsg;
                }

                // For example, delivery "AB" and nMax 7 give "XSDAB" + today's yyyyMMdd + "0007".
                // PadLeft only pads, so 12345 keeps all five digits.
                string strNewSheetNo = "XSD" + delivery + DateTime.Now.ToString("yyyyMMdd") + nMax.ToString().PadLeft(4, '0');

                master = ret.Master;
                // CheckSheetMaster returns the validation result and writes its message into
                // retMsg.Msg through ref.
                retMsg.State = CheckSheetMaster(master, ref retMsg.Msg);
                if (!retMsg.State)
                {
                    return retMsg;
                }

                // The generated number and the configured customer and branch overwrite whatever
                // the JSON supplied.
                master.sheet_no = JqTReplace.ToUpper(strNewSheetNo); //设置单据编号

                master.cust_no = JqTReplace.ToUpper(cust_no);

                master.branch_no = JqTReplace.ToUpper(branch_no);

                // Details must be non-null here; the total of sale_amt over all details feeds the
                // master insert.
                Decimal sumtotal = ret.Details.Sum(p => p.sale_amt);//累加求和

                // The requested approval is remembered and the master is inserted with
                // approve_flag false. The approve block near the end acts on the remembered value.
                bool approve = master.approve_flag;        //是否审核
                if (approve)
                {
                    master.approve_flag = false; //先改成false,默认设置为不审核
                }

                string strSql = CreateSqlHelper.GetAttributeSql(master, SqlType.Insert, ref lstPara);

                // Both @Amount and @Qty are set to the sale_amt total. First() throws if the
                // generated parameters lack either name.
                lstPara.Where(p => p.ParameterName == "@Amount").First().Value = sumtotal;
                lstPara.Where(p => p.ParameterName == "@Qty").First().Value = sumtotal;



                //执行sql
                JxSql.ExecuteNonquery(GlobalHelper._Global, transaction, strSql, lstPara.ToArray());

                // lstPara is emptied so each detail's parameters are generated into an empty list.
                lstPara.Clear();//清除之前数据，再添加表身

                //插入表身

                int count = ret.Details.Count();

                // Each detail is validated before its insert, and the first failure returns
                // without committing.
                for (int i = 0; i < count; i++)
                {
                    retMsg.State = CheckSheetDetail(ret.Details[i], ref retMsg.Msg);
                    if (!retMsg.State)
                    {
                        return retMsg;
                    }

                    // line_no is 1-based in list order; for example, the third detail gets line_no
                    // 3.
                    ret.Details[i].sheet_no = JqTReplace.ToUpper(strNewSheetNo); ret.Details[i].line_no = i + 1;

                    string strdetailsql = CreateSqlHelper.GetAttributeSql(ret.Details[i], SqlType.Insert, ref lstPara);

                    //执行sql
                    JxSql.ExecuteNonquery(GlobalHelper._Global, transaction, strdetailsql, lstPara.ToArray());
                    lstPara.Clear();//清除
                }
                // The stored procedure receives the new sheet number and a fixed sheet type code
                // inside the same transaction.
                JxSql.ExecuteNonquery(GlobalHelper._Global, transaction, "exec [w82_bill_nos_up] @sheet_no = @sheet_no, @sheet_type_code = 'XSFHD'",//更新客户的通道库存
                     new SqlParameter("@sheet_no", strNewSheetNo));

                // For one specific cust_no, str3 becomes qty times str1 divided by 24, rounded up,
                // with null qty taken as 0 and null str1 as 1; for example, qty 30 and str1 1 give
                // ceiling(30/24.0) = 2. All other customers get null.
                JxSql.ExecuteNonquery(GlobalHelper._Global, transaction, @"update w82_co_sale_sheet set [str3] = case when cust_no = 'WAF2678001' then ceiling( ISNULL(isnull(qty,0)*isnull(str1,1),1)/24.0) else null end where sheet_no = '" + strNewSheetNo + "'", null);

                if (approve)//审核之后的改动
                {
                    // When approval was requested, the master's Amount and Qty are replaced by
                    // TY_AMOUNT from a detail row of this sheet whose TY_AMOUNT is not null.
                    JxSql.ExecuteNonquery(GlobalHelper._Global, transaction, @"update w82_co_sale_sheet set Amount = [W82_CO_SALE_SHEET_DETAIL].TY_AMOUNT,
                                                                   Qty = [W82_CO_SALE_SHEET_DETAIL].TY_AMOUNT
                                                                   from [W82_CO_SALE_SHEET_DETAIL]
                                                                  where [W82_CO_SALE_SHEET_DETAIL].TY_AMOUNT is not null and [W82_CO_SALE_SHEET_DETAIL].sheet_no = w82_co_sale_sheet.sheet_no and w82_co_sale_sheet.sheet_no = '" + strNewSheetNo + "'", null);
                }
                retMsg.State = true;
                retMsg.Msg = "插入销售单信息成功";

                // The commit comes before sheetNo is set, so a failing commit leaves sheetNo
                // empty.
                transaction.Commit();
                sheetNo = strNewSheetNo;
                return retMsg;
            }
            catch (Exception ex)
            {
                WriteLogEx(GlobalHelper._Global, nameof(ElementaryHelper), "服务端日志：" + ex.ToString());
                retMsg.State = false;
                // Unlike the read path, the returned message includes the full exception text. The
                // rollback runs only if a transaction was started.
                retMsg.Msg = "插入销售单信息出错【" + ex.ToString();
                if (transaction != null)
                    transaction.Rollback();
            }
            finally
            {
                // Disposal runs on every exit, including the early returns inside the try.
                if (con != null)
                    con.Dispose();
            }
            // This line is reached only after the catch block has handled an exception.
            return retMsg;
        }
        #endregion

        
    }

}
