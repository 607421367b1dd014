using ObmeNia.Service.Utility;
using ObmeNia.Service.InterFace;
using Newtonsoft.Json;
using System.Linq;
using System.Data.SqlClient;
namespace ObmeNia.Service.Request
{
    public class print_macaddress_request : base_request, IRequest
    {
        
        public string Execute()
        {
            string _strSql = "select mac_address from sys_license";
            // The query's value is serialized with JsonConvert, so the caller gets JSON text
            // rather than the raw value: a string comes back quoted, and a null result becomes the
            // literal text null.
            string strResult = JsonConvert.SerializeObject(DataService.ExecuteScalar(ConnectionSetting.OnlineSourceDB, _strSql, null));

            return strResult;
        }

        public string RequestName()
        {
            // The returned name matches the class name character for character.
            string _strRequestName = "print_macaddress_request";
            return _strRequestName;
        }
    }
}
