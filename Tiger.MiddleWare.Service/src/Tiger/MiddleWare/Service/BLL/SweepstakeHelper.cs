/*
 * Runs a prize draw through the stored procedure P_MICRO_DrawPrize, passing the branch, flow
 * number, amounts and VIP type. The procedure's scalar result is returned as a long, and its
 * @retmsg output is returned through errorMsg. Any exception is logged to the database and turns
 * into -1, which keeps failure apart from a result of 0.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.Utility.DbAccess;

namespace Tiger.MiddleWare.Service.BLL
{
    class SweepstakeHelper
    {
        /// <summary>
        /// 抽奖
        /// </summary>
        /// <param name="errorMsg">抽奖获得的结果</param>
        /// <returns>返回为0即为不中奖 返回为其它（红包编号）为中奖</returns>
        public static long GetRandPrize(ref string errorMsg, object branchNo, object flowNo, decimal amount, object vipType, decimal payAmount)
        {
            try
            {
                // The connection is disposed by the using block after ExecuteScalar has finished
                // with it.
                using (IDbConnection dConnection = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    // The @retmsg output parameter is NChar of size 50, so its value comes back
                    // padded with spaces.
                    SqlParameter output = new SqlParameter();
                    output.ParameterName = "@retmsg";
                    output.SqlDbType = SqlDbType.NChar;
                    output.Size = 50;
                    output.Direction = ParameterDirection.Output;

                    object result = GlobalHelper._Global.GetDBHelper().ExecuteScalar(dConnection, "P_MICRO_DrawPrize",
                        new SqlParameter("@branchNo", branchNo),
                        new SqlParameter("@flowno", flowNo),
                        new SqlParameter("@amount", amount),
                        new SqlParameter("@viptype", vipType),
                        new SqlParameter("@payAmount", payAmount),
                        output);

                    // The output is read only after execution and trimmed of the NChar padding; if
                    // an exception occurs first, errorMsg keeps its old value.
                    errorMsg = output.Value.ToString().Trim();

                    long val = 1;
                    // A scalar that is not a valid long gives 1: for example "12345" returns
                    // 12345, but "abc" returns 1.
                    if (long.TryParse(result.ToString(),out val))
                        return val;
                    else
                        return 1;
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("GetRandPrize Exception", "GetRandPrize Exception:" + ex.ToString());
                // -1 marks a failed draw, apart from 0 and the prize numbers returned by the
                // procedure.
                return -1;
            }
        }
    }
}
