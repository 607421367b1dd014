/*
 * Runs a stored procedure that returns a supplier's stock in/out flow between two dates. Each
 * result row is copied into a flow record, and the records are returned as an array. A blank
 * supplier number returns null. So does any exception, which is first written to a log file. A
 * query that matches nothing returns an empty array. GetSupItemInOutFlows does not read or write
 * the static fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.ServiceModel.Web;
using System.Web;
using System.Web.SessionState;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web.Script.Serialization;

using Tiger.MiddleWare.Models;

using ObmeNia.Service;
using System.Data.OleDb;

using RalriTix.Client.Model;        
using ZaldeRix;
using Tiger.Utility;

using System.ServiceModel.Configuration;
using System.ServiceModel.Activation;
using SqlHelper = Tiger.MiddleWare.Service.DAL.SqlHelper;
using System.ServiceModel.Web;

using ICSharpCode.SharpZipLib.Zip;
using System.Text;
using System.Data.SqlClient;
using System.Timers;
using DataTable = System.Data.DataTable;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 进销存对账流水帐
    /// </summary>
    public partial class ItemInOutHelper
    {
        #region 变量
        public static List<W82ItemInfo> ListItems;

        private static string pathFile;

        private static string fileName;

        private static string DataPath;

        private static string DataZIPPath;

        private static byte[] FileByte;

        private static bool IsCreateFile = false;

        private static DateTime CreateFileDate;
        #endregion

        #region 供应商进销存对账流水帐
        /// <summary>
        /// 供应商进销存对账流水帐
        /// </summary>
        /// <param name="supNo"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static W82SupItemInOutFlow[] GetSupItemInOutFlows(string supNo, DateTime startDate, DateTime endDate)
        {
            // Rows are collected here and turned into an array only after the reader has finished
            // without error.
            List<W82SupItemInOutFlow> rtn = new List<W82SupItemInOutFlow>();
            
            //移除供应商不能为空
            if (string.IsNullOrEmpty(supNo))
                return null;

            // Connection, reader and row-mapping failures all end in the catch block. Callers must
            // therefore treat null as a blank supplier or an error, and an empty array as no
            // matching rows.
            try
            {
                using (IDbConnection conn = SqlHelper.GetConnection(GlobalHelper._Global))
                {
                    SqlHelper.Open(conn);
                    // The dates are sent as yyyy-MM-dd strings, so any time of day is dropped. An
                    // end value late on a given day reaches the procedure as that day only. The
                    // supplier number is trimmed before it is sent.
                    using (IDataReader dr = SqlHelper.ExecuteReader(GlobalHelper._Global, conn, "Proc_GetSupItemInOutFlow", new SqlParameter("@s", startDate.ToString("yyyy-MM-dd")), new SqlParameter("@e", endDate.ToString("yyyy-MM-dd")), new SqlParameter("@CompanyNo", supNo.Trim())))
                    {
                        // One record is filled per row. The replacement made after each Add keeps
                        // the list entries from being the same instance.
                        W82SupItemInOutFlow rdo = new W82SupItemInOutFlow();
                        while (dr.Read())
                        {
                            // Columns are read by position, so this mapping depends on the
                            // procedure's column order. A null column leaves the matching property
                            // at its default. A column that is not a string makes GetString throw,
                            // and the whole call then returns null.
                            if (!dr.IsDBNull(1))
                            {
                                rdo.ItemName = dr.GetString(1);
                            }
                            if (!dr.IsDBNull(0))
                            {
                                // Only the item number is trimmed. The other text columns keep any
                                // padding the procedure returns.
                                rdo.ItemNo = dr.GetString(0).Trim();
                            }

                            if (!dr.IsDBNull(2))
                            {
                                rdo.ItemSize = dr.GetString(2);
                            }
                            if (!dr.IsDBNull(3))
                            {
                                rdo.BatchNo = dr.GetString(3);
                            }

                            if (!dr.IsDBNull(4))
                            {
                                // Quantity, price and amount come from columns 4, 6 and 8 and must
                                // be decimal-typed. Any other type throws.
                                rdo.RealQty = dr.GetDecimal(4);
                            }
                            if (!dr.IsDBNull(6))
                            {
                                rdo.RealPrice = dr.GetDecimal(6);
                            }

                            if (!dr.IsDBNull(8))
                            {
                                rdo.Amount = dr.GetDecimal(8);
                            }
                            if (!dr.IsDBNull(9))
                            {
                                rdo.CompanyName = dr.GetString(9);
                            }
                            if (!dr.IsDBNull(10))
                            {
                                rdo.VoucherNo = dr.GetString(10);
                            }
                            if (!dr.IsDBNull(11))
                            {
                                rdo.CustomName = dr.GetString(11);
                            }
                            if (!dr.IsDBNull(5))
                            {
                                rdo.TransNo = dr.GetString(5);
                            }
                            if (!dr.IsDBNull(7))
                            {
                                rdo.UnitNo = dr.GetString(7);
                            }
                            if (!dr.IsDBNull(12))
                            {
                                rdo.CustomAddress = dr.GetString(12);
                            }
                            rtn.Add(rdo);

                            // Without a fresh object here, the next row would overwrite the record
                            // that was just added.
                            rdo = new W82SupItemInOutFlow();
                        }
                    }
                }
            }
            catch (Exception ex)
            {                
                // The full exception text, including the stack trace, is appended to the helper's
                // own log before null is returned.
                ErrLog.Write(GlobalHelper._Global, ex.ToString(), @".\ItemInOutHelper_log");
                return null;
            }
            return rtn.ToArray();
        }
        #endregion
    }
}
