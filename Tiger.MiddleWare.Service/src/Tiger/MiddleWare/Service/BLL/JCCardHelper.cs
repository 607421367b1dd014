/*
 * Looks up card IDs and records card flow entries through stored procedures, returning result
 * objects instead of throwing. JCGetVipCardID resolves a card number or mobile number to a card ID
 * with proc_GetVipCardID. JCCardFlowInsert runs proc_CardFlow_Insert in a transaction from the
 * shared DB helper, then commits or rolls back based on the procedure's @Result output. Both
 * methods catch any exception, write it to the database error log and return State false with the
 * exception text.
 */
using System;
using Tiger.NewHandler;
using ZaldeRix;
using Tiger.Utility;
using Tiger.MiddleWare.Business;
using System.Data;
using Tiger.Utility.DbAccess;
using Tiger.MiddleWare.Models;
using System.Data.SqlClient;
using Communication.Core;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 预售卡
    /// </summary>
    internal static class JCCardHelper
    {
        /// <summary>
        /// The argument is cast to string, so a non-string value throws InvalidCastException and a
        /// null throws on Trim; the catch block turns either case into State false.
        /// </summary>
        public static W82NewRetMsg JCGetVipCardID(object cardIDorMobileNo)
        {
            try
            {
                W82NewRetMsg w82data = new W82NewRetMsg();

                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();

                    object obj = GlobalHelper._Global.GetDBHelper().ExecuteScalar("proc_GetVipCardID", new SqlParameter[] { 
                        new SqlParameter("@cardIDorMobileNo", ((string)cardIDorMobileNo).Trim())});

                    // A null or whitespace-only scalar counts as not found; for example "  " trims
                    // to empty and gives State false.
                    if (obj == null || string.IsNullOrEmpty(obj.ToString().Trim()))
                    {
                        w82data.State = false;
                        w82data.Message = "未查询到卡号";
                    }
                    else
                    {
                        w82data.State = true;
                        w82data.Message = "";
                        // The ID is trimmed, so padded column values come back without their
                        // trailing spaces.
                        w82data.RetValue = obj.ToString().Trim();
                    }

                    conn.Close();
                }

                return w82data;
            }
            catch (Exception err)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("[JCCard]", "[GetVipCardID][Error]" + err.ToString());
                return new W82NewRetMsg() { State = false, Message = "[Error]" + err.ToString() };
            }
        }

        public static W82RetMsg JCCardFlowInsert(
           object branchNo, object flowNo, 
           object jCCardNo, object itemNo,
           object actionType, int operNumber, 
           object itemNoChange, int changeNum, 
           decimal changePrice, object operName
            )
        {
            try
            {
                W82RetMsg w82data = new W82RetMsg();

                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    IDbTransaction idbTran = GlobalHelper._Global.GetDBHelper().GetTransaction();

                    // The procedure's message comes back as fixed-length NChar(100), which is
                    // padded with spaces and is trimmed at the end of the method.
                    SqlParameter dbpar = new SqlParameter();
                    dbpar.ParameterName = "@MessageAppear";
                    dbpar.SqlDbType = SqlDbType.NChar;
                    dbpar.Size = 100;
                    dbpar.Direction = ParameterDirection.Output;

                    SqlParameter intpar = new SqlParameter();
                    intpar.ParameterName = "@Result";
                    intpar.SqlDbType = SqlDbType.Int;
                    intpar.Direction = ParameterDirection.Output;

                    GlobalHelper._Global.GetDBHelper().ExecuteScalar(idbTran,"proc_CardFlow_Insert", new IDbDataParameter[]{ 
                        new SqlParameter("@BraNo",branchNo), 
                        new SqlParameter("@FlowNo",flowNo), 
                        new SqlParameter("@CardID",jCCardNo), 
                        new SqlParameter("@Pid",itemNo), 
                        new SqlParameter("@FlowType",actionType), 
                        new SqlParameter("@Flag",operNumber),
                        new SqlParameter("@Pid_Change",itemNoChange), 
                        new SqlParameter("@AddNum",changeNum), 
                        new SqlParameter("@AddAmt",changePrice),
                        new SqlParameter("@OperName",operName),
                        intpar,dbpar});

                    // Only a @Result of "0" commits; any other value, such as 1, rolls back and
                    // sets State false.
                    if (intpar.SqlValue.ToString() != "0") //新会员卡流水产生失败
                    {
                        idbTran.Rollback(); //回滚
                        w82data.State = false;
                    }
                    else
                    {
                        w82data.State = true;
                        idbTran.Commit();
                    }

                    // Msg is filled on both commit and rollback, so a failure still carries the
                    // procedure's own message.
                    w82data.Msg = dbpar.Value.ToString().Trim();
                }

                return w82data;
            }
            catch (Exception err)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("[JCCard]", "[Error]" + err.ToString());
                return new W82RetMsg() { State = false, Msg = "[Error]" + err.ToString() };
            }
        }
    }
}
