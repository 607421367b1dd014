using Newtonsoft.Json;

namespace Tiger.NewHandler.json
{
    /// <summary>
    /// Json格式化：把对象（含匿名对象）转成Json文本。
    /// </summary>
    public class JsonFormatHelper
    {
        /// <summary>
        /// 对象转Json
        /// </summary>
        public string To(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
