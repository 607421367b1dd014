/*
 * Serves stored-value card requests: listing recharge plans, topping up a card, fetching a card's
 * related flow records, and giving card info as JSON. Each public entry first reads the product
 * type from the global middleware arguments and switches on it. Two product groups recur:
 * BAL_1001–1004, 1008, 1009, 1014 and LSL_20020/20021 on one side, and BAL_1011, 1012, 1015, 1016,
 * ANDROID_1001 and SP on the other. Supported types run SQL through the shared
 * GlobalHelper._Global.SqlHelper. Database errors in the query and charge methods are caught and
 * returned as a null result or a W82RetMsg with error text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using ZaldeRix;
using Tiger.MiddleWare.Models;

using System.Runtime.CompilerServices;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service.BLL
{
    public partial class SaveCardHelper
    {
        #region 获取储值卡功能（W83）

        /// <summary>
        /// 获取充值方案
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] GetChargePlan()
        {
            // The base query selects five plan columns; a WHERE clause is appended below depending
            // on the product type, so the string must not end in a clause of its own.
            string sql = "SELECT [Amount_umoney],[GiveSum_umoney],[GoodsNo],[cod_ticketsNo],[cod_scoreNo] FROM [t4rcharge]";
            Tiger.Utility.Product.ProductType Type = GlobalHelper._Global._MiddleWareArgs.getProductType();
            // The two groups filter differently. A plan with Num_iRcharge of -5 is listed for
            // BAL_1001 (-5 > -10) but left out for BAL_1011 (-5 is not >= 0).
            switch (Type)
            {
                case Tiger.Utility.Product.ProductType.BAL_1001:
                case Tiger.Utility.Product.ProductType.BAL_1002:
                case Tiger.Utility.Product.ProductType.BAL_1003:
                case Tiger.Utility.Product.ProductType.BAL_1004:
                case Tiger.Utility.Product.ProductType.BAL_1008:
                case Tiger.Utility.Product.ProductType.BAL_1009:
                case Tiger.Utility.Product.ProductType.BAL_1014:
                case Tiger.Utility.Product.ProductType.LSL_20020:
                case Tiger.Utility.Product.ProductType.LSL_20021:
                    sql += @" WHERE Num_iRcharge>-10 ";
                    break;
                case Tiger.Utility.Product.ProductType.BAL_1011:
                case Tiger.Utility.Product.ProductType.BAL_1012:
                case Tiger.Utility.Product.ProductType.BAL_1015:
                case Tiger.Utility.Product.ProductType.BAL_1016:
                case Tiger.Utility.Product.ProductType.ANDROID_1001:
                case Tiger.Utility.Product.ProductType.SP:
                    sql += @" WHERE Num_iRcharge>=0 ";
                    break;
                // An unsupported product type returns null, the same result the catch block gives
                // on a database error.
                default: return null;
            }

            try
            {

                List<string> resultAry = new List<string>();

                using (System.Data.IDbConnection connection = GlobalHelper._Global.SqlHelper.OpenConnection())
                {


                    connection.Open();

                    // No parameters are passed because the assembled query has no placeholders.
                    IDataReader sdr = GlobalHelper._Global.SqlHelper.ReadSql(connection, sql, null);

                    string str = "";

                    while (sdr.Read())
                    {

                        // Columns 0, 1 and 4 are read as trimmed text and columns 2 and 3 as
                        // decimals. Each row ends with a trailing comma, so a row giving 100, 20,
                        // g, t, s becomes "100,20,g,t,s,", and splitting it on ',' yields six
                        // parts, the last one empty.
                        str = sdr.GetValueOrDefault<string>(0).Trim() + "," +
                            sdr.GetValueOrDefault<string>(1).Trim() + "," +
                            sdr.GetValueOrDefault<decimal>(2) + "," +
                            sdr.GetValueOrDefault<decimal>(3) + "," +
                            sdr.GetValueOrDefault<string>(4).Trim() + ",";
                        resultAry.Add(str);
                    }

                    sdr.Close();
                }
                // If no plan rows match, the result is an empty array, not null.
                return resultAry.ToArray();
            }
            catch(Exception ex)
            {
                // The full exception text is logged, and the caller only sees null.
                GlobalHelper._Global.WriteErrorLog("SaveCardHelper.GetChargePlan","获取储值卡充值方案异常，原因："+ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 储值卡充值
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="addAmount"></param>
        /// <param name="realAmount"></param>
        /// <param name="ResidualAmount"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static W82RetMsg SaveCardCharge(string operID,string cardID, decimal addAmount, decimal realAmount,decimal ResidualAmount,string branchNo)
        {
            var retMsg = new W82RetMsg();
            // Every product type listed below is routed to VipAccountCharge. Only other types fall
            // through to the "not open" message with State false.
            Tiger.Utility.Product.ProductType Type = GlobalHelper._Global._MiddleWareArgs.getProductType();
            switch (Type)
            {
                case Tiger.Utility.Product.ProductType.BAL_1001:
                case Tiger.Utility.Product.ProductType.BAL_1002:
                case Tiger.Utility.Product.ProductType.BAL_1003:
                case Tiger.Utility.Product.ProductType.BAL_1004:
                case Tiger.Utility.Product.ProductType.BAL_1008:
                case Tiger.Utility.Product.ProductType.BAL_1009:
                case Tiger.Utility.Product.ProductType.BAL_1011:
                case Tiger.Utility.Product.ProductType.BAL_1012:
                case Tiger.Utility.Product.ProductType.BAL_1014:
                case Tiger.Utility.Product.ProductType.BAL_1015:
                case Tiger.Utility.Product.ProductType.BAL_1016:
                case Tiger.Utility.Product.ProductType.ANDROID_1001:
                case Tiger.Utility.Product.ProductType.SP:
                case Tiger.Utility.Product.ProductType.LSL_20020:
                case Tiger.Utility.Product.ProductType.LSL_20021:
                    return VipAccountCharge(operID, cardID, addAmount, realAmount,ResidualAmount,branchNo);
                default: retMsg.State = false; break;
            }
            // This is reached only from the default branch, because every listed case has already
            // returned.
            retMsg.Msg = "功能暂未开放！";
            return retMsg;
        }


        /// <summary>
        /// 会员账户充值
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="addAmount"></param>
        /// <param name="realAmount"></param>
        /// <param name="ResidualAmount"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static W82RetMsg VipAccountCharge(object operID, object cardID, decimal addAmount, decimal realAmount, decimal residualAmount, object branchNo)
        {
            var retMsg = new W82RetMsg();

            // The parameter names must match the ones Pro_VIPSaveMoney declares. addAmount is
            // bound to @money, realAmount to @rmoney and residualAmount to @czmoney.
            SqlParameter operSP = new SqlParameter(GlobalArgs.KeyOfParam.OperID, System.Data.SqlDbType.Char,20);
            SqlParameter codeSP = new SqlParameter(GlobalArgs.KeyOfParam.CardID, System.Data.SqlDbType.VarChar, 20);
            SqlParameter addSP = new SqlParameter("@money", System.Data.SqlDbType.Decimal);
            SqlParameter realSP = new SqlParameter("@rmoney", System.Data.SqlDbType.Decimal);
            SqlParameter residualSP = new SqlParameter("@czmoney", System.Data.SqlDbType.Decimal);
            SqlParameter branchSP = new SqlParameter(GlobalArgs.KeyOfParam.BranchNo, System.Data.SqlDbType.VarChar, 20);
            SqlParameter retSP = new SqlParameter("@msg", System.Data.SqlDbType.VarChar, 255);
            SqlParameter retCodeSP = new SqlParameter("@retcode", System.Data.SqlDbType.Int);

            operSP.SetValue(operID);
            codeSP.SetValue(cardID);
            addSP.SetValue(addAmount);
            realSP.SetValue(realAmount);
            residualSP.SetValue(residualAmount);
            branchSP.SetValue(branchNo);
            // Both are marked as output so the procedure's message and result code can be read
            // from these objects after ExecSql returns.
            retSP.Direction = ParameterDirection.Output;
            retCodeSP.Direction = ParameterDirection.Output;

            SqlParameter[] parameters = { operSP, codeSP, addSP, realSP, residualSP, branchSP, retSP, retCodeSP };

            try
            {
                GlobalHelper._Global.SqlHelper.ExecSql("Pro_VIPSaveMoney", parameters);


                // The code is compared as text. A value of 0 means success, and any other value,
                // such as 1 or -1, gives State false. In both cases Msg takes the trimmed @msg
                // text below.
                if (retCodeSP.Value.ToString() == "0")
                {
                    retMsg.State = true;

                }
                else
                {
                    retMsg.State = false;

                }
                retMsg.Msg = retSP.Value.ToString().Trim();

            }
            catch (Exception ex)
            {
                // On an exception, State is not set here, so it keeps whatever a new W82RetMsg
                // holds. Msg carries the exception text, and nothing is logged.
                retMsg.Msg = "储值卡充值调存储过程Pro_VIPSaveMoney异常，原因：" + ex.ToString();
            }

            return retMsg;
        }

        #endregion

        #region 获取储值卡关联能效和（W85）
        /// <summary>
        /// 获取储值卡关联能效和
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static W82RetMsg GetSaveCardSaleFlow(out W82SaveCardSaleFlow[] saleflows, string cardID)
        {
            var retMsg = new W82RetMsg() ;
            Tiger.Utility.Product.ProductType Type = GlobalHelper._Global._MiddleWareArgs.getProductType();
            // The first product group reads from GetSavingCardSaleFlow and the second from
            // GetVipAccountSaleFlow. Other types get a null array and State false, with no message
            // set.
            switch (Type)
            {
                case Tiger.Utility.Product.ProductType.BAL_1001:
                case Tiger.Utility.Product.ProductType.BAL_1002:
                case Tiger.Utility.Product.ProductType.BAL_1003:
                case Tiger.Utility.Product.ProductType.BAL_1004:
                case Tiger.Utility.Product.ProductType.BAL_1008:
                case Tiger.Utility.Product.ProductType.BAL_1009:
                case Tiger.Utility.Product.ProductType.BAL_1014:
                case Tiger.Utility.Product.ProductType.LSL_20020:
                case Tiger.Utility.Product.ProductType.LSL_20021:
                    return GetSavingCardSaleFlow(out saleflows, cardID);
                case Tiger.Utility.Product.ProductType.BAL_1011:
                case Tiger.Utility.Product.ProductType.BAL_1012:
                case Tiger.Utility.Product.ProductType.BAL_1015:
                case Tiger.Utility.Product.ProductType.BAL_1016:
                case Tiger.Utility.Product.ProductType.ANDROID_1001:
                case Tiger.Utility.Product.ProductType.SP:
                    return GetVipAccountSaleFlow(out saleflows, cardID);
                default: break;
            }
            saleflows = null;
            retMsg.State = false;
            return retMsg;
        }

        /// <summary>
        /// 获取储值卡关联能效和
        /// </summary>
        /// <param name="saleflows"></param>
        /// <param name="cardID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static W82RetMsg GetSavingCardSaleFlow(out W82SaveCardSaleFlow[] saleflows, object cardID)
        {

            System.Collections.Generic.List<W82SaveCardSaleFlow> list = new System.Collections.Generic.List<W82SaveCardSaleFlow>();

            var retMsg = new W82RetMsg();
            try
            {

                string sql = "";
                using (System.Data.IDbConnection connection = GlobalHelper._Global.SqlHelper.OpenConnection())
                {
                    connection.Open();

                    // The card ID is bound under the shared CardID parameter name from
                    // GlobalArgs.KeyOfParam.
                    System.Data.SqlClient.SqlParameter codeSP = new System.Data.SqlClient.SqlParameter(GlobalArgs.KeyOfParam.CardID, cardID);


                    IDataReader dr = GlobalHelper._Global.SqlHelper.ReadSql(connection, sql, new IDbDataParameter[] { codeSP });
                    while (dr.Read())
                    {
                        W82SaveCardSaleFlow item = new W82SaveCardSaleFlow();

                        // The flow number and branch are read by column name, but the date, amount
                        // and type are read by position. The result set must therefore keep
                        // ordinals 1, 3 and 4 as date, amount and type.
                        item.FlowNo = dr["sflow"].ToString();

                        item.SaleDate = dr.GetValueOrDefault<DateTime>(1);
                        item.SaleAmount = dr.GetValueOrDefault<decimal>(3);
                        item.Type = dr.GetValueOrDefault<String>(4);
                        item.BranchNo = dr["branch"].ToString();
                        // The cast needs cardID to be a string. Any other type throws
                        // InvalidCastException, which ends up in the catch block and gives a null
                        // array.
                        item.CardID = (string)cardID;

                        list.Add(item);
                    }

                    dr.Close();

                    // The array is assigned inside the using block, so reaching the success return
                    // means saleflows is set.
                    saleflows = list.ToArray<W82SaveCardSaleFlow>();
                }

                retMsg.State = true;
                return retMsg;
            }
            catch (Exception ex)
            {

                // Msg receives whatever WriteErrorLog returns for this entry, rather than the raw
                // exception.
                retMsg.Msg = GlobalHelper._Global.WriteErrorLog("SaveCardHelper.GetSavingCardSaleFlow", "查询储值卡关联能效和异常，原因：" + ex.ToString());
                saleflows = null;
                retMsg.State = false;
                return retMsg;
            }
        }

        /// <summary>
        /// 获取会员账户关联能效和
        /// </summary>
        /// <param name="saleflows"></param>
        /// <param name="cardID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static W82RetMsg GetVipAccountSaleFlow(out W82SaveCardSaleFlow[] saleflows, object cardID)
        {

            System.Collections.Generic.List<W82SaveCardSaleFlow> list = new System.Collections.Generic.List<W82SaveCardSaleFlow>();

            var retMsg = new W82RetMsg();

            try
            {

                // The SQL text comes from SaveCardSQL.rechargeList, and the card ID is bound
                // separately as @cardID through CreateParameter.
                string sql = BLL.Global.SaveCardSQL.rechargeList("", cardID);

                using (System.Data.IDbConnection connection = GlobalHelper._Global.SqlHelper.OpenConnection())
                {
                    connection.Open();
                    IDataReader dr = GlobalHelper._Global.SqlHelper.ReadSql(connection, sql, GlobalHelper._Global.CreateParameter("@cardID", cardID));

                    while (dr.Read())
                    {
                        W82SaveCardSaleFlow item = new W82SaveCardSaleFlow();

                        list.Add(item);
                    }

                    dr.Close();
                }

                // C# requires the out parameter to be assigned on every path, so both the success
                // path and the catch path set it before returning.
                saleflows = null;
                return retMsg;
            }
            catch (Exception ex)
            {
                saleflows = null;
                // The error is logged and the W82RetMsg is returned as it was constructed.
                GlobalHelper._Global.WriteErrorLog("SaveCardHelper.GetSavingCardSaleFlow", "查询储值卡关联能效和异常，原因：" + ex.ToString());
                return retMsg;
            }
        }

        #endregion

        #region android 专用

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSaveCardInfoOfJson(string cardID)
        {
            // The card record comes from GetSaveCardInfo and is serialized with Json.NET. A null
            // record serializes to the text "null".
            Tiger.MiddleWare.Models.W82SaveCardInfo item = GetSaveCardInfo(cardID);
            return Newtonsoft.Json.JsonConvert.SerializeObject(item); ;
        }
        #endregion
    }
}
