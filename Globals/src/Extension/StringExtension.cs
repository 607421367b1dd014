using Globals.Result;
using Newtonsoft.Json;

namespace Globals.Extension
{
    /// <summary>
    /// Extensions on strings.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// The JSON of a failed TigerResult whose message is this text.
        /// </summary>
        public static string ToErrorResult(this string message)
        {
            return JsonConvert.SerializeObject(new TigerResult<string>(false, message));
        }
    }
}
