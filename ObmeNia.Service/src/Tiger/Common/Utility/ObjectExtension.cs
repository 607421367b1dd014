using Newtonsoft.Json;

namespace Tiger.Common.Utility
{
    /// <summary>
    /// Extensions on objects.
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>
        /// The object as JSON text.
        /// </summary>
        public static string JsonString(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
