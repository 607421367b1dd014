using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// JSON对象: a JSON object text read into its top-level names and values.
    /// </summary>
    public class JSONObject
    {
        private readonly JObject _obj;

        public JSONObject(string json)
        {
            _obj = JObject.Parse(json);
        }

        /// <summary>
        /// The top-level names.
        /// </summary>
        public List<string> GetKeys()
        {
            return _obj.Properties().Select(p => p.Name).ToList();
        }

        /// <summary>
        /// The value under the name: text for a plain value, the JSON text otherwise.
        /// </summary>
        public object this[string key]
        {
            get
            {
                JToken token = _obj[key];
                if (token == null || token.Type == JTokenType.Null)
                {
                    return null;
                }
                return token is JValue ? token.ToString() : token.ToString(Newtonsoft.Json.Formatting.None);
            }
        }
    }
}
