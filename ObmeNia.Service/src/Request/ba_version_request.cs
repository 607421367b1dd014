/*
 * Answers a "ba_version" request without a session check by reading a JSON version record from
 * App_Data for the "Supply" platform and returning it as a single-item result serialized to JSON;
 * any other platform or a missing file yields a default record marked "isNew".
 */
using ObmeNia.Service.Models;
using ObmeNia.Service.Utility;
using Newtonsoft.Json;
using System.IO;
using ObmeNia.Service.InterFace;

namespace ObmeNia.Service.Request
{
    public class ba_version_request : base_request, IRequest
    {
        /// <summary>
        /// 平台
        /// </summary>
        public string app_type { get; set; }

        public override bool VerifySession
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 获取版本号
        /// </summary>
        /// <returns></returns>
        public BaVersion GetVersion()
        {
            string filePath1 = Utility.Utility.getCurrentPath("", "/App_Data/");
            // Only the exact, case-sensitive value "Supply" maps to a file; any other value,
            // including null, returns null at once.
            if (app_type == "Supply")
                filePath1 = filePath1 + "version.config";
            else
                return null;
            string version = "";
            if (File.Exists(filePath1))
            {
                version = File.ReadAllText(filePath1);
                // The whole file text must be one BaVersion in JSON; a parse failure is not caught
                // here.
                return JsonConvert.DeserializeObject<BaVersion>(version);
            }
            else
                return null;
        }

        #region IRequest 成员

        public string Execute()
        {
            var result = new Globals.Result.TigerResult<BaVersion>();
            // Fallback reply echoing the requested app_type, kept when GetVersion returns null.
            result.Data = new BaVersion { app_type = app_type, state = "isNew" };
            BaVersion order = GetVersion();

            if (order != null)
            {
                result.Data = order;
            }
            result.Total = new Globals.Result.Total(1, 1, 1);

            return JsonConvert.SerializeObject(result);
        }

        public string RequestName()
        {
            return "ba_version";
        }

        #endregion
    }
}
