/*
 * Looks up a user row that matches the given operator id and encrypted password, without requiring
 * a login session, and returns the outcome as a JSON-serialized TigerResult string. Execute builds
 * the SQL text and runs it through DataService with the inherited dbHelper. It then chooses the
 * result shape from the lookup's Result flag and ErrKey, and it serializes any exception instead
 * of throwing it.
 */
using System;
using System.Linq;
using Tiger.DataAccessEx;
using ObmeNia.Service.Models;
using ObmeNia.Service.Utility;
using Globals.Result;
using Newtonsoft.Json;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// Represents the request of what we call Api which should not be verified login session.
    /// </summary>
    public class unlogin_request : base_request, InterFace.IRequest
    {
        /// <summary>
        /// Returning false tells the base request that this call runs without a login-session
        /// check.
        /// </summary>
        public override bool VerifySession
        {
            get { return false; }
        }
        /// <summary>
        /// The operator's id
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// The operator's password
        /// </summary>
        public string password { get; set; }

        public string Execute()
        {
            // The password is encrypted before the query runs, so the match is made against the
            // stored encrypted form, not the plain text.
            string crc = Utility.Utility.EncyptPass(password, false);
            // Both values go through EscapeSql so a quote inside them cannot end the N'...'
            // literal early; for example, O'Brien becomes O''Brien.
            string vsql = string.Format("select * from users where login_id=N'{0}' and password=N'{1}'", EscapeSql(oper_id), EscapeSql(crc));
            string rspresult;
            try
            {
                var res = ObmeNia.Service.Utility.DataService.GetDataForSql<user>(this.dbHelper, vsql);
                if (res.Result)
                {
                    // A successful lookup can still carry no data, and this case is reported as a
                    // failed string result.
                    if (res.Data == null)
                    {
                        TigerResult<string> ts = new TigerResult<string>(false, "Global_Session_Error");
                        ts.ErrKey = "Global_Message_InfoError";
                        rspresult = Newtonsoft.Json.JsonConvert.SerializeObject(ts);
                    }
                    else
                    {
                        TigerResult<VerifysignEntity> ts = new TigerResult<VerifysignEntity>(new VerifysignEntity());
                        ts.ErrKey = "HaveDeleteUser";
                        rspresult = Newtonsoft.Json.JsonConvert.SerializeObject(ts);
                    }
                }
                else if (string.IsNullOrEmpty(res.ErrKey))
                {
                    // A failure with an empty ErrKey is serialized with a true success flag and a
                    // fixed message key.
                    TigerResult<string> ts = new TigerResult<string>(true, "Global_Session_ID");
                    ts.ErrKey = "Global_Message_InfoError";
                    rspresult = Newtonsoft.Json.JsonConvert.SerializeObject(ts);
                }
                else if (res.ErrKey == "Exception_SelectNon_Data" || res.ErrKey == "Global_Session_Error112")
                {
                    // For these two keys, the lookup result is serialized as it came back, without
                    // being rewrapped.
                    rspresult = Newtonsoft.Json.JsonConvert.SerializeObject(res);
                }
                else
                {
                    if (res.ErrKey == "ERRKEY_PLACEHOLDER")
                    {
                        res.ErrMessage = "Exception_VisitServer";
                    }
                    TigerResult<string> ts = new TigerResult<string>(false, res.ErrMessage);
                    ts.ErrKey = "Global_Message_InfoError";
                    rspresult = Newtonsoft.Json.JsonConvert.SerializeObject(ts);
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes a failed result that carries its message, so the caller
                // always receives a JSON string.
                TigerResult<string> ts = new TigerResult<string>(false, ex.Message);
                ts.ErrKey = "Global_Message_InfoError";
                rspresult = Newtonsoft.Json.JsonConvert.SerializeObject(ts);
            }

            return rspresult;
        }

        public string RequestName()
        {
            return "unlogin_request";
        }

        /// <summary>
        /// Doubling each single quote is how SQL string literals hold a quote. A null value stays
        /// null, and string.Format then inserts it as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
