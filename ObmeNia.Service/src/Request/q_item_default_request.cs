/*
 * Looks up default item settings for one class number: Execute binds class_no as a SQL parameter,
 * runs the query through DataService, maps the first returned row onto an ItemDefault with GetItem
 * and returns the outcome as JSON. GetItem copies each column into the property whose name matches
 * it ignoring case, and GetModelFromDB applies the same mapping to every row of a table. Failures
 * come back either as the service's own result object serialized or as a plain-text message after
 * logging.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class q_item_default_request : base_achieve_request, IRequest
    {
        public string class_no { get; set; }

        /// <summary>
        /// 执行代码的位置
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            var parameters = new[] {
                    new SqlParameter("@class_no", class_no),
                };
            var sql = ("");
            try
            {
                var result = DataService.ExecuteDataSet(dbHelper, sql, parameters);
                // On failure the result object is serialized unchanged, so the caller gets the
                // service's own result shape instead of an ItemDefault.
                if (result.Result)
                {
                    // Only the first row of the first table is mapped and any further rows are
                    // ignored; an empty table makes Rows[0] throw, which the catch turns into a
                    // text message.
                    ItemDefault ls_id = GetItem<ItemDefault>(result.Data.Tables[(0)].Rows[0]);
                    Globals.Result.TigerResult<ItemDefault> item_e = new Globals.Result.TigerResult<ItemDefault> ();
                    item_e.Data = ls_id;
                    item_e.Result = true;
                    return Newtonsoft.Json.JsonConvert.SerializeObject(item_e);
                }
                else
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(result);
                }
                
            }
            catch (Exception ex)
            {
                Logs.Error(("记录出错的记录"), ex.Message);
                // Unlike the other paths this returns plain text rather than JSON, carrying the
                // exception message.
                return string.Concat((""), string.Format(("提交请求出现异常：{0}"), ex.Message), (""));
            }

        }


        /// <summary>
        /// 返回结果变为实例
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> GetModelFromDB<T>(DataTable dt)
    {
        var list = new List<T>();
        // Rows are mapped in table order, so the list follows row order; an empty table yields an
        // empty list.
        foreach (DataRow dr in dt.Rows)
        {
            T item = GetItem<T>(dr);
            list.Add(item);
        }
        return list;
    }

    /// <summary>
    /// 截取DataRow中的信息
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="dr"></param>
    /// <returns></returns>
    private static T GetItem<T>(object dr)
    {
        try
        {
            Type temp = typeof(T);
            // Needs a public parameterless constructor; properties with no matching column keep
            // their default, which is null for ItemDefault's strings.
            var tempClass = Activator.CreateInstance<T>();
            foreach (DataColumn column in ((DataRow)dr).Table.Columns)
            {
                foreach (var pro in temp.GetProperties())
                {
                    // Names match ignoring case, e.g. a column BRAND_NO fills brand_no; break
                    // stops at the first matching property, and columns with no property are
                    // skipped.
                    if (pro.Name.ToLower() == column.ColumnName.ToLower())
                    {
                        if (((DataRow)dr)[column.ColumnName] == DBNull.Value)
                        {
                            // A database null is stored as the string "0", so ItemDefault fields
                            // read "0" rather than null for empty columns.
                            pro.SetValue(tempClass, ("0"), null);
                            break;
                        }
                        else
                        {
                            // The value is assigned as the DataRow holds it, so its runtime type
                            // must be assignable to the property.
                            pro.SetValue(tempClass, ((DataRow)dr)[column.ColumnName], null);
                            break;
                        }
                    }
                }

            }
            return tempClass;
        }
        catch (Exception e)
        {
            // Only the message is carried into the new exception, so callers see the text but not
            // the original exception type.
            throw new Exception(e.Message);
        }
    }

    public string RequestName()
    {
        return ("");
    }
    }

    /// <summary>  
    /// 用于查询数据库的默认值  
    /// </summary>  
    public class ItemDefault
    {
        /// <summary>  
        /// 到货周期（年）  
        /// </summary>  
        public string arrive_cycle { get; set; }

        /// <summary>  
        /// 进货价格  
        /// </summary>  
        public string base_price { get; set; }

        /// <summary>  
        /// 进货扣率  
        /// </summary>  
        public string base_price_rate { get; set; }

        /// <summary>  
        /// 默认品牌  
        /// </summary>  
        public string brand_no { get; set; }

        /// <summary>  
        /// 进货周期(年)  
        /// </summary>  
        public string buy_cycle { get; set; }

        /// <summary>  
        /// 进货税率  
        /// </summary>  
        public string buy_tax { get; set; }

        /// <summary>  
        /// 资料分类代号  
        /// </summary>  
        public string class_no { get; set; }

        /// <summary>  
        /// 是否奖励汇总  
        /// </summary>  
        public string flag2 { get; set; }

        /// <summary>  
        /// 银楼识别码  
        /// </summary>  
        public string little_num { get; set; }

        /// <summary>  
        /// 建议售价  
        /// </summary>  
        public string sale_price { get; set; }

        /// <summary>  
        /// 建议售扣率  
        /// </summary>  
        public string sale_price_rate { get; set; }

        /// <summary>  
        /// 销售税率  
        /// </summary>  
        public string sale_tax { get; set; }

        /// <summary>  
        /// 毛利率  
        /// </summary>  
        public string sale_type { get; set; }

        /// <summary>  
        /// 保质期限天数  
        /// </summary>  
        public string shelf_day { get; set; }

        /// <summary>  
        /// 会员价  
        /// </summary>  
        public string vip_price { get; set; }

        /// <summary>  
        /// 会员扣率  
        /// </summary>  
        public string vip_price_rate { get; set; }

        /// <summary>  
        /// 进耗率  
        /// </summary>  
        public string waste_rate { get; set; }
    }
}
