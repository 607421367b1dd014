/*
 * Handles a cancellation request without a session check. It reads the payment targets whose uuid
 * is the request's serial number and whose holder matches targetUuid. It then calls UpdatePointUse
 * once per target, or once with an empty target and zero points when nothing matches, and reports
 * 1 as success.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Data;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;


namespace ObmeNia.Service.Request
{
    public class user_cancellation_request : base_request, IRequest
    {

        public string targetUuid { get; set; }
        public string targetModel { get; set; }

         public override bool VerifySession
        {
             get {  return false;  } //注销操作不需要session
       }


        public string Execute()
        {
            string strSql;
            TigerResult<DataTable> dr;
            string serialNo = Convert.ToString(serial_no);
            strSql = "SELECT target_uuid, target_model FROM app_payment_target WHERE uuid = '{0}' AND  hold_user = '{1}' ";
            strSql = string.Format(strSql, serialNo == null ? null : serialNo.Replace("'", "''"), targetUuid == null ? null : targetUuid.Replace("'", "''"));

            dr = DataService.GetDataForSql<DataTable>(ConnectionSetting.OnlineSourceDB, strSql);
            // A failed query returns the data-service result unchanged, so no point update
            // happens.
            if (!dr.Result)
            {
                return JsonConvert.SerializeObject(dr);
            }
            if ( dr.Data.Rows.Count == 0)
            {//未验证通过，也是作注销操作
                Utility.Utility.UpdatePointUse(serial_no, "",0);
            }
            foreach (DataRow row in dr.Data.Rows)
            {
                var target_uuid = (string)row["target_uuid"];
                // target_model is used as the point count and cast straight to int, so the column
                // must hold an int value.
                var points = (int)row["target_model"];
                Utility.Utility.UpdatePointUse(serial_no, target_uuid, points);
            }
            return JsonConvert.SerializeObject(new TigerResult<int>(1));
        }

        public string RequestName()
        {
            return "user_cancellation_request";
        }
    }
}
