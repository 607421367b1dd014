/*
 * Builds exports for a middleware service: item prices and stock of the head warehouse, and member
 * card records. Each method opens its own connection through GlobalHelper._Global._lz, runs one
 * query and maps each row into a model with ReaderToModel. The list methods turn their rows into
 * UTF-8 JSON bytes, compressed through ContentCompress when asked. The single-card method hands
 * back one model instead. Failures come back through W82RetMsg.State and Msg rather than as
 * exceptions, with the out value set to null or default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Text;
using Newtonsoft.Json;
using Tiger.MiddleWare.Models;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Service.BLL
{
    internal partial class ElementaryHelper
    {
        /// <summary>
        /// 获取总仓商品价格表
        /// </summary>
        /// <param name="data">数据表</param>
        /// <param name="isCompress">是否启用压缩存储</param>
        /// <param name="endDate">结束日期</param>
        /// <returns></returns>
        public static W82RetMsg TYGetAllItemSpecInfo(out byte[] data, bool isCompress, object endDate)
        {
            // State is set true only after the rows are read and the bytes are built, so any early
            // exit leaves the result unsuccessful.
            var result = new W82RetMsg();
            var list = new List<W82TYSpecPriceInfo>();
            try
            {
                // The using block closes the connection once all rows are copied into the list, so
                // serialization below works only on the in-memory list.
                using (var tran = GlobalHelper._Global._lz.GetDbConnection())
                {
                    tran.Open();
                    // For each ItemSpecKey the query takes the highest positive SaleCost among
                    // rows with IsDelete >= 0. The inner join then drops keys missing from
                    // SetTYItemSpec. When @EndDate is an empty string, the ''=@EndDate test lets
                    // every row through. Otherwise a row counts only if its Date is before the day
                    // after EndDate, so the whole end day is included.
                    var sql = @"
select SpecInfo.ItemSpecKey,Salecost from
(select ItemSpecKey,max(SaleCost) as Salecost from dbTYStock where SaleCost>0 and IsDelete>=0
and (''=@EndDate or [Date]<DATEADD(day,1,@EndDate))
group by ItemSpecKey) SpecInfo
inner join SetTYItemSpec on SetTYItemSpec.ItemSpecKey=SpecInfo.ItemSpecKey";
                    // A DBNull end date becomes an empty string, which selects the no-date-filter
                    // branch of the query above.
                    var p = new SqlParameter("@EndDate", Convert.IsDBNull(endDate) ? string.Empty : endDate);
                    var rddd = GlobalHelper._Global._lz.ExecuteReader(tran, sql, p);
                    using (rddd)
                    {
                        while (rddd.Read())
                        {
                            var w8 = new W82TYSpecPriceInfo();
                            // ReaderToModel fills the new model from the current row, and its
                            // result is cast back to the model type before being added.
                            w8 = (W82TYSpecPriceInfo)ReaderToModel(w8, rddd);
                            list.Add(w8);
                        }
                        rddd.Close();
                    }
                }
                // The JSON text is the same either way; isCompress only changes the byte form, so
                // the receiver must decode it with the same setting.
                if (isCompress)
                    data = global::Tiger.NewHandler.ContentCompress.Compress(
                        Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(list)), CompressionMode.Compress);
                else
                    data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(list));
                result.State = true;
                return result;
            }
            catch (Exception)
            {
                // The out parameter must be assigned on every path. The exception itself is
                // dropped here, and only the fixed message reaches the caller.
                data = null;
                result.Msg = "生成商品价格表压缩数据出现异常";
                result.State = false;
                return result;
            }
        }
        /// <summary>
        /// 获取总仓商品库存表
        /// </summary>
        /// <param name="data">数据表</param>
        /// <param name="isCompress">是否启用压缩存储</param>
        /// <param name="endDate">结束日期</param>
        /// <returns></returns>
        public static W82RetMsg TYGetAllItemStockInfo(out byte[] data, bool isCompress, object endDate)
        {
            var result = new W82RetMsg();
            var list = new List<W82BranchStock>();
            try
            {
                using (var tran = GlobalHelper._Global._lz.GetDbConnection())
                {
                    tran.Open();
                    // The query sums Stock per ItemSpecKey and branch from VIEW_TYLastOrderStock.
                    // It keeps only branch keys listed as DefaultValue in LangSetting_Sale under
                    // the two named settings. MinStock is the same summed value as Stock.
                    const string sql = @"
select Stock.ItemSpecKey,Stock.BranchKey,Stock.Stock,Stock.Stock as MinStock from
(select Total.ItemSpecKey,Total.BranchKey,Total.Stock from
(select ItemSpecKey,TYBranchKey as BranchKey,sum(Stock) as Stock from(
select ItemSpecKey,TYBranchKey,Stock
from VIEW_TYLastOrderStock
where [Date]<DATEADD(day,1,@EndDate)
and TYBranchKey in(select DefaultValue from LangSetting_Sale where Name in('仓库','主英德仓'))) StockGroup
group by ItemSpecKey,TYBranchKey) [Total]) [Stock]";
                    // This query has no empty-string branch, so a DBNull end date is replaced by a
                    // far-future date, which in effect admits every dated row.
                    var rddd = GlobalHelper._Global._lz.ExecuteReader(tran, sql,
                        new SqlParameter("@EndDate", Convert.IsDBNull(endDate) ? "9999-1-1" : endDate));
                    using (rddd)
                    {
                        while (rddd.Read())
                        {
                            var w8 = new W82BranchStock();
                            w8 = (W82BranchStock)ReaderToModel(w8, rddd);
                            list.Add(w8);
                        }
                        rddd.Close();
                    }
                }
                if (isCompress)
                    data = global::Tiger.NewHandler.ContentCompress.Compress(
                        Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(list)), CompressionMode.Compress);
                else
                    data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(list));
                result.State = true;
                return result;
            }
            catch (Exception)
            {
                // Same failure shape as the price export: null data, a fixed message, and no
                // logging.
                data = null;
                result.Msg = "生成商品库存压缩数据出现异常";
                result.State = false;
                return result;
            }
        }

        /// <summary>
        /// 根据卡号库存会员卡信息
        /// </summary>
        /// <param name="vipInfo">要返回的会员卡信息</param>
        /// <param name="cardID">会员卡代号</param>
        /// <returns></returns>
        public static W82RetMsg TYGetOneVipCardInfo(out W82PublicVipInfo vipInfo, object cardID)
        {
            var result = new W82RetMsg();
            string sql;
            // A DBNull card number is rejected before the product type is checked or the database
            // is touched.
            if (Convert.IsDBNull(cardID))
            {
                vipInfo = default(W82PublicVipInfo);
                result.Msg = "会员卡号不能为空";
                result.State = false;
                return result;
            }
            // The configured product type string is parsed to the ProductType enum, and that value
            // picks which table the card is read from.
            var middlewareProductType =
                GlobalHelper._Global._MiddleWareArgs.ProductTypes.ToEnumType<ProductType>();
            switch (middlewareProductType)
            {
                case ProductType.DrameRia:
                case ProductType.DrameRiaOnLine:
                case ProductType.DrameRiaOffLine:
                case ProductType.DrameRiaChain:
                case ProductType.DrameRiaRetail:
                case ProductType.DrameRiaCatering:
                case ProductType.DrameRiaWholesale:
                case ProductType.DrameRiaCloud:
                case ProductType.DrameRiaMobile:
                    // Reads card-opening records not yet uploaded (UploadedFlag = 0). Several
                    // columns are filled with constants or repeat Date under different aliases.
                    sql = @"SELECT CardID,CSName,CSAddress,CSTelephone,CSGender,CSBirthday,CardTypeKey,
                                    CardTypeName,CardNumber,Date c,Date m,'' e,OpenMan,Branch,0 v1,'' v2,StopCardMan,StopDate
                            FROM BillCardOpen(nolock) 
                            where UploadedFlag=0";
                    break;
                case ProductType.DrameRiaSmb:
                case ProductType.BrateBex:
                case ProductType.BrateBexOnLine:
                case ProductType.ShouYinEsMartOffLine:
                case ProductType.ShouYinEsMartOnLine:
                    // Reads cards from EWEI_VIP_WEIXIN, with branch and creator names from
                    // setCurrency, the card type key, and the server item code. Conditions on SSP
                    // in the WHERE clause keep only rows matched to the Server_ItemCode parameter.
                    sql = @"select SSP.ParameterValue ItemCode, CS.cardid Id, CT.CardTypeKey Cardtype, CS.CSName Name,CS.CSTelephone Tel,
                                sc.Name AddCompany,bc.Name Company,CS.add_operator AddMan,case when CS.ifbilling=1 then '否' else '' end F,CardNumber cb,
                                CSAppVersion,0 w3,'' w2,'' w1
                            from [EWEI_VIP_WEIXIN] CS with(nolock)
                            left join setCurrency bc with(nolock) on bc.code=cs.branch_code 
                            left join setCurrency sc with(nolock) on sc.code=cs.creator_code 
                            left join EWEI_VIP_TYPE CT with(nolock) on CT.CardType_id = CS.Cardtype_Id
                                left join SetSysParameter SSP with(nolock) on cs.server_code=SSP.ParameterValue
                            where SSP.Lnk_Tb='BASE_SERVER' and SSP.Lnk_Column='SERVER_CODE' and SSP.Name='Server_ItemCode' ";
                    break;
                // Any other product type fails at once with a default vipInfo and never opens a
                // connection.
                default:
                    result.State = false;
                    result.Msg = "当前产品类型不支持该操作";
                    vipInfo = default(W82PublicVipInfo);
                    return result;
            }
            // Both queries already end inside a WHERE clause, so this appended condition must
            // start with "and". The card number is passed as a parameter, not spliced into the
            // text.
            sql += " and CardNumber = @CardNumber";
            try
            {
                using (var tran = GlobalHelper._Global._lz.GetDbConnection())
                {
                    tran.Open();
                    // dr is null here, so temp is always the reader returned by ExecuteReader.
                    IDataReader dr = null;
                    using (var temp = dr ?? GlobalHelper._Global._lz.ExecuteReader(tran, sql,
                        new SqlParameter("@CardNumber", cardID)))
                    {
                        var w8 = new W82PublicVipInfo();
                        // Only the first row is read. Any further cards with the same number are
                        // ignored.
                        if (temp.Read())
                        {
                            w8 = (W82PublicVipInfo)ReaderToModel(w8, temp);
                            result.State = true;
                        }
                        else
                        {
                            // A missing card still returns the freshly built empty model, not
                            // default, while the exception path below returns default.
                            result.Msg = "未找到该会员卡信息";
                            result.State = false;
                        }
                        temp.Close();
                        vipInfo = w8;
                    }
                }
            }

            catch (Exception ex)
            {
                // Unlike the two warehouse exports, card failures are logged with the full
                // exception text before the fixed message is returned.
                GlobalHelper._Global.WriteLog("GD.server", "报错" + ex);
                vipInfo = default(W82PublicVipInfo);
                result.Msg = "查询会员卡信息出现异常";
                result.State = false;
            }
            // Both the found and not-found outcomes, and the exception path, reach this single
            // return.
            return result;
        }
        /// <summary>
        /// 根据查询条件获取会员卡集合
        /// </summary>
        /// <param name="data">序列化会员卡集合到byte数组</param>
        /// <param name="where">查询条件</param>
        /// <param name="isCompress">压缩</param>
        /// <param name="endDate">截至日期</param>
        /// <returns></returns>
        public static W82RetMsg TYGetVipCardInfo(out byte[] data, object @where, bool isCompress, object endDate)
        {
            // The product-type switch below repeats the one in TYGetOneVipCardInfo. A type change
            // made there must also be made here.
            var result = new W82RetMsg();
            string sql;
            var middlewareProductType =
                GlobalHelper._Global._MiddleWareArgs.ProductTypes.ToEnumType<ProductType>();
            switch (middlewareProductType)
            {
                case ProductType.DrameRia:
                case ProductType.DrameRiaOnLine:
                case ProductType.DrameRiaOffLine:
                case ProductType.DrameRiaChain:
                case ProductType.DrameRiaRetail:
                case ProductType.DrameRiaCatering:
                case ProductType.DrameRiaWholesale:
                case ProductType.DrameRiaCloud:
                case ProductType.DrameRiaMobile:
                    sql = @"SELECT CardID,CSName,CSAddress,CSTelephone,CSGender,CSBirthday,CardTypeKey,
                                    CardTypeName,CardNumber,Date c,Date m,'' e,OpenMan,Branch,0 v1,'' v2,StopCardMan,StopDate
                            FROM BillCardOpen(nolock) 
                            where UploadedFlag=0";
                    break;
                case ProductType.DrameRiaSmb:
                case ProductType.BrateBex:
                case ProductType.BrateBexOnLine:
                case ProductType.ShouYinEsMartOffLine:
                case ProductType.ShouYinEsMartOnLine:
                    sql = @"select SSP.ParameterValue ItemCode, CS.cardid Id, CT.CardTypeKey Cardtype, CS.CSName Name,CS.CSTelephone Tel,
                                sc.Name AddCompany,bc.Name Company,CS.add_operator AddMan,case when CS.ifbilling=1 then '否' else '' end F,CardNumber cb,
                                CSAppVersion,0 w3,'' w2,'' w1
                            from [EWEI_VIP_WEIXIN] CS with(nolock)
                            left join setCurrency bc with(nolock) on bc.code=cs.branch_code 
                            left join setCurrency sc with(nolock) on sc.code=cs.creator_code 
                            left join EWEI_VIP_TYPE CT with(nolock) on CT.CardType_id = CS.Cardtype_Id
                                left join SetSysParameter SSP with(nolock) on cs.server_code=SSP.ParameterValue
                            where SSP.Lnk_Tb='BASE_SERVER' and SSP.Lnk_Column='SERVER_CODE' and SSP.Name='Server_ItemCode' ";
                    break;
                default:
                    result.State = false;
                    result.Msg = "当前产品类型不支持该操作";
                    // Data is set to null so that the out parameter is assigned before this early
                    // return.
                    data = null;
                    return result;
            }
            SqlParameter p = null;
            // The where value is appended as raw SQL after a space. Because the base query already
            // has a WHERE clause, the text must begin with a connector such as "and".
            if (!Convert.IsDBNull(@where))
                sql += string.Format(" {0}", Convert.ToString(@where));
            if (!Convert.IsDBNull(endDate))
            {
                // The end-date filter is added only when a date is given. It keeps rows before the
                // day after the end date, so the whole end day counts.
                sql += " and Date<DATEADD(day,1,@EndDate)";
                p = new SqlParameter("@EndDate", endDate);
            }
            var list = new List<W82PublicVipInfo>();
            try
            {
                using (var tran = GlobalHelper._Global._lz.GetDbConnection())
                {
                    tran.Open();
                    // The parameter is passed only when the end-date clause exists; otherwise null
                    // is passed and the SQL has no @EndDate reference.
                    var rddd = p != null
                        ? GlobalHelper._Global._lz.ExecuteReader(tran, sql, p)
                        : GlobalHelper._Global._lz.ExecuteReader(tran, sql, null);
                    using (rddd)
                    {
                        while (rddd.Read())
                        {
                            var w8 = new W82PublicVipInfo();
                            w8 = (W82PublicVipInfo)ReaderToModel(w8, rddd);
                            list.Add(w8);
                        }
                        rddd.Close();
                    }
                }

                // Serialized the same way as the warehouse exports, so one decoder serves all
                // three byte outputs.
                if (isCompress)
                    data = global::Tiger.NewHandler.ContentCompress.Compress(
                        Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(list)), CompressionMode.Compress);
                else
                    data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(list));
                result.State = true;
                return result;
            }
            catch (Exception ex)
            {
                // The exception is logged before data is nulled and the fixed failure message is
                // returned.
                GlobalHelper._Global.WriteLog("GD.server", "报错" + ex);
                data = null;
                result.Msg = "查询会员卡信息出现异常";
                result.State = false;
                return result;
            }
        }

    }
}
