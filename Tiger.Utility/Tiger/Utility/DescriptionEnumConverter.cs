using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Tiger.Utility
{
    /// <summary>
    /// 枚举描述转换器: converts an enum value to the text of its [Description] and that text back
    /// to the value. A member without a description goes by its name; where several members share
    /// a value, the one that carries a description is used.
    /// </summary>
    public class DescriptionEnumConverter : EnumConverter
    {
        private readonly Type enumType;

        /// <summary>
        /// 初始化转换器
        /// </summary>
        /// <param name="type">枚举类型</param>
        public DescriptionEnumConverter(Type type) : base(type)
        {
            enumType = type;
        }

        /// <summary>
        /// 枚举值转换为描述文字
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && value.GetType() == enumType)
            {
                return GetString(enumType, value);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// 描述文字转换为枚举值; text that is no description is read as a member name
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                    if (attribute != null && attribute.Description == text)
                    {
                        return field.GetValue(null);
                    }
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// 获取枚举值的描述
        /// </summary>
        /// <param name="type">枚举类型</param>
        /// <param name="value">枚举值或其数值</param>
        /// <returns>描述文字; the member name when it has none, the number when no member has the value</returns>
        public static string GetString(Type type, object value)
        {
            object member = Enum.ToObject(type, value);
            string name = null;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (!field.GetValue(null).Equals(member))
                {
                    continue;
                }
                DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                if (attribute != null)
                {
                    return attribute.Description;
                }
                if (name == null)
                {
                    name = field.Name;
                }
            }
            return name ?? Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
