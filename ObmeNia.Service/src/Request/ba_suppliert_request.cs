/*
 * Turns a JSON supplier record in content into either a call to the basupplicert_imp procedure or
 * an UPDATE of ba_supplicert, chosen by requset_type, and returns a serialized TigerResult.
 * Execute deserializes the record, derives sup_split_py from the name, quotes each value through
 * EscapeSql, and runs the SQL through DataService with dbHelper. Every failure path sets ErrKey to
 * "ba_suppliert_request". content and requset_type must be set before Execute is called.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;
using ObmeNia.Service.Tool;

namespace ObmeNia.Service.Request
{
    public class ba_suppliert_request : base_request, IRequest
    {
        /// <summary>
        /// JSON text for one supplicert_info. When it deserializes to null, Execute returns the
        /// ModelToEntity_Err result.
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// Picks the branch in Execute. Any value other than the two handled cases ends in the
        /// ModelToEntity_Err result.
        /// </summary>
        public string requset_type { get; set; }

        public string Execute()
        {
            string sql = string.Empty;
            supplicert_info supplicert = JsonTools.DeserializeJsonToObject<supplicert_info>(content);
            string sup_split_py = "";

            if(supplicert ==null)
            {
                TigerResult<string> result_fail = new TigerResult<string>(false, "ModelToEntity_Err");
                result_fail.ErrKey = "ba_suppliert_request";
                return JsonConvert.SerializeObject(result_fail);
            }

            // Recomputed from sup_name on every call, so the stored sup_split_py follows the name.
            sup_split_py = PymUtility.GetPYString(supplicert.sup_name);

            switch (requset_type)
            {
                case "ba_suppliert_save":
                    // The arguments run sup_no, sup_name, region_no, oper_id, sup_type, and this
                    // order must match the procedure's parameters. oper_id is the request's own
                    // member, not supplicert.oper_id.
                    sql = string.Format("exec basupplicert_imp '{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}'"
                        , EscapeSql(supplicert.sup_no), EscapeSql(supplicert.sup_name), EscapeSql(supplicert.region_no), EscapeSql(oper_id), EscapeSql(supplicert.sup_type)
                        , EscapeSql(sup_split_py), EscapeSql(supplicert.sup_linkman_b), EscapeSql(supplicert.sup_address_b), EscapeSql(supplicert.mobile_no), EscapeSql(supplicert.other1));

                    var resul_query = DataService.GetDataForSql<System.Data.DataTable>(dbHelper, sql);

                    if(resul_query.Result)
                    {
                        // The procedure reports through the sup_no column of its first row. The
                        // text "ba_suppliert_save" means success and gives a result with empty
                        // data. Any other text is returned as the error message.
                        if(resul_query.Data.Rows[0]["sup_no"].ToString() =="ba_suppliert_save")
                        {
                            TigerResult<string> result_without = new TigerResult<string>("");
                            return JsonConvert.SerializeObject(result_without);
                        }

                        TigerResult<string> result_s = new TigerResult<string>(false, resul_query.Data.Rows[0]["sup_no"].ToString());
                        result_s.ErrKey = "ba_suppliert_request";
                        return JsonConvert.SerializeObject(result_s);
                    }

                    // Reached when the query itself failed, and carries DataService's ErrMessage.
                    TigerResult<string> result_r = new TigerResult<string>(false, resul_query.ErrMessage);
                    result_r.ErrKey = "ba_suppliert_request";
                    return JsonConvert.SerializeObject(result_r);
                case "ba_suppliert_update":
                    // The placeholders are numbered rather than positional: {3} is sup_type and
                    // {4} is oper_id, following the argument list below. The row is matched on
                    // sup_no, so sup_no='{0}' in SET writes the same key back.
                    sql = "UPDATE ba_supplicert SET region_no='{2}', sup_no='{0}', sup_name='{1}',oper_id='{4}' ,sup_type='{3}',sup_split_py= '{5}' , sup_linkman_b='{6}' , sup_address_b='{7}' , mobile_no='{8}', other1='{9}' WHERE sup_no='{0}' ";

                    sql = string.Format(sql
                        , EscapeSql(supplicert.sup_no), EscapeSql(supplicert.sup_name), EscapeSql(supplicert.region_no), EscapeSql(supplicert.sup_type), EscapeSql(oper_id)
                        , EscapeSql(sup_split_py), EscapeSql(supplicert.sup_linkman_b), EscapeSql(supplicert.sup_address_b), EscapeSql(supplicert.mobile_no), EscapeSql(supplicert.other1));

                    var result = DataService.ExecuteNonQuery(dbHelper, sql);
                    if(!result.Result)
                    {
                        TigerResult<string> result_e = new TigerResult<string>(false, result.ErrMessage);
                        result_e.ErrKey = "ba_suppliert_request";
                        return JsonConvert.SerializeObject(result_e);
                    }
                    // On success the DataService result is serialized as it came back, not wrapped
                    // in a TigerResult<string>.
                    return JsonConvert.SerializeObject(result);
            }

            // Reached only when requset_type matches neither case.
            TigerResult<string> result_o = new TigerResult<string>(false, "ModelToEntity_Err");
            result_o.ErrKey = "ba_suppliert_request";
            return JsonConvert.SerializeObject(result_o);
        }

        public string RequestName()
        {
            return "PlaceOrderRequest";
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted literal, e.g. O'Neil becomes
        /// O''Neil. Null stays null, which string.Format renders as empty text, giving ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }

    /// <summary>
    /// Shape of the JSON in content. Execute reads only sup_no, sup_name, region_no, sup_type,
    /// sup_linkman_b, sup_address_b, mobile_no and other1.
    /// </summary>
    public class supplicert_info
    {
        public string sup_no { get; set; }
        public string sup_name { get; set; }
        public string region_no { get; set; }
        public string payment_mode { get; set; }
        public string payment_term { get; set; }
        public int payment_day { get; set; }
        public string voucher_type { get; set; }
        public string state_use { get; set; }
        public string state_pay { get; set; }
        public string state_rtn { get; set; }
        public string state_buy { get; set; }
        public string oper_id { get; set; }
        public string oper_date { get; set; }
        public string sup_type { get; set; }
        public string pym { get; set; }
        public string sup_linkman_b { get; set; }
        public string sup_address_b { get; set; }
        public string mobile_no { get; set; }
        public string other1 { get; set; }

        /// <summary>
        /// other1 starts as an empty string rather than null.
        /// </summary>
        public supplicert_info()
        {
            other1 = "";
        }
    }
}
