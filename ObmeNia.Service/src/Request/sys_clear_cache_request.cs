/*
 * Serves sys.clear.cache by clearing logs, then the ALL and PART data for serial_no, and returns
 * the serialized TigerResult.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
namespace ObmeNia.Service.Request
{
    public class sys_clear_cache_request : base_request, ObmeNia.Service.InterFace.IRequest
    {
        public string Execute()
        {
            var result = new TigerResult<string>("清理成功");
            try
            {
                // Steps run in order; if one throws, the later ones are skipped and the result
                // carries that exception's message.
                Tool.Logs.Clear(serial_no);
                Utility.Utility.ClearData(serial_no, "ALL");
                Utility.Utility.ClearData(serial_no, "PART");
            }
            catch (Exception ex)
            {
                result = new TigerResult<string>(ex.Message);
            }
            return JsonConvert.SerializeObject(result);
        }

        public string RequestName()
        {
            return "sys.clear.cache";
        }
    }
}
