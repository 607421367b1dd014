/*
 * Fetches every row of ba_unit in one unpaged query through the inherited dbHelper and returns the
 * result serialized as JSON.
 */
using Globals.Result;
using System.Data;
using ObmeNia.Service.Utility;
using Newtonsoft.Json;


namespace ObmeNia.Service.Request
{
   public  class ba_unit_request : base_request, InterFace.IRequest
    {
        public string Execute()
        {
            TigerResult<DataTable> result = DataService.GetDataForSql<DataTable>(this.dbHelper,  "select * from ba_unit");
            // The table is named only when Result is true.
            if (result.Result)
            {
                result.Data.TableName = "ba_unit";
            }
            
            
            return JsonConvert.SerializeObject(result);

        }

        public string RequestName()
        {
            return "ba_unit";
        }
    }
}
