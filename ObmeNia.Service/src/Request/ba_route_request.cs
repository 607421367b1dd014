/*
 * Serves the ba_route request by selecting route_no from ba_vehicle, optionally filtered to one
 * route_no, and returning the rows mapped to BaRoute as a JSON string.
 */
using System;
using System.Collections.Generic;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;

namespace ObmeNia.Service.Request
{
    public class ba_route_request : base_request , IRequest
    {
        public String  route_no { get; set; }
     

        public String Execute()
        {
            string sql = "";

            sql = "select route_no from  ba_vehicle";
            // A null or empty route_no returns every vehicle's route; repeated values stay because
            // the query has no distinct.
            if (!String.IsNullOrEmpty(route_no))
            {
                sql += " where route_no = '" + route_no.Replace("'", "''") + "'";
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(DataService.GetDataForSql<List<BaRoute>>(dbHelper, sql));
        }

        public string RequestName()
        {
            return "ba_route";
        }
    }


}
