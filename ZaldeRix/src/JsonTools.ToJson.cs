namespace ZaldeRix
{
    public partial class JsonTools
    {
        /// <summary>
        /// The object as JSON text, in the form JavaJsonToObject reads back.
        /// </summary>
        public static string ToJson(object obj)
        {
            return JavaObjectToJson(obj);
        }
    }
}
