using System;

namespace ZaldeRix
{
    /// <summary>
    /// 通用文本操作: values of any type are taken as their text (null and DBNull as "").
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// True when the value's text is empty.
        /// </summary>
        public static bool IsEmpty(object value)
        {
            return string.IsNullOrEmpty(Convert.ToString(value));
        }

        /// <summary>
        /// The value's text with every oldValue replaced by newValue.
        /// </summary>
        public static string Replace(object value, string oldValue, string newValue)
        {
            return Convert.ToString(value).Replace(oldValue, newValue);
        }

        /// <summary>
        /// True when the value's text equals the given text (ordinal).
        /// </summary>
        public static bool Equal(object value, string text)
        {
            return string.Equals(Convert.ToString(value), text);
        }

        /// <summary>
        /// True when the value's text contains the given text.
        /// </summary>
        public static bool Find(object value, string text)
        {
            return Convert.ToString(value).Contains(text);
        }

        /// <summary>
        /// The texts of the values joined in order.
        /// </summary>
        public static string Add(params object[] values)
        {
            return string.Concat(values);
        }
    }
}
