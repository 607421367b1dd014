/*
 * Looks up classes for the current operator in bd_class, optionally narrowed by a search term, and
 * returns them as a JSON-serialized TigerResult. Execute builds the SQL, runs it through
 * DataService with the inherited dbHelper, then maps each row to a BaClass. A failed query's
 * result is serialized unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class ba_class_query_request : base_request, IRequest
    {
        public string class_no { get; set; }
        public string branch_no { get; set; }
        public string Execute()
        {
            int i;
            string names = "";
            // Null becomes empty, so a missing term adds no filter and returns every class of the
            // operator.
            class_no = (class_no ?? "").Trim();
            int num = 2;

            if (!string.IsNullOrEmpty(class_no))
            {
                num += class_no.Length;
                // One term matches codes by prefix and names anywhere: "01" finds code "0105" and
                // also name "Box 01".
                names += string.Format(" and (class_no like '{0}%' or class_name like '%{1}%')", EscapeSql(class_no), EscapeSql(class_no));
            }
            string sql = string.Format(@"select class_id ID,class_no CODE,class_name NAME from bd_class where oper_id='{1}'", num, oper_id) + names;
            Globals.Result.TigerResult<System.Data.DataTable> result = DataService.GetDataForSql<System.Data.DataTable>(dbHelper, sql);

            if (result.Result)
            {
                List<BaClass> types = new List<BaClass>();
                for (i = 0; i < result.Data.Rows.Count; i++)
                {
                    // cls_id takes the row position 0, 1, 2 and so on, not the ID column of the
                    // query.
                    types.Add(new BaClass
                    {
                        class_no = result.Data.Rows[i]["CODE"] as string,
                        class_name = result.Data.Rows[i]["NAME"] as string,
                        cls_id = i
                    });
                }
                return JsonConvert.SerializeObject(new Globals.Result.TigerResult<List<BaClass>>(types));
            }
            else
            {
                return JsonConvert.SerializeObject(result);
            }
        }

        public string RequestName()
        {
            return "ba_class_query_request";
        }

        /// <summary>
        /// Doubles single quotes so a value like O'Neil stays inside its SQL literal; null stays
        /// null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }


}
