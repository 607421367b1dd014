/*
 * Handles the sign_register request and returns a JSON-serialized TigerResult on every path. With
 * direction "1", which is also the default, it reads the cached serial entries in Connection.ocss
 * and calls the setting_registry_save procedure with the serial number. It then compares the
 * points that procedure returns against the total points of the cached entries, and reports expiry
 * or warns about entries close to expiring. Any other direction only stamps sign_last_time in
 * setting_registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ObmeNia.Service;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;
using ObmeNia.Service.Models;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Tiger.DataAccessEx;
using Globals.Result;

namespace ObmeNia.Service.Request
{
    public class sign_register_request : base_request,IRequest
    {
        string _model;
        string _direction;

        /// <summary>
        /// Both verification flags are fixed to false for this request.
        /// </summary>
        public override bool VerifySession { get { return false; } }

        public override bool VerifyDatabase { get { return false; } }

        public string model{
            get{
                return _model;
           }
            set{
                _model =value;
           }
       }

        public string direction{
            get{
                return _direction;
           }
            set{
                _direction =value;
           }
       }

        public string Execute()
        {
            // A missing or empty direction is treated as "1", so verification is the default path.
            if (string.IsNullOrEmpty(direction))
            {
                direction = "1";
            }

            if (direction=="1")
            {
                // Max below would throw on an empty list, so an absent or empty cache returns an
                // error result first.
                if (Connection.ocss == null || Connection.ocss.Count<=0)
                {
                    TigerResult<string> errResult = new TigerResult<string>(false, "序列号不存在");
                    errResult.ErrKey = "验证序列号时出现异常错误，请联系服务商。";
                    return JsonConvert.SerializeObject(errResult);
                }

                VerifysignEntity verifysignInfo = new VerifysignEntity();
                // On success, the returned entity carries the current local time, DES-encrypted
                // through MD5Helper, as its last-update stamp.
                verifysignInfo.LastUpdateDateTime = MD5Helper.EncryptDES(DateTime.Now.ToString(), "DES_KEY_PLACEHOLDER");

                // Snapshots each cached entry as version, points and valid date, so the later sum,
                // maxima and filters all read one list.
                List<Tuple3<string, int, DateTime>> cache = Connection.ocss.Select(x => new Tuple3<string, int, DateTime>(x.version, x.points, x.valid_date)).ToList();

                // When no cached entry has points above zero, the request fails before the
                // database is called.
                if (cache.Max(t => t.Points) == 0)
                {
                    TigerResult<string> result2 = new TigerResult<string>(false, "FBQ99");
                    result2.ErrKey = "验证序列号时出现异常错误，请联系服务商。";
                    return JsonConvert.SerializeObject(result2);
                }

                List<SqlParameter> parms = new List<SqlParameter>
                {
                    Utility.Utility.CreateDbParameter("@serial_no", serial_no)
                };

                // A failed procedure call passes its error message and key through unchanged.
                TigerResult<DataSet> result = DataService.ExecuteDataSet(ConnectionSetting.OnlineSourceDB, "setting_registry_save", parms.ToArray());

                if (!result.Result)
                {
                    TigerResult<VerifysignEntity> result1 = new TigerResult<VerifysignEntity>(false, result.ErrMessage);
                    result1.ErrKey = result.ErrKey;
                    return JsonConvert.SerializeObject(result1);
                }

                // Reads the points column from the first row of the first table, so an empty
                // result set throws here.
                int pointsRegistered = (int)result.Data.Tables[0].Rows[0]["points"];

                List<OcsInfo> ocsInfos = cache.Select(x => new OcsInfo() { Version = x.Version, Points = x.Points, ValidateDateTime = x.ValidateDateTime.ToString("yyyy-MM-dd") }).ToList();

                // Success requires registered points strictly below the cached total. For example,
                // cached points 10 and 5 give 15, so 12 passes while 15 falls through to the
                // points-anomaly error.
                if (pointsRegistered < ocsInfos.Sum(x => x.Points))
                {
                    string msg = string.Empty;

                    // Expiry is judged by the latest valid date across all entries, so a single
                    // still-valid entry keeps the serial usable.
                    if (cache.Max(t => t.ValidateDateTime) <= DateTime.Now)
                    {
                        msg += string.Format("序列号已过期。");
                        TigerResult<VerifysignEntity> expiredResult = new TigerResult<VerifysignEntity>(false, msg);
                        expiredResult.ErrKey = "序列号已过期";
                        return JsonConvert.SerializeObject(expiredResult);
                    }

                    System.DateTime dayOffOneMonth = DateTime.Now.AddMonths(1);
                    // Keeps entries that are still valid now but expire within one month; these
                    // produce the warnings.
                    List<Tuple3<string, int, DateTime>> activeVersions = cache.
                        Where(t => t.ValidateDateTime < dayOffOneMonth && t.ValidateDateTime >= DateTime.Now).ToList();
                    if (activeVersions.Count > 0)
                    {
                        activeVersions.ForEach(t => {
                            // Convert.ToInt32 rounds the fractional day count to the nearest whole
                            // number, so 2.6 days is reported as 3.
                            int validDays = Convert.ToInt32((t.ValidateDateTime - DateTime.Now).TotalDays);
                            msg = msg + string.Format("正式版授权编号:{0},授权剩余:{1}天;", Connection.GetEditionName(t.Version), validDays) + Environment.NewLine;
                        });
                    }

                    verifysignInfo.OcsInfos = ocsInfos;
                    // The warnings travel in ErrMessage of a success result, which stays empty
                    // when no entry is near expiry.
                    TigerResult<VerifysignEntity> result3 = new TigerResult<VerifysignEntity>(verifysignInfo);
                    result3.ErrKey = "验证序列号成功";
                    result3.ErrMessage = msg;
                    return JsonConvert.SerializeObject(result3);
                }

                // Reached when registered points equal or exceed the cached total.
                TigerResult<VerifysignEntity> pointsResult = new TigerResult<VerifysignEntity>(false, "上次验证时间未知，可能系统使用外部工具修改");
                pointsResult.ErrKey = "序列号点数异常";
                return JsonConvert.SerializeObject(pointsResult);
            }

            // Any direction other than "1" lands here; the stamp uses the database server's
            // GETDATE().
            string sql = "UPDATE [setting_registry] SET sign_last_time=GETDATE()";

            List<SqlParameter> updateParms = new List<SqlParameter>();
            updateParms.Add(Utility.Utility.CreateDbParameter("@serial_no", serial_no));
            updateParms.Add(Utility.Utility.CreateDbParameter("@uuid", uuid));

            ConnectionSetting.OnlineSourceDB.ExecuteNonQuery(sql, updateParms.ToArray());

            // Returns an empty entity wrapped as a success.
            TigerResult<VerifysignEntity> updateResult = new TigerResult<VerifysignEntity>(new VerifysignEntity());
            updateResult.ErrKey = "更新验证时间成功";
            return JsonConvert.SerializeObject(updateResult);
        }

        public string RequestName()
        {
            return "sign_register";
        }
    }
}
