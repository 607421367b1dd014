/*
 * Fetches the machinery record for a serial number from the online source database, stores it on
 * the first loaded online source entry and returns that entry as JSON. It requires Connection.ocss
 * to be populated first; otherwise it returns a "noocs" failure.
 */
using Globals.Result;
using System;
using System.Collections.Generic;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Utility;
using Newtonsoft.Json;

namespace ObmeNia.Service.Request
{
    public class q_osc_machinery_request : base_request, IRequest
    {
        /// <summary>
        /// Runs without a session check.
        /// </summary>
        public override bool VerifySession { get { return false; } }
        private static readonly object machineryLock = new object();
        public string Execute()
        {
            if (Connection.ocss.Count == 0)
            {
                TigerResult<string> error = new TigerResult<string>(false, "online source not loaded");
                error.ErrKey = "noocs";
                return JsonConvert.SerializeObject(error);
            }

            // Quotes in serial_no are doubled before it is inserted into the SQL text; a null
            // serial_no formats as an empty string.
            string sql = string.Format("select TOP 1 machinery.osCode,machinery.assettype,machinery.serialno," + osc.Select_Fields + " from " + osc.Select_Tables + " where machinery.serialno = '{0}'", serial_no?.Replace("'", "''"));
            TigerResult<List<machinery>> result = DataService.GetDataForSql<List<machinery>>(ConnectionSetting.OnlineSourceDB, sql);
            // A failed query is returned as is, and the stored entry is left unchanged.
            if (!result.Result)
            {
                return JsonConvert.SerializeObject(result);
            }

            // The lock covers both the write to the shared ocss[0] and its serialization, so
            // callers never serialize a half-replaced list.
            lock (machineryLock)
            {
                // Null data becomes an empty array, so the previous machinery list is always
                // replaced.
                Connection.ocss[0].machinerys = result.Data == null ? new machinery[0] : result.Data.ToArray();
                return JsonConvert.SerializeObject(new TigerResult<ocs>(Connection.ocss[0]));
            }
        }
        public string RequestName()
        {
            return "q_osc_machinery_request";
        }
    }
}
