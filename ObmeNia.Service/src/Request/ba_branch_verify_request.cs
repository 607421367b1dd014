/*
 * Checks whether a branch number exists in ba_org by counting the rows that match it. The count
 * comes back wrapped in a result, and Execute serializes that result to JSON.
 */
using System.Linq;
using ObmeNia.Service.InterFace;
using Tiger.DataAccessEx;

namespace ObmeNia.Service.Request
{
    using System.Data.SqlClient;
    using Globals.Result;
    using Newtonsoft.Json;
    using ObmeNia.Service.Utility;

    public class ba_branch_verify_request : base_request, IRequest
    {
        private string _branch_no;
        public string branch_no
        {
            set { this._branch_no = value; }
            get { return this._branch_no; }
        }

        private string _routes;
        public string routes
        {
            set { this._routes = value; }
            get { return this._routes; }
        }

        /// <summary>
        /// Serializes the result of Realize, so callers get either the count or the -1 marker as
        /// JSON text.
        /// </summary>
        public string Execute()
        {
            return JsonConvert.SerializeObject(Realize());
        }


        public TigerResult<int> Realize()
        {
            // The branch number is bound through @branch_no rather than written into the SQL text.
            string sql = @"select count(branch_no) from ba_org where branch_no=@branch_no ";
            TigerResult<object> obj = DataService.ExecuteScalar(dbHelper, sql
                , new SqlParameter[]{
                    Utility.CreateDbParameter("@branch_no",this.branch_no),
                    Utility.CreateDbParameter("@oper_id",this.oper_id)
                });

            int count = 0;
            // The scalar is parsed from its string form, and a failed query or a non-integer value
            // falls through to -1. A count of 0 means no branch with that number exists.
            if (obj.Result && int.TryParse(obj.Data.ToString(), out count))
            {
                return new TigerResult<int>(count);
            }
            else
            {
                return new TigerResult<int>(-1);
            }

        }

        public override bool VerifySession
        {
            get { return false; }
        }

        public string RequestName()
        {
            return "ba_branch_verify_request";
        }

        #region 构造
        public ba_branch_verify_request()
            : base()
        { }
        #endregion
    }
}
