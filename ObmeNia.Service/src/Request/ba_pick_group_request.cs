/*
 * Serves the ba_pick_group request by querying distinct pick groups from ba_location_warehouse,
 * optionally filtered by pick_gp, and returning the rows mapped to BaPickGroup as a JSON string.
 */
using System;
using System.Collections.Generic;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;

namespace ObmeNia.Service.Request
{
    public class ba_pick_group_request : base_request , IRequest
    {
        public String pick_gp { get; set; }

        public String Execute()
        {
            string sql = "";
            sql = "select distinct pick_gp from ba_location_warehouse";
            if (!string.IsNullOrEmpty(pick_gp))
            {
                // Single quotes are doubled so the value stays inside the SQL literal, e.g. A'B
                // becomes 'A''B'; a null or empty pick_gp returns all groups.
                sql += " where pick_gp = '" + pick_gp.Replace("'", "''") + "'";
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(DataService.GetDataForSql<List<BaPickGroup>>(dbHelper, sql));
        }

        public string RequestName()
        {
            return "ba_pick_group";
        }
    }


}
