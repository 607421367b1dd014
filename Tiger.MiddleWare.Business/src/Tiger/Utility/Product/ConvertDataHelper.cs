using System.Globalization;

namespace Tiger.Utility.Product
{
    /// <summary>
    /// 数据转换
    /// </summary>
    public static class ConvertDataHelper
    {
        /// <summary>
        /// 数字字符串转为数值; text that is not a number throws FormatException.
        /// </summary>
        public static long StrToDigit(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
    }
}
