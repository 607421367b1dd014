using System;
using System.Collections.Generic;
using System.Text;

namespace Tiger.DataAccessEx.Common
{
    /// <summary>
    /// 排序集合
    /// </summary>
    [Serializable]
    public class OrderCollection : List<Order>
    {
        /// <summary>
        /// 按指定字段排序
        /// </summary>
        /// <param name="colName">字段名</param>
        /// <param name="orderBy">排序方式</param>
        public void AddOrder(string colName,OrderBy orderBy)
        {
            // Entries keep insertion order, which is the sort priority; duplicate columns are not
            // rejected.
            Order order = new Order(colName, orderBy);
            this.Add(order);
        }

        /// <summary>
        /// 输出排序语句
        /// </summary>
        public override string ToString()
        {
            //无排序设置时，则输出Null
            if (this.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                // The text starts with the ORDER BY keyword, since SqlTextSelect appends it as is.
                sb.Append("ORDER BY ");

                //构造排序字符串
                for (int i = 0; i < this.Count; i++)
                {
                    // Comma without a space, e.g. two entries give "Name ASC,Id DESC".
                    sb.Append(this[i].ToString());

                    //中间增加逗号分隔符
                    if (i < this.Count - 1)
                        sb.Append(",");
                }

                return sb.ToString();
            }
            else
            {
                // An empty list returns null rather than an empty string, so callers must
                // null-check before appending a sort clause.
                return null;
            }

        }
    }
}
