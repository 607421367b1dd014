/*
 * Answers the ba.branch request by running DataService.GetDataForSql against dbHelper with an
 * empty condition string and serializing the resulting TigerResult of BaBranch rows to JSON.
 */
namespace ObmeNia.Service.Request
{
    using Globals.Result;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using ObmeNia.Service.InterFace;
    using ObmeNia.Service.Models;
    using ObmeNia.Service.Utility;

    public class ba_branch_request : base_request, IRequest
    {
        public string branch_no { get; set; }
        /// <summary>
        /// 平台 0,1,2,3 可选 "0,1" 多个
        /// </summary>
        public string routes { get; set; }

        public string Execute()
        {
            return JsonConvert.SerializeObject(Realize());
        }

        /// <summary>
        /// Realize returns the typed TigerResult so it can be used without JSON, and Execute only
        /// serializes it.
        /// </summary>
        public TigerResult<List<BaBranch>> Realize()
        {
            string condition = "";
            return DataService.GetDataForSql<List<BaBranch>>(dbHelper, condition);
        }

        /// <summary>
        /// Overrides base_request so that VerifySession is false for this request.
        /// </summary>
        public override bool VerifySession
        {
            get
            {
                return false;
            }
        }

        public string RequestName()
        {
            return "ba.branch";
        }
    }
}
