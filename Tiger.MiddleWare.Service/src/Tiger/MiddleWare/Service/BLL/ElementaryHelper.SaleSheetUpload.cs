/*
 * Imports one sales sheet and reads sales flows back from the database. TYInsertBaseSaleSheetByOne
 * parses a JSON sheet and checks its master through CheckSheetMaster and each detail line through
 * CheckSheetDetail. It then writes the master, the detail lines and a guide-user row inside one
 * transaction on one connection, under a new sheet number built from today's date and a four-digit
 * serial. The call returns the outcome in a W82RetMsg and the new number through the ref
 * parameter. TYGetSaleflowsByOneFlow appends a filter to a cached SQL text and returns the
 * matching rows as JSON wrapped in a W82NewRetMsg. CheckItem validates an item object.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Linq;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.Utility.DbAccess;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 中台 BLL
    /// </summary>
    internal partial class ElementaryHelper
    {
        #region 上传销售单
        /// <summary>
        /// 插入销售单（上传一笔销售单，保证出库时，销售单能够反算成功）
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public static W82RetMsg TYInsertBaseSaleSheetByOne(object sheet, ref string sheetNo)
        {
            // The out number is reset first, so any failure path leaves sheetNo empty; only the
            // successful commit assigns it.
            sheetNo = "";
            W82RetMsg result = new W82RetMsg();
            // A non-string argument also counts as empty here, because the as-cast yields null.
            if (string.IsNullOrEmpty(sheet as string))
            {
                result.Msg = "销售单为空！";
                return result;//无效销售单
            }
            W82CoSaleSheet current = ZaldeRix.JsonTools.JavaJsonToObject<W82CoSaleSheet>(sheet as string);//解析销售单
            W82CoSaleSheetMaster master = current.Master;

            string branchNo = master.branch_no;//门店
            if (string.IsNullOrEmpty(branchNo))
            {
                result.State = false;
                result.Msg = "门店账套不能为空";
                return result;//门店账套不能为空
            }
            string custNo = master.cust_no;//用户账号
            if (string.IsNullOrEmpty(custNo))
            {
                result.State = false;
                result.Msg = "用户账号不能为空";
                return result;//用户账号不能为空
            }

            List<SqlParameter> parameters = new List<SqlParameter>();
            IDbTransaction tran = null;
            //单据导入
            IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection();
            try
            {
                conn.Open();
                int maxNo = -1;
                tran = conn.BeginTransaction();//创建事物
                // UPDLOCK and HOLDLOCK keep the range read here locked until commit or rollback,
                // so two concurrent imports in this transaction cannot both read the same maximum
                // and produce the same serial.
                object obj = GlobalHelper._Global.GetDBHelper().ExecuteScalar(tran, "SELECT MAX(FVoNo)  FROM co_corder WITH (UPDLOCK, HOLDLOCK) WHERE FOrderType='sale'", null);
                object maxObj;
                if (obj != null)
                {
                    // A database null is treated here as meaning that no sale order exists yet. In
                    // that case the maximum of the 'order' rows is used as the base instead.
                    if (obj == DBNull.Value)
                    {
                        maxObj = GlobalHelper._Global.GetDBHelper().ExecuteScalar(tran, "SELECT MAX(FVoNo)  FROM co_corder  WHERE FOrderType='order'", null);
                    }
                    else
                    {
                        maxObj = GlobalHelper._Global.GetDBHelper().ExecuteScalar(tran, "SELECT MAX(FVoNo)  FROM co_corder  WHERE FOrderType='sale' AND FVoNo LIKE '" + DateTime.Now.ToString("yyyyMMdd") + "%'", null);
                    }

                    // If the chosen query finds no row, maxNo stays -1, which the block below
                    // treats as the start of a new daily sequence.
                    if (maxObj != null && maxObj != DBNull.Value)
                    {
                        // Only the last four digits, the serial part, are parsed. Int32.Parse throws
                        // on a non-numeric value, and the catch block then rolls the whole import back.
                        string maxText = maxObj.ToString().Trim();
                        maxNo = Int32.Parse(maxText.Substring(Math.Max(0, maxText.Length - 4)));
                    }
                }
                else
                {
                    // A plain null from ExecuteScalar is read as an uninitialised outbound setup,
                    // and the import stops before anything is written.
                    result.State = false;
                    result.Msg = "出库先执行初始化命令！初始化出库单";
                    tran.Rollback();
                    return result;
                }


                // maxNo is -1 either when no sale row exists and no order number was found, which
                // fails, or when sale rows exist but none match today's prefix, which starts a new
                // sequence row for today.
                if (maxNo == -1)
                {
                    if (obj == DBNull.Value)
                    {
                        result.State = false;
                        result.Msg = "获取最大单据编号失败！";
                        tran.Rollback();
                        return result;
                    }

                    //开始序列
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, "insert into icbasicno ( cBasicNoType,dBasicNoDate,iBasicNoIndex ) values ('两位年月日+ nnnn流水号','" + DateTime.Now.ToString("yyyy-MM-dd") + "',1) ", null);

                }
                // Example: a previous maximum ending in "0041" parses to 41 and becomes 42 here; a
                // fresh day goes from -1 to 0.
                maxNo = maxNo + 1;//流水号加1
                // The sequence row for today's date is kept equal to the serial just taken.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, $"update  icbasicno set   iBasicNoIndex ={maxNo} where cBasicNoType  ='两位年月日+ nnnn流水号' and dBasicNoDate='{DateTime.Now.ToString("yyyy-MM-dd")}'", null);

                //验证数据是否符合规范并返回序列号
                string sNo = (DateTime.Now.ToString("yy-MM-dd")).Replace("-", "");
                // The sheet number is the six-digit yyMMdd date followed by the serial padded to
                // four digits, e.g. serial 42 gives the date followed by "0042".
                string tempSeriaNo = sNo + maxNo.ToString().PadLeft(4, '0');

                // Validation runs only after the serial queries and sequence writes, and this
                // early return leaves the open transaction to the connection disposal in finally.
                result.State = CheckSheetMaster(master, ref result.Msg);
                if (!result.State)
                {
                    return result;
                }
                master.sheet_no = tempSeriaNo;//单号
                master.cust_no = custNo;
                master.branch_no = branchNo;
                // The total quantity is the sum of sale_qty over all detail lines; an empty array
                // gives 0.
                decimal total_qty = current.Details.Sum(x => x.sale_qty);

                // The original approval flag is kept so the row can be inserted unapproved and the
                // flag acted on once the details are in.
                bool approveFlag = master.approve_flag;
                if (approveFlag)
                {//为了后面的额外处理
                    master.approve_flag = false;
                }

                // GetAttributeSql builds the INSERT text from the master and fills the parameter
                // list through the ref argument.
                string strSql = CreateSqlHelper.GetAttributeSql(master, SqlType.Insert, ref parameters);

                // Both quantity parameters must exist in the generated list; First throws
                // otherwise, and the catch rolls the import back.
                parameters.First(x => x.ParameterName.Equals("@sum_qty")).Value = total_qty;
                parameters.First(x => x.ParameterName.Equals("@deliver_qty")).Value = total_qty;

                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, strSql, parameters.ToArray());//执行sql
                // The list is emptied so the next GetAttributeSql call starts from no parameters.
                parameters.Clear();//清除参数
                                   //1.插入零售明细
                for (int i = 0; i < current.Details.Length; i++)
                {
                    // A failing detail returns at once, with the master and any earlier lines
                    // written but not committed.
                    result.State = CheckSheetDetail(current.Details[i], ref result.Msg);
                    if (!result.State)
                    {
                        return result;
                    }
                    current.Details[i].sheet_no = tempSeriaNo;//单号
                    // Line numbers are 1-based and follow the order of the Details array.
                    current.Details[i].line_no = i + 1;//行号
                    string strSqlDetail = CreateSqlHelper.GetAttributeSql(current.Details[i], SqlType.Insert, ref parameters);
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, strSqlDetail, parameters.ToArray());//执行sql
                    parameters.Clear();//清除参数
                }


                //写入用户表
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, @"insert into  ba_GuideUser (cCarNo,cUserNo,iSort) 
                                    values (@cCarNo,@cUserNo,1)", new IDbDataParameter[] { new SqlParameter("@cCarNo", custNo), new SqlParameter("@cUserNo", tempSeriaNo) });

                // The guide-user number written here is the sheet number itself, matching the
                // cUserNo inserted just before.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, $@"update co_cOrder set cGuideUserNo ='{tempSeriaNo}' where cVouchNo ='{tempSeriaNo}'", null);

                if (approveFlag)
                {//进一步审核
                    // This runs only when the incoming sheet asked for approval, after the master
                    // and all details exist.
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, $@"update co_cOrder set bVouch=0 where cVouchNo ='{tempSeriaNo}'", null);

                }

                result.State = true;
                result.Msg = "导入成功";
                // The commit comes before the number is handed back, so a caller sees a number
                // only for data that was stored.
                tran.Commit();//提交事物
                sheetNo = tempSeriaNo;//返回单号
                return result;
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteLog("logs", $"导入错误： + {ex.ToString()}");
                result.State = false;
                result.Msg = $"导入错误：{ex.ToString()}";
                // tran is still null if opening the connection or starting the transaction threw,
                // hence the null-conditional call.
                tran?.Rollback();//回滚事物
                return result;
            }
            finally
            {
                // Disposal runs on every path, including the early returns that did not roll back
                // explicitly.
                conn?.Dispose();
            }
        }

        #region 检测销售单
        /// <summary>
        /// 检测销售单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        static bool CheckSheetMaster(W82CoSaleSheetMaster master, ref string msg)
        {
            // The fields are checked in this order, and only the first empty one is reported
            // through msg.
            if (string.IsNullOrEmpty(master.oper_id))
            {
                msg = "业务员不能为空！";
                return false;
            }
            if (string.IsNullOrEmpty(master.work_date))
            {
                msg = "建单日期不能为空！";
                return false;
            }
            if (string.IsNullOrEmpty(master.oper_date))
            {
                msg = "出库日期不能为空！";
                return false;
            }
            if (string.IsNullOrEmpty(master.pay_date))
            {
                msg = "付款日期不能为空！";
                return false;
            }
            msg = "";
            return true;
        }
        #endregion

        #region 检测销售单明细
        /// <summary>
        /// 检测销售单明细
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        static bool CheckSheetDetail(W82CoSaleSheetDetail detail, ref string msg)
        {
            // item_no is the only detail field checked; msg is cleared on success so a caller
            // reusing the string sees no stale text.
            if (string.IsNullOrEmpty(detail.item_no))
            {
                msg = "商品代码不能为空！";
                return false;
            }
            msg = "";
            return true;
        }
        /// <summary>
        /// 检测商品
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        static bool CheckItem(object item, ref string msg)
        {
            // Each access casts item with as, so an argument that is not a W82ItemInfo ends in a
            // NullReferenceException rather than a false result.
            if (string.IsNullOrEmpty((item as W82ItemInfo).item_name))
            {
                msg = "商品名称不能为空！";
                return false;
            }
            if (string.IsNullOrEmpty((item as W82ItemInfo).item_no))
            {
                msg = "商品代码不能为空！";
                return false;
            }
            DateTime? createDate = (item as W82ItemInfo).create_date;
            if (createDate != null)
            {
                DateTime begineDate = createDate.Value;
                // Only the calendar day is compared, so any time on 1900-01-01 is rejected; a null
                // date passes.
                if (begineDate.ToString("yyyy-MM-dd").Equals("1900-01-01"))
                {
                    msg = "商品建档日期不能为一年前！";
                    return false;
                }
            }
            DateTime? operDate = (item as W82ItemInfo).oper_date;
            if (operDate != null)
            {
                DateTime begineDate = operDate.Value;
                if (begineDate.ToString("yyyy-MM-dd").Equals("1900-01-01"))
                {
                    msg = "商品修改日期不能为一年前！";
                    return false;
                }
            }
            msg = "";
            return true;
        }
        #endregion
        #endregion

        #region 信息获取

        #region 获取销售单
        /// <summary>
        /// 获取销售单
        /// </summary>
        /// <param name="branchNO"></param>
        /// <param name="flowNO"></param>
        /// <returns></returns>
        public static string TYGetSaleflowsByOneFlow(object branchNO, object flowNO)
        {
            W82NewRetMsg temp = new W82NewRetMsg();
            List<W82SaleFlow> flows = new List<W82SaleFlow>();
            W82SaleFlow temp1 = new W82SaleFlow();
            try
            {
                // The base query comes from the cache; when no text is cached the method returns
                // null instead of a JSON message.
                string strSql = (string)GlobalHelper._Global.GetCache("MidServer_SQL_TYSaleFlow");
                if (string.IsNullOrEmpty(strSql))
                {
                    return null;
                }//如果为空
                // The cached text must end where a WHERE clause can follow and must expose the BD
                // alias.
                strSql += " WHERE BD.flow_no=@flow_no AND BD.branch_no=@branch_no";
                IDbDataParameter[] queryParameters = new IDbDataParameter[]
                {
                    new SqlParameter("@flow_no", flowNO ?? DBNull.Value),
                    new SqlParameter("@branch_no", branchNO ?? DBNull.Value)
                };

                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    // The helper's reader result is cast to a DataSet, and an empty set or first
                    // table is treated as no record.
                    DataSet result = (DataSet)GlobalHelper._Global.GetDBHelper().ExecuteReader(conn, strSql, queryParameters);
                    if (result != null && result.Tables.Count != 0 && result.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in result.Tables[0].Rows)
                        {
                            temp1 = new W82SaleFlow();
                            // FillObject maps the row onto a new W82SaleFlow, and its return value
                            // is what gets stored.
                            temp1=(W82SaleFlow)temp1.FillObject(item);
                            flows.Add(temp1);
                        }
                        temp.State = true;//有记录
                        // RetValue holds the list already serialized to JSON, so callers must
                        // decode the wrapper and then decode RetValue again.
                        temp.RetValue = ZaldeRix.JsonTools.JavaObjectToJson(flows);//返回单号实体
                        return ZaldeRix.JsonTools.JavaObjectToJson(temp); //返回JSON
                    }
                    else
                    {
                        temp.State = false;//无记录
                        temp.Message = "查询销售单结果为空，请重试";
                        return ZaldeRix.JsonTools.JavaObjectToJson(temp);   
                    }
                    
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteLog("logs", $"获取单据错误： + {ex.ToString()}");
                temp.State = false;
                // Every exception gets this same message, and the details go only to the log
                // written above.
                temp.Message = "出现错误：错误的账套，门店或者单号";
                return ZaldeRix.JsonTools.JavaObjectToJson(temp);
            }
        }
        #endregion
        #endregion
    }
}
