/*
 * Turns a JSON customer record into one insert or update on the ba_cust table and returns the
 * outcome as a serialized TigerResult. Execute deserializes content into the nested ba_cust class,
 * fills defaults and runs validate. It then derives pym and stamps the operator fields before
 * building SQL. The column list, value placeholders and set clause all come from reflection over
 * ba_cust's properties, so each non-null property becomes both a column and a parameter of the
 * same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;
using Newtonsoft.Json;
using Globals.Result;
using Tiger.DataAccessEx;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;

namespace ObmeNia.Service.Request
{
    public class ba_cust_edit_request:base_request, IRequest
    {
        public string content { get; set; }

        /// <summary>
        /// An empty value is treated as "add", which inserts; "edit" updates the row matching
        /// cust_no.
        /// </summary>
        public string action { get; set; }

        public string Execute()
        {
            ba_cust_edit_request.ba_cust ba_cust = JsonConvert.DeserializeObject<ba_cust_edit_request.ba_cust>(this.content);
            if (string.IsNullOrEmpty(this.action))
                this.action = "add";
            // The literal text "null" counts as missing, so other2 always holds a string and is
            // never skipped as null in the loop below.
            if (string.IsNullOrEmpty(ba_cust.other2) || ba_cust.other2 == "null")
                ba_cust.other2 = "";

            string msg = "";

            // A failed check is returned with ErrKey "validate_error", and nothing is written.
            if (!this.validate(ba_cust, out msg))
            {
                TigerResult<string> failResult = new TigerResult<string>(false, msg);
                failResult.ErrKey = "validate_error";
                return JsonConvert.SerializeObject(failResult);
            }
            // pym comes from at most the first eight characters of the name; for example,
            // "ABCDEFGHIJ" yields the code of "ABCDEFGH".
            string pymSource = ba_cust.cust_name;
            if (pymSource.Length > 8)
                pymSource = pymSource.Substring(0, 8);
            ba_cust.pym = ObmeNia.Service.Utility.PymUtility.GetPYString(pymSource);
            // These server-side values replace whatever the client sent. oper_date is a yyyyMMdd
            // string.
            ba_cust.oper_id = this.oper_id;
            ba_cust.oper_date = DateTime.Now.ToString("yyyyMMdd");
            ba_cust.display_flag = "1";
            // Empty payment fields get defaults here, so they are always non-null and always
            // written.
            if (string.IsNullOrEmpty(ba_cust.payment_mode))
                ba_cust.payment_mode = "0";
            if (string.IsNullOrEmpty(ba_cust.payment_term))
                ba_cust.payment_term = "0";
            if (string.IsNullOrEmpty(ba_cust.payment_day))
                ba_cust.payment_day = "1";
            List<DbParameter> dbParameterList = new List<DbParameter>();
            PropertyInfo[] properties = typeof(ba_cust_edit_request.ba_cust).GetProperties();
            string columns = "";
            string values = "";
            string sets = "";
            // Null properties are skipped entirely, so an insert omits those columns and an update
            // leaves their stored values alone. cust_no still gets a parameter for the update's
            // where clause but is kept out of the set clause.
            foreach (PropertyInfo item in properties)
            {
                object value = item.GetValue(ba_cust, null);
                if (value == null)
                    continue;
                dbParameterList.Add(Utility.Utility.CreateDbParameter("@" + item.Name, value));
                if (columns != "")
                    columns += ",";
                columns += item.Name;
                if (values != "")
                    values += ",";
                values += "@" + item.Name;
                if (sets != "")
                    sets += ",";
                if (item.Name != "cust_no")
                    sets += item.Name + "=@" + item.Name;
            }

            string sql = "";
            if (this.action == "add")
            {
                sql = "insert into ba_cust ({0}) ";
                sql += "values ({1})";
                sql = string.Format(sql, columns, values);
            }
            if (this.action == "edit")
            {
                sql = "update ba_cust set {0} where cust_no = @cust_no";
                sql = string.Format(sql, sets);
            }
            // The same call runs both statements, so any result set they return can be checked
            // below. A failed call's result is passed back unchanged.
            TigerResult<DataSet> retDs = Utility.DataService.ExecuteDataSet(this.dbHelper, sql, dbParameterList.ToArray());
            if (!retDs.Result)
            {
                return JsonConvert.SerializeObject(retDs);
            }
            // When the statement's result holds a row with ret_flag and ret_msg, ret_flag "0" is
            // reported as a failure carrying ret_msg.
            if (retDs.Data != null && retDs.Data.Tables.Count > 0 && retDs.Data.Tables[0].Rows.Count > 0)
            {
                DataRow retRow = retDs.Data.Tables[0].Rows[0];
                if (retRow["ret_flag"].ToString() == "0")
                    return JsonConvert.SerializeObject(new TigerResult<string>(false, retRow["ret_msg"].ToString()));
            }
            // Any action other than "add" gets the edit wording in the success message.
            return JsonConvert.SerializeObject(new TigerResult<string>(string.Format("客户信息{0}成功", this.action == "add" ? "新增" : "修改")));
        }

        /// <summary>
        /// Both checks run, and when both fail the name message overwrites the cust_no one, so one
        /// message is reported. An empty msg means the record is valid.
        /// </summary>
        private bool validate(ba_cust_edit_request.ba_cust obj, out string msg)
        {
            msg = "";
            if (this.action != "add" && string.IsNullOrEmpty(obj.cust_no))
                msg = "请选择要修改的客户!";
            if (string.IsNullOrEmpty(obj.cust_name))
                msg = "请输入用户名称!";
            return string.IsNullOrEmpty(msg);
        }

        public string RequestName()
        {
            return "ba_cust_edit_request";
        }

        /// <summary>
        /// Property names are used verbatim as column and parameter names, so renaming or adding a
        /// property changes the generated SQL.
        /// </summary>
        public class ba_cust
        {
            public string cust_no { get; set; }

            public string pym { get; set; }

            public string cust_name { get; set; }

            public string region_no { get; set; }

            public string cust_type { get; set; }

            public string cust_linkman { get; set; }

            public string cust_address { get; set; }

            public string cust_tel { get; set; }

            public string mobile_no { get; set; }

            public string cust_zip { get; set; }

            public string cust_email { get; set; }

            public string cust_fax { get; set; }

            public string cust_account_bank { get; set; }

            public string cust_account_no { get; set; }

            public string cust_tax_no { get; set; }

            public string payment_mode { get; set; }

            public string payment_term { get; set; }

            public string payment_day { get; set; }

            public string display_flag { get; set; }

            public string oper_id { get; set; }

            public string oper_date { get; set; }

            public string remark1 { get; set; }

            public string other2 { get; set; }
        }
    }
}
