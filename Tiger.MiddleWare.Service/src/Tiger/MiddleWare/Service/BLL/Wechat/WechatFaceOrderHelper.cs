/*
 * Wraps three stored procedures that add a factory order to the stop list, remove it, or list the
 * orders on it. Each call goes through the shared database helper and returns an anonymous object
 * with State and Message. Any exception becomes State false with a fixed message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.BLL.Wechat
{
    public class WechatFaceOrderHelper
    {
        /// <summary>
        /// 计划停运
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static object InsertIntoOrderInfo(string orderNo)
        {
           //工序单已加入停运单
            #region 工序订单已加入停运单
            try
            {
                // Success is reported whenever the procedure runs without throwing; the affected
                // row count is never inspected.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("Ixdenex_OtherMiddleware_InsertOrderInfo",
                   new SqlParameter("@FactoryOrderNumber", orderNo));
                return new { State = true, Message = "已将该工序单下的所有机台加入停运单" };
            }
            catch (Exception)
            {
                return new { State = false, Message = "加入停运单失败" };
            }
            #endregion
        }
        //删除停工单
        public static object DeleteIntoOrderInfo(string orderNo)
        {
            #region 工序订单从停运单删除
            try
            {
                // Same rule as the insert: no exception means success.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("Ixdenex_OtherMiddleware_DeleteOrderInfo",
                   new SqlParameter("@FactoryOrderNumber", orderNo));
                return new { State = true, Message = "已将该工序单下的所有机台从停运单中删除" };
            }
            catch (Exception)
            {
                return new { State = false, Message = "删除停运单失败" };
            }
            #endregion
        }
        //获取停运订单里的工序单
        public static object GetIntoOrderInfo(bool state)
        {
            try
            {
                // The flag is sent as the string "1" or "0"; for example, true sends "1". Only the
                // first result table is read.
                var ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("Ixdenex_OtherMiddleware_GetOrderInfo", new SqlParameter("@State", state ? "1" : "0"));
                List<string> list = new List<string>();
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    // Whitespace is trimmed from each order number.
                    list.Add(item["FactoryOrderNo"].ToString().Trim());
                }
                return new { State = true, Message = "", Data = list };
            }
            catch (Exception)
            {

                // This result has no Data member, so callers must check State before reading Data.
                return new { State = false, Message = "获取停运单工序号失败" };
            }
        }
    }
}
