/*
 * Reads stored-value card top-up flow and replaced-card log rows from the database and returns
 * them as serialized W82NewRetMsg envelopes. The public entry GetSaveCardReplaceLog20150410 picks
 * a query by the configured product type: either the replaced-card log or the VIP-account top-up
 * flow. Each query method opens its own connection, binds it through ConnectionManager, appends
 * card or date conditions to a base SQL string, maps reader columns by position and serializes the
 * row list into RetValue before serializing the envelope. Exceptions are logged and turned into an
 * envelope with State false and a fixed message instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Tiger.MiddleWare.Service;
using Tiger.MiddleWare.Models;
using ZaldeRix;
using TigerData.Client.Model;
using Tiger.Utility.Product;
using JsonSerializer = Newtonsoft.Json.JsonConvert;

namespace Tiger.MiddleWare.Service.BLL
{
    public partial class SaveCardHelper
    {
        /// <summary>
        /// 获取储值卡充值流水
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private static string GetSavingCardAddMoneyFlow(object cardID, object startDate, object endDate)
        {
            // A database error anywhere from opening the connection to reading rows lands in the
            // catch below, so it reaches the caller as a JSON envelope rather than as an
            // exception.
            try
            {
                // The using block disposes the connection on every exit path, including the return
                // from inside it.
                using (IDbConnection conn = GlobalHelper._Global.SqlHelper.OpenConnection())
                {
                    ConnectionManager.BindConnection(conn);
                    // Filters are added by string concatenation onto the base query; a null or
                    // empty cardID adds no card filter, so the query then spans all cards.
                    string sqlStr = EntityHelper.GetSql(EntityType.SAVEADDMONEYFLOW_JUESETYPE);
                    if (!cardID.IsNullOrEmpty())
                        sqlStr += EntityHelper.GetConditionSql(EntityType.ENTITY_CARD_CARD_ID, cardID);
                    // Date filter choice, traced: both dates set gives a between range, only
                    // startDate gives a lower bound, only endDate gives an upper bound, and
                    // neither adds no time filter.
                    if (!startDate.IsNullOrEmpty() && !endDate.IsNullOrEmpty())
                        sqlStr += EntityHelper.GetConditionSql(EntityType.COM_TIME_BETWEEN_STARTDATE_ENDDATE, startDate, endDate);
                    else if (!startDate.IsNullOrEmpty() && endDate.IsNullOrEmpty())
                        sqlStr += EntityHelper.GetConditionSql(EntityType.COM_TIME_MORE_STARTDATE, startDate);
                    else if (!endDate.IsNullOrEmpty())
                        sqlStr += EntityHelper.GetConditionSql(EntityType.COM_TIME_LESS_ENDDATE, endDate);

                    // Columns are read by position below, so the base query must keep this order:
                    // 0 card id, 1 card name, 2 branch, 3 operation time, 4 operator, 5 top-up
                    // amount, 6 old balance, 7 new balance.
                    IDataReader dataReader = DataHelper.ReadDataReader(GlobalHelper._Global.ConnectionString, conn, sqlStr);
                    List<W82SaveCardAddMoneyFlow> flow = new List<W82SaveCardAddMoneyFlow>();
                    while (dataReader.Read())
                    {
                        W82SaveCardAddMoneyFlow oneFlow = new W82SaveCardAddMoneyFlow();
                        // Column 0 is read without a DBNull check; every later column is assigned
                        // only when non-null, otherwise the field keeps its default.
                        oneFlow.card_id = dataReader.GetStringOrNull(0);
                        if (!dataReader.IsDBNull(1))
                            oneFlow.card_name = dataReader.GetStringOrNull(1);
                        if (!dataReader.IsDBNull(2))
                            oneFlow.branch_no = dataReader.GetStringOrNull(2);
                        if (!dataReader.IsDBNull(3))
                            oneFlow.oper_date = dataReader.GetDateTime(3).ToString("yyyy-MM-dd HH:mm:ss");
                        if (!dataReader.IsDBNull(4))
                            oneFlow.oper_id = dataReader.GetStringOrNull(4);
                        if (!dataReader.IsDBNull(5))
                            oneFlow.topUp_money = Convert.ToDecimal(dataReader.GetValue(5));
                        if (!dataReader.IsDBNull(6))
                            oneFlow.old_card_amt = Convert.ToDecimal(dataReader.GetValue(6));
                        if (!dataReader.IsDBNull(7))
                            oneFlow.new_card_amt = Convert.ToDecimal(dataReader.GetValue(7));
                        flow.Add(oneFlow);
                    }
                    dataReader.Close();
                    W82NewRetMsg result = new W82NewRetMsg();
                    result.State = true;
                    // The list is serialized into RetValue as a string and then the envelope is
                    // serialized too, so callers must parse the outer object and then parse
                    // RetValue again.
                    result.RetValue = JsonSerializer.SerializeObject(flow);
                    return JsonSerializer.SerializeObject(result);
                }
            }
            catch (Exception ee)
            {
                // The full exception text goes only to the log; the caller gets State false, a
                // generic message and no RetValue.
                Logger.WriteLine(GlobalHelper._Global, "储值卡充值流水方法: " + ("底层数据库出了问题：" + ee.ToString()));
                W82NewRetMsg ReVal = new W82NewRetMsg();
                ReVal.State = false;
                ReVal.Message = "数据库出现问题,请与管理员联系！";
                return JsonSerializer.SerializeObject(ReVal);
            }
        }
        /// <summary>
        /// Same filter building, column mapping and envelope as GetSavingCardAddMoneyFlow,
        /// differing only in the base query; rows fill the same W82SaveCardAddMoneyFlow type, so
        /// this query must return the same eight-column layout.
        /// </summary>
        private static string GetVipAccountAddMoneyFlow(object cardID, object startDate, object endDate)
        {
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.SqlHelper.OpenConnection())
                {
                    ConnectionManager.BindConnection(conn);
                    string sqlStr = EntityHelper.GetSql(EntityType.VIPACCOUNTADDMONEYFLOW_JUESETYPE);
                    if (!cardID.IsNullOrEmpty())
                        sqlStr += EntityHelper.GetConditionSql(EntityType.ENTITY_CARD_CARD_ID, cardID);
                    if (!startDate.IsNullOrEmpty() && !endDate.IsNullOrEmpty())
                        sqlStr += EntityHelper.GetConditionSql(EntityType.COM_TIME_BETWEEN_STARTDATE_ENDDATE, startDate, endDate);
                    else if (!startDate.IsNullOrEmpty() && endDate.IsNullOrEmpty())
                        sqlStr += EntityHelper.GetConditionSql(EntityType.COM_TIME_MORE_STARTDATE, startDate);
                    else if (!endDate.IsNullOrEmpty())
                        sqlStr += EntityHelper.GetConditionSql(EntityType.COM_TIME_LESS_ENDDATE, endDate);

                    IDataReader dataReader = DataHelper.ReadDataReader(GlobalHelper._Global.ConnectionString, conn, sqlStr);
                    List<W82SaveCardAddMoneyFlow> flow = new List<W82SaveCardAddMoneyFlow>();
                    while (dataReader.Read())
                    {
                        W82SaveCardAddMoneyFlow oneFlow = new W82SaveCardAddMoneyFlow();
                        oneFlow.card_id = dataReader.GetStringOrNull(0);
                        if (!dataReader.IsDBNull(1))
                            oneFlow.card_name = dataReader.GetStringOrNull(1);
                        if (!dataReader.IsDBNull(2))
                            oneFlow.branch_no = dataReader.GetStringOrNull(2);
                        if (!dataReader.IsDBNull(3))
                            oneFlow.oper_date = dataReader.GetDateTime(3).ToString("yyyy-MM-dd HH:mm:ss");
                        if (!dataReader.IsDBNull(4))
                            oneFlow.oper_id = dataReader.GetStringOrNull(4);
                        if (!dataReader.IsDBNull(5))
                            oneFlow.topUp_money = Convert.ToDecimal(dataReader.GetValue(5));
                        if (!dataReader.IsDBNull(6))
                            oneFlow.old_card_amt = Convert.ToDecimal(dataReader.GetValue(6));
                        if (!dataReader.IsDBNull(7))
                            oneFlow.new_card_amt = Convert.ToDecimal(dataReader.GetValue(7));
                        flow.Add(oneFlow);
                    }
                    dataReader.Close();
                    W82NewRetMsg result = new W82NewRetMsg();
                    result.State = true;
                    result.RetValue = JsonSerializer.SerializeObject(flow);
                    return JsonSerializer.SerializeObject(result);
                }
            }
            catch (Exception ee)
            {
                Logger.WriteLine(GlobalHelper._Global, "储值卡充值流水方法: " + ("底层数据库出了问题：" + ee.ToString()));
                W82NewRetMsg ReVal = new W82NewRetMsg();
                ReVal.State = false;
                ReVal.Message = "数据库出现问题,请与管理员联系！";
                return JsonSerializer.SerializeObject(ReVal);
            }
        }

        /// <summary>
        /// 获取某时间段内的替换卡日志
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static string GetSaveCardReplaceLog20150410(string startDate, string endDate)
        {
            // The product type from the middleware arguments decides which query answers this
            // call.
            ProductType productType = GlobalHelper._Global._MiddleWareArgs.GetProductType();
            switch (productType)
            {
                case ProductType.ElectricCardUnited:
                case ProductType.ElectricCardKT:
                case ProductType.ElectricCardFormal:
                case ProductType.ElectricCardMobilely:
                case ProductType.ElectricCardUnitedChild:
                case ProductType.ElectricCardIT:
                case ProductType.ElectricCardKT2:
                case ProductType.ElectricCardMaster:
                case ProductType.ElectricCardChusheng:
                    // Electric-card products get the replaced-card log, which requires both dates.
                    return SaveCardHelper.GetSaveCardReplaceLog(startDate, endDate);
                case ProductType.MJLCARD:
                case ProductType.MJLCardTest:
                case ProductType.TianYi:
                case ProductType.MJLCOMPANY:
                case ProductType.MJLSelfCompany:
                case ProductType.DZReadCard:
                    // These products get the VIP-account top-up flow instead; passing null as the
                    // card id drops the card filter, and here either date may be empty.
                    return SaveCardHelper.GetVipAccountAddMoneyFlow(null, startDate, endDate);
            }
            // A product type not listed above falls through to the bare string "-2", which is not
            // a JSON envelope, so callers must check for it before parsing.
            return "-2";
        }

        /// <summary>
        ///  获取某时间段内的替换卡日志
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private static string GetSaveCardReplaceLog(object startDate, object endDate)
        {
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.SqlHelper.OpenConnection())
                {
                    ConnectionManager.BindConnection(conn);
                    // The base query is taken directly from an EntityType member and handed to
                    // GetConditionSql with both dates, instead of going through
                    // EntityHelper.GetSql.
                    string sqlStr = EntityType.SAVEDCARDREPLACELOG_JUESETYPE;
                    W82NewRetMsg ReVal = new W82NewRetMsg();
                    // If either date is null or empty, the method returns State false with a
                    // validation message before any query runs; the using block still closes the
                    // connection already opened.
                    if (startDate.IsNullOrEmpty() || endDate.IsNullOrEmpty())
                    {
                        ReVal.State = false;
                        ReVal.Message = "查询日期不能为空！";
                        return JsonSerializer.SerializeObject(ReVal);
                    }
                    sqlStr = EntityHelper.GetConditionSql(sqlStr, startDate, endDate);

                    IDataReader dataReader = DataHelper.ReadDataReader(GlobalHelper._Global.ConnectionString, conn,
                                                                       sqlStr);
                    List<W82ReplaceCardLog> vals = new List<W82ReplaceCardLog>();
                    while (dataReader.Read())
                    {
                        W82ReplaceCardLog val = new W82ReplaceCardLog();
                        // Only three columns are used: 0 as the new card id, read without a DBNull
                        // check, 16 as the old card id and 13 as the operation time, so the query
                        // must return at least 17 columns in that order.
                        val.new_card_ID = dataReader.GetStringOrNull(0);
                        if (!dataReader.IsDBNull(16))
                            val.old_card_ID = dataReader.GetStringOrNull(16);
                        if (!dataReader.IsDBNull(13))
                            val.oper_date = dataReader.GetDateTime(13).ToString("yyyy-MM-dd HH:mm:ss");
                        vals.Add(val);

                    }
                    dataReader.Close();

                    ReVal.State = true;
                    // As with the top-up flow, RetValue holds the already serialized list, giving
                    // callers a JSON string inside the JSON envelope.
                    ReVal.RetValue = JsonSerializer.SerializeObject(vals);

                    return JsonSerializer.SerializeObject(ReVal);
                }
            }
            catch (Exception ee)
            {
                // Failures are logged under this method's label and reported with the same generic
                // message as the top-up queries.
                Logger.WriteLine(GlobalHelper._Global, "获取某时间段内的替换卡日志 : " + ("底层数据库出了问题：" + ee.ToString()));
                W82NewRetMsg ReVal = new W82NewRetMsg();
                ReVal.State = false;
                ReVal.Message = "数据库出现问题,请与管理员联系！";
                return JsonSerializer.SerializeObject(ReVal);
            }

        }
    }

}
