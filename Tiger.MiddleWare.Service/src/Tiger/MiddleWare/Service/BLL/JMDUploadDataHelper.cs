/*
 * Accepts authenticated batches of an affiliate's data (item classes, suppliers, items, flow
 * records, unapproved flow records and stock quantities) and writes them to the database. Each
 * public method takes the same path: AuthenCheck validates the credentials, an empty batch is
 * rejected, CheckRegister.ApplyUsersMiddleWare is called for the affiliate, and the rows are then
 * run inside one transaction that is committed after the last row. Every outcome is built by
 * GetResult, which turns a DCResultCode into a DCResult. Exceptions are logged to the database
 * through GlobalHelper._Global and returned as ServiceError with the full exception text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;
using Tiger.MiddleWare.Business;
using Tiger.Utility;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// Stateless static helper; the only shared resources are the database helper and the error log
    /// reached through GlobalHelper._Global, and each call opens its own transaction.
    /// </summary>
    public class JMDUploadDataHelper
    {
        #region UploadClasses 上传类别主档
        /// <summary>
        /// 上传类别主档
        /// </summary>
        /// <param name="request">上传商品类别请求</param>
        public static DCResult UploadClasses(ClassRequest request)
        {
            // Authentication runs before any other check, so an unauthenticated request with an
            // empty class list gets AuthFailure, not DataFormatError.
            var code = AuthenCheck(request.Auth);
            if (code != Models.DCResultCode.Success)
                return GetResult(code);

            // A null array and a zero-length array are treated alike, so nothing is written and no
            // transaction is opened for an empty upload.
            if (request.ItemClasses == null || request.ItemClasses.Length == 0)
                return GetResult(Models.DCResultCode.DataFormatError); 

            string errMsg = "";
            // The affiliate number is passed as both arguments; a false result stops the upload
            // before any insert and appends the returned errMsg to the DbExecFailure message.
            if (!CheckRegister.ApplyUsersMiddleWare(request.Auth.AffiliateNo, request.Auth.AffiliateNo, ref errMsg))
            {
                return GetResult(Models.DCResultCode.DbExecFailure, errMsg);
            }

            // The creator column gets a fixed literal and make_date gets the database server's
            // clock, not a time sent by the client.
            string sql = @"insert into affiliate_item_class (aff_no,class_no,class_name
                                    ,creator,make_date) values(@affno,@class_no,@class_name,'YT1'
                                    ,getdate())";

            try
            {
                // The transaction's connection is disposed along with the transaction when the
                // block ends, whether the loop finishes or throws.
                using (var trs = GlobalHelper._Global.GetDBHelper().GetTransaction())
                using (trs.Connection)
                {
                    foreach (AffiliateClass ifm in request.ItemClasses)
                    {
                        // Null class numbers or names are stored as empty strings, not NULL, so a
                        // row is still inserted for an entry that has neither field.
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trs, sql, new IDbDataParameter[]{
                            new SqlParameter("@affno", request.Auth.AffiliateNo),
                            new SqlParameter("@class_no", (object)ifm.class_no ?? ""),
                            new SqlParameter("@class_name", (object)ifm.class_name ?? "")});
                    }
                    // Commit comes only after every row has run; if any insert throws, control
                    // jumps to the catch and Commit is never reached, so the batch is not
                    // committed.
                    trs.Commit();
                    return GetResult(Models.DCResultCode.Success);
                }
            }
            catch (Exception ex)
            {
                // The full exception text is both logged and copied into the result message
                // returned to the caller.
                GlobalHelper._Global.WriterErrorLogToDataBase("UploadClasses", "error：" + ex.ToString());
                return GetResult(Models.DCResultCode.ServiceError, ex.ToString());
            }
        }
        #endregion

        #region UploadSuppliers 上传厂商主档
        /// <summary>
        /// 上传厂商主档
        /// </summary>
        /// <param name="request">上传厂商请求</param>
        public static DCResult UploadSuppliers(SupplierRequest request)
        {
            var code = AuthenCheck(request.Auth);
            if (code != Models.DCResultCode.Success)
                return GetResult(code);

            if (request.Suppliers == null || request.Suppliers.Length == 0)
                return GetResult(Models.DCResultCode.DataFormatError);

            string errMsg = "";
            // Same registration call as in UploadClasses; its failure returns DbExecFailure with
            // the message it filled in.
            if (!CheckRegister.ApplyUsersMiddleWare(request.Auth.AffiliateNo, request.Auth.AffiliateNo, ref errMsg))
            {
                return GetResult(Models.DCResultCode.DbExecFailure, errMsg);
            }

            string sql = @"insert into affiliate_supplier (aff_no,sup_no,sup_name
                                    ,creator,make_date) values(@affno,@sup_no,@sup_name,'YT1'
                                    ,getdate())";

            try
            {
                using (var trs = GlobalHelper._Global.GetDBHelper().GetTransaction())
                using (trs.Connection)
                {
                    foreach (AffiliateSupplier ifm in request.Suppliers)
                    {
                        // Null supplier numbers and names become empty strings here, matching how
                        // UploadClasses handles nulls.
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trs, sql, new IDbDataParameter[]{
                            new SqlParameter("@affno", request.Auth.AffiliateNo),
                            new SqlParameter("@sup_no", (object)ifm.sup_no ?? ""),
                            new SqlParameter("@sup_name", (object)ifm.sup_name ?? "")});
                    }
                    trs.Commit();
                    return GetResult(Models.DCResultCode.Success);
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("UploadSuppliers", "error：" + ex.ToString());
                return GetResult(Models.DCResultCode.ServiceError, ex.ToString());
            }
        }
        #endregion

        #region UploadItems 上传商品主档
        /// <summary>
        /// 上传商品主档
        /// </summary>
        /// <param name="request">商品档请求</param>
        public static DCResult UploadItems(ItemRequest request)
        {
            var code = AuthenCheck(request.Auth);
            if (code != Models.DCResultCode.Success)
                return GetResult(code);

            if (request.Items == null || request.Items.Length == 0)
                return GetResult(Models.DCResultCode.DataFormatError);

            string errMsg = "";
            if (!CheckRegister.ApplyUsersMiddleWare(request.Auth.AffiliateNo, request.Auth.AffiliateNo, ref errMsg))
            {
                return GetResult(Models.DCResultCode.DbExecFailure, errMsg);
            }

            // Each item is handed to a stored procedure rather than a plain insert, so what
            // happens to an existing item number is decided in the database.
            string sql = "exec pt_aff_itemmaster_insert @affno,@item_no,@barcode_no,@unit_no,@item_name,@class_no,@sup_no,@in_price,@sale_price,@vip_price";
            try
            {
                using (var trs = GlobalHelper._Global.GetDBHelper().GetTransaction())
                using (trs.Connection)
                {
                    foreach (AffiliateItem ifm in request.Items)
                    {
                        // Unlike the class and supplier uploads, the optional text fields are sent
                        // as DBNull when null, while item_no and the three prices are passed
                        // without a null check.
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trs, sql, new IDbDataParameter[]{
                            new SqlParameter("@affno", request.Auth.AffiliateNo),
                            new SqlParameter("@item_no", ifm.item_no),
                            new SqlParameter("@barcode_no", ifm.barcode_no==null?DBNull.Value:ifm.barcode_no),
                            new SqlParameter("@unit_no", ifm.unit_no==null?DBNull.Value:ifm.unit_no),
                            new SqlParameter("@item_name", ifm.item_name==null?DBNull.Value:ifm.item_name),
                            new SqlParameter("@class_no", ifm.class_no==null?DBNull.Value:ifm.class_no),
                            new SqlParameter("@sup_no", ifm.sup_no==null?DBNull.Value:ifm.sup_no),
                            new SqlParameter("@in_price", ifm.in_price),
                            new SqlParameter("@sale_price", ifm.sale_price),
                            new SqlParameter("@vip_price", ifm.vip_price)});
                    }
                    trs.Commit();
                    return GetResult(Models.DCResultCode.Success);
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("UploadItems", "error：" + ex.ToString());
                return GetResult(Models.DCResultCode.ServiceError, ex.ToString());
            }
        }
        #endregion

        #region UploadJxcflows 上传流水帐
        /// <summary>
        /// 上传流水帐
        /// </summary>
        /// <param name="request">上传流水帐请求</param>
        public static DCResult UploadJxcflows(JxcflowRequest request)
        {
            var code = AuthenCheck(request.Auth);
            if (code != Models.DCResultCode.Success)
                return GetResult(code);

            if (request.JxcFlows == null || request.JxcFlows.Length == 0)
                return GetResult(Models.DCResultCode.DataFormatError); 

            string errMsg = "";
            if (!CheckRegister.ApplyUsersMiddleWare(request.Auth.AffiliateNo, request.Auth.AffiliateNo, ref errMsg))
            {
                return GetResult(Models.DCResultCode.DbExecFailure, errMsg);
            }

            // Every flow record runs the same stored procedure call with fourteen parameters, one
            // per row, inside the shared transaction.
            string sql = @"exec pt_aff_jxcflow_insert @affno,@branch_no,@item_no,@trans_date
,@trans_type,@supcust_no,@trans_qty,@trans_price,@trans_amt,@current_costpx,@current_inpx
,@current_salepx,@current_stockqty,@original_com_no";
            try
            {
                using (var trs = GlobalHelper._Global.GetDBHelper().GetTransaction())
                using (trs.Connection)
                {
                    foreach (JxcFlow ifm in request.JxcFlows)
                    {
                        // Only supcust_no is mapped to DBNull when null; the other fields,
                        // including trans_date and the amounts, are passed as they are.
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trs, sql, new IDbDataParameter[]{
                            new SqlParameter("@affno", request.Auth.AffiliateNo),
                            new SqlParameter("@branch_no", ifm.branch_no),
                            new SqlParameter("@item_no", ifm.item_no),
                            new SqlParameter("@trans_date", ifm.trans_date),
                            new SqlParameter("@trans_type", ifm.trans_type),
                            new SqlParameter("@supcust_no", ifm.supcust_no==null?DBNull.Value:ifm.supcust_no),
                            new SqlParameter("@trans_qty", ifm.trans_qty),
                            new SqlParameter("@trans_price", ifm.trans_price),
                            new SqlParameter("@trans_amt", ifm.trans_amt),
                            new SqlParameter("@current_costpx", ifm.current_costpx),
                            new SqlParameter("@current_inpx", ifm.current_inpx),
                            new SqlParameter("@current_salepx", ifm.current_salepx),
                            new SqlParameter("@current_stockqty", ifm.current_stockqty),
                            new SqlParameter("@original_com_no", ifm.original_com_no)});
                    }
                    trs.Commit();
                    return GetResult(Models.DCResultCode.Success);
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("UploadJxcflows", "error：" + ex.ToString());
                return GetResult(Models.DCResultCode.ServiceError, ex.ToString());
            }
        }
        #endregion

        #region UploadUnapprovedJxcflows 上传未审核流水帐
        /// <summary>
        /// 上传未审核流水帐
        /// </summary>
        /// <param name="request">上传未审核流水帐请求</param>
        public static DCResult UploadUnapprovedJxcflows(JxcflowUnapproveRequest request)
        {
            var code = AuthenCheck(request.Auth);
            if (code != Models.DCResultCode.Success)
                return GetResult(code);

            if (request.UnapprovedJxcFlows == null || request.UnapprovedJxcFlows.Length == 0)
                return GetResult(Models.DCResultCode.DataFormatError); 

            string errMsg = "";
            if (!CheckRegister.ApplyUsersMiddleWare(request.Auth.AffiliateNo, request.Auth.AffiliateNo, ref errMsg))
            {
                return GetResult(Models.DCResultCode.DbExecFailure, errMsg);
            }

            // Same parameter list as UploadJxcflows, but aimed at the unapproved-flow procedure,
            // so both kinds of record are uploaded the same way.
            string sql = @"exec pt_aff_jxcflow_unapprove_insert @affno,@branch_no,@item_no,@trans_date
,@trans_type,@supcust_no,@trans_qty,@trans_price,@trans_amt,@current_costpx,@current_inpx
,@current_salepx,@current_stockqty,@original_com_no";
            try
            {
                using (var trs = GlobalHelper._Global.GetDBHelper().GetTransaction())
                using (trs.Connection)
                {
                    foreach (UnapprovedJxcFlow ifm in request.UnapprovedJxcFlows)
                    {
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trs, sql, new IDbDataParameter[]{
                            new SqlParameter("@affno", request.Auth.AffiliateNo),
                            new SqlParameter("@branch_no", ifm.branch_no),
                            new SqlParameter("@item_no", ifm.item_no),
                            new SqlParameter("@trans_date", ifm.trans_date),
                            new SqlParameter("@trans_type", ifm.trans_type),
                            new SqlParameter("@supcust_no", ifm.supcust_no==null?DBNull.Value:ifm.supcust_no),
                            new SqlParameter("@trans_qty", ifm.trans_qty),
                            new SqlParameter("@trans_price", ifm.trans_price),
                            new SqlParameter("@trans_amt", ifm.trans_amt),
                            new SqlParameter("@current_costpx", ifm.current_costpx),
                            new SqlParameter("@current_inpx", ifm.current_inpx),
                            new SqlParameter("@current_salepx", ifm.current_salepx),
                            new SqlParameter("@current_stockqty", ifm.current_stockqty),
                            new SqlParameter("@original_com_no", ifm.original_com_no)});
                    }
                    trs.Commit();
                    return GetResult(Models.DCResultCode.Success);
                }
            }
            catch (Exception ex)
            {
                // Failures from this method are logged under the label "UploadJxcflows", so the
                // log entry shares its name with the approved-flow upload.
                GlobalHelper._Global.WriterErrorLogToDataBase("UploadJxcflows", "error：" + ex.ToString());
                return GetResult(Models.DCResultCode.ServiceError, ex.ToString());
            }
        }
        #endregion

        #region UploadStock 库存同步
        /// <summary>
        /// 库存同步
        /// </summary>
        /// <param name="request">库存同步请求</param>
        public static DCResult UploadStock(StockRequest request)
        {
            var code = AuthenCheck(request.Auth);
            if (code != Models.DCResultCode.Success)
                return GetResult(code);

            if (request.Stocks == null || request.Stocks.Length == 0)
                return GetResult(Models.DCResultCode.DataFormatError);

            string errMsg = "";
            if (!CheckRegister.ApplyUsersMiddleWare(request.Auth.AffiliateNo, request.Auth.AffiliateNo, ref errMsg))
            {
                return GetResult(Models.DCResultCode.DbExecFailure, errMsg);
            }

            // This is an update, not an insert: a branch/item pair with no existing row matches
            // nothing, changes no rows and does not fail the batch, because the affected-row count
            // is ignored.
            string sql = "UPDATE pt_aff_itemmaster_branch SET stock_qty=@stock_qty WHERE aff_no=@affno AND branch_no=@branch_no AND item_no=@item_no";
            try
            {
                using (var trs = GlobalHelper._Global.GetDBHelper().GetTransaction())
                using (trs.Connection)
                {
                    // If the same branch and item appear twice in one request, both updates run in
                    // order and the later stock_qty is the one left in the row.
                    foreach (pt_affiliate_stock ifm in request.Stocks)
                    {
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trs, sql, new IDbDataParameter[]{
                            new SqlParameter("@affno", request.Auth.AffiliateNo),
                            new SqlParameter("@branch_no", ifm.branch_no),
                            new SqlParameter("@item_no", ifm.item_no),
                            new SqlParameter("@stock_qty", ifm.stock_qty)});
                    }
                    trs.Commit();
                    return GetResult(Models.DCResultCode.Success);
                }
            }
            catch (Exception ex)
            {
                // Errors here are also logged under "UploadJxcflows", not under this method's
                // name.
                GlobalHelper._Global.WriterErrorLogToDataBase("UploadJxcflows", "error：" + ex.ToString());
                return GetResult(Models.DCResultCode.ServiceError, ex.ToString());
            }
        }
        #endregion

        #region AuthenCheck 认证检查
        /// <summary>
        /// 认证检查
        /// </summary>
        private static DCResultCode AuthenCheck(object auth)
        {
            DCResultCode DCResultCode;
            try
            {
                if (auth == null)
                    DCResultCode = Models.DCResultCode.AuthFailure;
                else
                {
                    // A missing or empty affiliate number fails without touching the database.
                    if (string.IsNullOrEmpty((auth as AuthInfo).AffiliateNo))
                        DCResultCode = Models.DCResultCode.AuthFailure;
                    else
                    {
                        // The affiliate number and password are sent to sp_affiliate_auth and only
                        // the single scalar result is read.
                        object obj = GlobalHelper._Global.GetDBHelper().ExecuteScalar("sp_affiliate_auth", new SqlParameter("@affno", (auth as AuthInfo).AffiliateNo), new SqlParameter("@pwd", (auth as AuthInfo).Password));
                        // Only null versus non-null matters: no returned value gives
                        // DbExecFailure, and any object returned, whatever its content, counts as
                        // Success.
                        if (obj == null)
                            DCResultCode = Models.DCResultCode.DbExecFailure;
                        else
                            DCResultCode = Models.DCResultCode.Success;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lookup are logged and reported as ServiceError, so the
                // caller still gets a code and this method does not throw.
                GlobalHelper._Global.WriterErrorLogToDataBase("AuthenCheck", "error：" + ex.ToString());
                DCResultCode = Models.DCResultCode.ServiceError;
            }
            return DCResultCode;
        } 
        #endregion

        #region GetResult 结果转换
        /// <summary>
        /// 结果转换
        /// </summary>
        /// <param name="code">DC结果代码</param>
        private static DCResult GetResult(DCResultCode code,object errMsg)
        {
            var rslt = GetResult(code);
            if (!string.IsNullOrEmpty(errMsg as string))
            {
                // The extra text is joined after an opening bracket with no closing one, so a base
                // message "X" with errMsg "boom" becomes "X[boom".
                rslt.Msg = rslt.Msg + "[" + errMsg;
            }
            return rslt;
        }
        /// <summary>
        /// 结果转换
        /// </summary>
        /// <param name="code">DC结果代码</param>
        private static DCResult GetResult(DCResultCode code)
        {
            // Every DCResult returned by the public methods starts here, so callers can rely on
            // RtnCode and RtnNO matching each other.
            DCResult DCResult = new DCResult();
            // RtnCode holds the enum member name and RtnNO its numeric value, so for Success the
            // name is "Success" and the number is that member's underlying int.
            DCResult.RtnCode = code.ToString();
            DCResult.RtnNO = (int)code;
            // Success carries an empty message; any other code gets text from
            // Tiger.Utility.DescriptionEnumConverter, looked up by its numeric value.
            if (code == Models.DCResultCode.Success)
                DCResult.Msg = "";
            else
                DCResult.Msg = Tiger.Utility.DescriptionEnumConverter.GetString(typeof(Models.DCResultCode), DCResult.RtnNO);
            return DCResult;
        } 
        #endregion
    }
}
