/*
 * Pairs one column name with a sort direction and renders them as one item of an ORDER BY list;
 * OrderCollection creates these and joins their text with commas.
 */
using System;

namespace Tiger.DataAccessEx.Common
{
    /// <summary>
    /// 排序
    /// </summary>
    [Serializable]
    public class Order
    {
        private string m_ColName;
        private OrderBy m_OrderBy;

        internal Order(string colName, OrderBy orderBy)
        {
            m_ColName = colName;
            m_OrderBy = orderBy;
        }

        /// <summary>
        /// 输出排序字符串
        /// </summary>
        public override string ToString()
        {
            // Yields the column name, one space, then the direction's own text, with the column
            // name written out unquoted.
            return m_ColName + " " + m_OrderBy.ToString();
        }

        /// <summary>
        /// 排序字段
        /// </summary>
        internal string ColName { get { return m_ColName; } set { m_ColName = value; } }

        /// <summary>
        /// 排序方式
        /// </summary>
        internal OrderBy OrderBy { get { return m_OrderBy; } set { m_OrderBy = value; } }
    }
}
