using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 查询结果导出为CSV（UTF8 带BOM，首行为列名，含逗号/引号/换行的值加引号）
    /// </summary>
    public class GenerateCsv
    {
        /// <summary>
        /// 执行查询并返回CSV内容；cond 不为空时作为 WHERE 条件接在语句后，count 大于 0 时只取前 count 行
        /// </summary>
        public byte[] Action(string cond, string sql, int count)
        {
            string text = string.IsNullOrEmpty(cond) ? sql : sql + " WHERE " + cond;
            DataSet data = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(text);
            StringBuilder csv = new StringBuilder();
            if (data.Tables.Count > 0)
            {
                DataTable table = data.Tables[0];
                csv.AppendLine(string.Join(",", table.Columns.Cast<DataColumn>().Select(c => Quote(c.ColumnName))));
                int rows = count > 0 ? Math.Min(count, table.Rows.Count) : table.Rows.Count;
                for (int i = 0; i < rows; i++)
                {
                    csv.AppendLine(string.Join(",", table.Rows[i].ItemArray.Select(v => Quote(Convert.ToString(v)))));
                }
            }
            byte[] bom = Encoding.UTF8.GetPreamble();
            byte[] body = Encoding.UTF8.GetBytes(csv.ToString());
            return bom.Concat(body).ToArray();
        }

        private static string Quote(string value)
        {
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
