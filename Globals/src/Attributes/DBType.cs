using System;

namespace Globals.Attributes
{
    /// <summary>
    /// 描述表对象的数据库类型
    /// </summary>
    public enum DBType
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        UnKnown = 0,
        /// <summary>
        /// 整数
        /// </summary>
        Int = 1,
        /// <summary>
        ///  string
        /// </summary>

        String = 2,
        /// <summary>
        /// boolean
        /// </summary>

        Boolean = 3,
        /// <summary>
        /// byte
        /// </summary>

        Byte = 4,
        /// <summary>
        /// byte[]
        /// </summary>

        Bytes = 5,
        /// <summary>
        /// 日期时间
        /// </summary>

        DateTime = 6,

        /// <summary>
        /// Decimal, Double and Float are separate members, so each column keeps its own numeric
        /// kind instead of sharing one.
        /// </summary>
        Decimal = 7,
        /// <summary>
        /// 0.0
        /// </summary>

        Double = 8,
        /// <summary>
        /// Values are explicit and 13 is unused, so DateTimeOffset is 14; a new member must not
        /// reuse an existing number.
        /// </summary>
        Float = 9,
        /// <summary>
        /// GUID
        /// </summary>
        Guid = 10,
        /// <summary>
        /// 16位长整数
        /// </summary>
        Int16 = 11,
        /// <summary>
        /// 整形
        /// </summary>
        Int64 = 12,
        /// <summary>
        /// DateTimeOffset
        /// </summary>
        DateTimeOffset = 14,
        /// <summary>
        /// MemoString is kept distinct from String with its own value.
        /// </summary>
        MemoString = 15,
    }
}
