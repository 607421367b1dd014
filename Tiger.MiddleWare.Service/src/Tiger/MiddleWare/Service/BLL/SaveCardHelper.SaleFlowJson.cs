/*
 * Reads stored-value card transaction rows from the STO_HANDLE_BILL table and returns them as
 * JSON. Rows can be filtered by card number and by an operation-date range that includes both
 * ends. The public entry point chooses one of two private query methods from the configured
 * product type. Both methods build the same filtered SQL text through SqlValue, map each row into
 * a W82NewSaveCardSaleFlow, and nest the serialized list inside a serialized W82NewRetMsg.
 * Exceptions are logged and returned as a failure message rather than thrown.
 */
using System;
using System.Collections.Generic;
using Tiger.MiddleWare.Models;
using System.Data;
using TigerData.Client.Model;

namespace Tiger.MiddleWare.Service.BLL
{
    public partial class SaveCardHelper
    {
        /// <summary>
        /// 获取储值卡销售记录
        /// </summary>
        /// <param name="cardID">卡号（可不指定）</param>
        /// <param name="startDate">流水开始时间（可不指定）</param>
        /// <param name="endDate">流水结束时间（可不指定）</param>
        /// <returns>储值卡销售流水列表</returns>
        private static string GetSaveCardSaleFlow(object cardID, object startDate, object endDate)
        {
            IDataReader reader = null;
            List<W82NewSaveCardSaleFlow> list = null;
            W82NewSaveCardSaleFlow dto;
            // Created before the try block so the catch block can fill in and return the same
            // message object.
            W82NewRetMsg retMsg = new W82NewRetMsg();

            try
            {
                // The using block disposes the connection on every exit, including the return
                // inside it and any exception caught below.
                using (IDbConnection conn = GlobalHelper._Global.GetDBManager().GetConnection())
                {
                    conn.OpenLocalConnection(); 

                    // The "WHERE 1=1" lets each optional filter below be appended as " and ..."
                    // without tracking whether it is the first condition.
                    string sql = ("SELECT card_id ,card_name ,branch_no ,oper_date ,flow_no ,oper_id ,pay_amt ,old_card_amt ,new_card_amt FROM fmis_TF.dbo.STO_HANDLE_BILL h WHERE 1=1"+" ");

                    // A null, empty or whitespace-only card number adds no filter, so a value of "
                    // " returns rows for every card.
                    if (cardID != null && cardID.ToString().Trim() != "")
                        sql += " and h.card_id='" + SqlValue(cardID) + "'";
                    // With both dates the range is inclusive at each end; with only one date the
                    // range is open on the other side; with neither there is no date condition.
                    bool hasStart = startDate != null && startDate.ToString().Trim() != "";
                    bool hasEnd = endDate != null && endDate.ToString().Trim() != "";
                    if (hasStart && hasEnd)
                        sql += " and h.oper_date>='" + SqlValue(startDate) + "' and h.oper_date<='" + SqlValue(endDate) + "'";
                    else if (hasStart)
                        sql += " and h.oper_date>='" + SqlValue(startDate) + "'";
                    else if (hasEnd)
                        sql += " and h.oper_date<='" + SqlValue(endDate) + "'";

                    // No parameters are passed because every value is already embedded in the SQL
                    // text.
                    reader = GlobalHelper._Global.GetDBManager().ExecuteReader(conn, sql, null);
                    list = new List<W82NewSaveCardSaleFlow>();

                    while (reader.Read())
                    {
                        dto = new W82NewSaveCardSaleFlow();
                        // This column has no DBNull check, and a NULL card_id becomes an empty
                        // string, since DBNull.Value.ToString() returns String.Empty.
                        dto.card_id = reader[0].ToString();
                        if (!reader.IsDBNull(1))
                            dto.card_name = reader[1].ToString();
                        if (!reader.IsDBNull(2))
                            dto.branch_no = reader[2].ToString();
                        if (!reader.IsDBNull(3))
                            dto.oper_date = reader.GetDateTime(3).ToString("yyyy-MM-dd HH:mm:ss");
                        if (!reader.IsDBNull(4))
                            dto.flow_no = (string)reader[4];
                        if (!reader.IsDBNull(5))
                            dto.oper_id = (string)reader[5];
                        if (!reader.IsDBNull(6))
                            dto.pay_amt = reader.GetDecimal(6);
                        if (!reader.IsDBNull(7))
                            dto.old_card_amt = Convert.ToDecimal(reader[7]);
                        if (!reader.IsDBNull(8))
                            dto.new_card_amt = Convert.ToDecimal(reader[8]);

                        list.Add(dto);
                    }
                    reader.Close();

                    retMsg.State = true;
                    // The row list is serialized on its own, so RetValue carries a JSON string
                    // that is then serialized again inside the outer message; an empty result
                    // still yields State true with a serialized empty list.
                    retMsg.RetValue = ZaldeRix.JsonTools.ObjectToJson(list);
                    return ZaldeRix.JsonTools.ObjectToJson(retMsg);
                }

            }
            catch (Exception ex)
            {
                // The full exception text goes only to the log; the caller receives just State
                // false and a generic message.
                GlobalHelper._Global.WriteLog("GetSaveCardSaleFlow", "查询储值卡销售记录：" + ex.ToString());
                retMsg.State = false;
                retMsg.Message = "发生错误";
                return ZaldeRix.JsonTools.ObjectToJson(retMsg);
            }
        }

        /// <summary>
        /// 获取VIP账户销售记录
        /// </summary>
        /// <param name="cardID">卡号</param>
        /// <param name="startDate">销售生成开始日期</param>
        /// <param name="endDate">销售生成结束日期</param>
        /// <returns>VIP账户流水列表</returns>
        private static string GetVipAccountSaleFlow(object cardID, object startDate, object endDate)
        {
            IDataReader reader = null;
            List<W82NewSaveCardSaleFlow> list = null;
            W82NewSaveCardSaleFlow dto;
            W82NewRetMsg retMsg = new W82NewRetMsg();

            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBManager().GetConnection())
                {
                    conn.OpenLocalConnection(); 

                    // The SQL text, filters and row mapping are the same as in
                    // GetSaveCardSaleFlow, except that the columns are alias-qualified. The reader
                    // reads by position, so this column order must match ordinals 0 to 8.
                    string sql = ("SELECT h.card_id ,h.card_name ,h.branch_no ,h.oper_date ,h.flow_no ,h.oper_id ,h.pay_amt ,h.old_card_amt ,h.new_card_amt FROM fmis_TF.dbo.STO_HANDLE_BILL h WHERE 1=1"+" ");

                    if (cardID != null && cardID.ToString().Trim() != "")
                        sql += " and h.card_id='" + SqlValue(cardID) + "'";
                    bool hasStart = startDate != null && startDate.ToString().Trim() != "";
                    bool hasEnd = endDate != null && endDate.ToString().Trim() != "";
                    if (hasStart && hasEnd)
                        sql += " and h.oper_date>='" + SqlValue(startDate) + "' and h.oper_date<='" + SqlValue(endDate) + "'";
                    else if (hasStart)
                        sql += " and h.oper_date>='" + SqlValue(startDate) + "'";
                    else if (hasEnd)
                        sql += " and h.oper_date<='" + SqlValue(endDate) + "'";

                    reader = GlobalHelper._Global.GetDBManager().ExecuteReader(conn, sql, null);
                    list = new List<W82NewSaveCardSaleFlow>();

                    while (reader.Read())
                    {
                        dto = new W82NewSaveCardSaleFlow();
                        dto.card_id = reader[0].ToString();
                        if (!reader.IsDBNull(1))
                            dto.card_name = reader[1].ToString();
                        if (!reader.IsDBNull(2))
                            dto.branch_no = reader[2].ToString();
                        if (!reader.IsDBNull(3))
                            dto.oper_date = reader.GetDateTime(3).ToString("yyyy-MM-dd HH:mm:ss");
                        if (!reader.IsDBNull(4))
                            dto.flow_no = (string)reader[4];
                        if (!reader.IsDBNull(5))
                            dto.oper_id = (string)reader[5];
                        if (!reader.IsDBNull(6))
                            dto.pay_amt = reader.GetDecimal(6);
                        // Unlike GetSaveCardSaleFlow, both balance columns use GetDecimal here, so
                        // each must be stored as decimal or the row read throws.
                        if (!reader.IsDBNull(7))
                            dto.old_card_amt = reader.GetDecimal(7);
                        if (!reader.IsDBNull(8))
                            dto.new_card_amt = reader.GetDecimal(8);

                        list.Add(dto);
                    }
                    reader.Close();

                    retMsg.State = true;
                    retMsg.RetValue = ZaldeRix.JsonTools.ObjectToJson(list);
                    return ZaldeRix.JsonTools.ObjectToJson(retMsg);
                }

            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteLog("GetSaveCardSaleFlow", "查询储值卡销售记录：" + ex.ToString());
                retMsg.State = false;
                retMsg.Message = "发生错误";
                return ZaldeRix.JsonTools.ObjectToJson(retMsg);
            }
        }

        /// <summary>
        /// 获取储值卡或VIP账户充值记录
        /// </summary>
        /// <param name="cardID">卡号</param>
        /// <param name="startDate">销售生成开始日期</param>
        /// <param name="endDate">销售生成结束日期</param>
        /// <returns>储值卡或VIP账户充值记录列表</returns>
        public static string GetSaveCardAddMoneyFlowOf20150410(string cardID, string startDate, string endDate)
        {
            // Dispatches on the configured product type; the string arguments are passed to the
            // private methods as objects.
            switch (GlobalHelper._Global._MiddleWareArgs.GetProductType())
            {
                case Tiger.Utility.Product.ProductType.TigerTower:
                case Tiger.Utility.Product.ProductType.Product:
                case Tiger.Utility.Product.ProductType.Level:
                case Tiger.Utility.Product.ProductType.TigerValsatoStappful:
                case Tiger.Utility.Product.ProductType.TigerValsatoWindows:
                case Tiger.Utility.Product.ProductType.TigerValsatoLinux:
                case Tiger.Utility.Product.ProductType.TigerValsatoStappful2:
                case Tiger.Utility.Product.ProductType.TigerValsatoStappful3:
                case Tiger.Utility.Product.ProductType.TigerValsato2008:
                    // These product types are answered by GetVipAccountSaleFlow.
                    return GetVipAccountSaleFlow(cardID, startDate, endDate);
                case Tiger.Utility.Product.ProductType.TigerValsatoWindows2:
                case Tiger.Utility.Product.ProductType.TigerValsatoCloud:
                case Tiger.Utility.Product.ProductType.TigerValsatoLinux2:
                case Tiger.Utility.Product.ProductType.TigerValsatoCloud2:
                case Tiger.Utility.Product.ProductType.TigerValsatoStappful4:
                case Tiger.Utility.Product.ProductType.TigerValsatoCustom:
                    // These product types are answered by GetSaveCardSaleFlow.
                    return GetSaveCardSaleFlow(cardID, startDate, endDate);
                default:
                    // Any other product type gets a bare empty JSON array, not a W82NewRetMsg, so
                    // callers see a different shape from the other branches.
                    return "[]";

            }

        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted SQL literal; for example
        /// a'b becomes a''b. The value must not be null, which the callers check before calling.
        /// </summary>
        private static string SqlValue(object value)
        {
            return value.ToString().Replace("'", "''");
        }
    }
}
