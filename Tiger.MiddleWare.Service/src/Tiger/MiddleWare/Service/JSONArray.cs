using Newtonsoft.Json.Linq;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// JSON数组: a JSON array text read into its items (a text that is no JSON array throws).
    /// </summary>
    public class JSONArray
    {
        private readonly JArray _array;

        public JSONArray(string json)
        {
            _array = JArray.Parse(json);
        }
    }
}
