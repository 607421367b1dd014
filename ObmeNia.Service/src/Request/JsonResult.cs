using Newtonsoft.Json;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// Builds the JSON reply of a request from a code and a message.
    /// </summary>
    public static class JsonResult
    {
        public static string BuildJson(string code, string message)
        {
            return JsonConvert.SerializeObject(new { code = code, message = message });
        }
    }
}
