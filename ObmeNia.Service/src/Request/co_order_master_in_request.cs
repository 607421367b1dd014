/*
 * Inserts one header row into co_order_master_in under a newly generated sheet number and returns
 * that number as JSON when the insert succeeds. Execute first asks GetSheetNo for the next number
 * for this table and stops with an error result if the answer is empty. Otherwise it binds the
 * number as @sheet_no, adds one parameter per public property through reflection, runs the insert
 * and then chooses which result to serialize.
 */
using System.Collections.Generic;
using System.Linq;
using Globals.Result;
using ObmeNia.Service.InterFace;
using Tiger.DataAccessEx;
using ObmeNia.Service.Utility;
using System.Data.SqlClient;
using System.Reflection;
using Newtonsoft.Json;

namespace ObmeNia.Service.Request
{
    public class co_order_master_in_request : base_request, IRequest
    {
        #region Property
        /// <summary>
        /// 进货日期
        /// </summary>
        public string work_date {get;set;}
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string sup_no {get;set;}
        /// <summary>
        /// 对方单据编号(进货员)
        /// </summary>
        public string order_man {get;set;}
        /// <summary>
        /// 到效期限
        /// </summary>
        public string valid_date {get;set;}
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no {get;set;}
        #endregion

        public string Execute() {
            string sql = "insert into co_order_master_in(";
            TigerResult<string> resultStr = null;
            TigerResult<int> result = null;
            // An empty string means no sheet number could be produced; no insert is attempted and
            // the caller gets a failed result whose ErrKey is sheetNo_error.
            string sheet_no = Utility.Utility.GetSheetNo(dbHelper, "co_order_master_in");
            if(sheet_no == "") {
                resultStr = new TigerResult<string>(false, "sheet_no 生成问题") { ErrKey = "sheetNo_error" };
                return Newtonsoft.Json.JsonConvert.SerializeObject(resultStr);
            }
            // This success result is prepared before the insert runs and is returned only if the
            // insert succeeds.
            resultStr = new TigerResult<string>(true, "") { Data = sheet_no };
            sql += "work_date,sup_no,order_man,valid_date,branch_no,sheet_no";
            sql += ") values(";
            sql += "@work_date,@sup_no,@order_man,@valid_date,@branch_no";
            sql += ", @sheet_no)";
            List<SqlParameter> parameterList = new List<SqlParameter>();
            // The class has no sheet_no property, so the generated number is bound here by hand
            // before the properties found by reflection are added.
            parameterList.Add(ObmeNia.Service.Utility.Utility.CreateDbParameter("@sheet_no", sheet_no));
            PropertyInfo[] props = typeof(co_order_master_in_request).GetProperties();
            for (int i = 0; i < props.Length; i++) {
                PropertyInfo propertyinf = props[i];
                object val = propertyinf.GetValue(this, null);
                // Only license_fp is excluded here, while the detail request also drops
                // skip_column.
                if (propertyinf.Name != "license_fp") {
                    parameterList.Add(ObmeNia.Service.Utility.Utility.CreateDbParameter("@" + propertyinf.Name, val));
                }
            }
            result = DataService.ExecuteNonQuery(dbHelper, sql, parameterList.ToArray());
            // On success the caller receives the generated sheet number in Data, which it needs in
            // order to refer to this order; on failure the database result is returned instead.
            if (result.Result == true)
                return Newtonsoft.Json.JsonConvert.SerializeObject(resultStr);
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }

        public string RequestName() {
            return "co_order_master_in";
        }
    }
}
