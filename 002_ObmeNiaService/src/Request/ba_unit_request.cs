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
            IxdenexResult<DataTable> result = DataService.GetDataForSql<DataTable>(this.dbHelper,  _app_str_3);
            if (result.Result)
            {
                result.Data.TableName = _app_str_0;
            }
            
            
            return JsonConvert.SerializeObject(result);

        }

        public string RequestName()
        {
            return _app_str_6;
        }
    }
}
