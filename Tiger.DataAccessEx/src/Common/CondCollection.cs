/*
 * Builds a SQL condition string from an ordered list of Cond items and gathers the DbParameter
 * objects that each item produces. AddCond copies the collection's current DatabaseType onto each
 * new Cond, so DatabaseType should be set before conditions are added. The shown setter only
 * stores the field, so changing it later does not update Conds already in the list. An optional
 * child collection is rendered recursively in parentheses after the items. Its parameters are
 * appended after the parent's, so the parameter list follows the order of the text.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace Tiger.DataAccessEx.Common
{
    /// <summary>
    /// SQL条件表达式集合
    /// </summary>
    [Serializable]
    public class CondCollection : List<Cond>
    {
        /// <summary>
        /// Null until SetChildCondCollection is called; ToString(postfix, out dbParams) skips the
        /// child when it is null or empty.
        /// </summary>
        private CondCollection m_ChildCondCollection;
        private CondRel m_ChildCondRel;
        private DatabaseType m_DatabaseType;


        /// <summary>
        /// 添加一个SQL条件表达式
        /// </summary>
        /// <param name="sqlCondition">SQL条件表达式代码</param>
        /// <param name="sqlCondRel">SQL条件表达式关系</param>
        public void AddCond(string sqlCondition, CondRel sqlCondRel)
        {
            Cond sqlCond = new Cond(sqlCondition, sqlCondRel);
            // Items added through the inherited List.Add skip this assignment and keep whatever
            // DatabaseType the Cond already has.
            sqlCond.DatabaseType = m_DatabaseType;
            Add(sqlCond);
        }

        /// <summary>
        /// 添加一个SQL条件表达式
        /// </summary>
        /// <param name="colName">条件表达式的数据库字段名称</param>
        /// <param name="sqlCondOpr">条件表达式关系运算符</param>
        /// <param name="queryValue">条件表达式数据值</param>
        /// <param name="sqlCondRel">条件表达式关系</param>
        public void AddCond(string colName, CondOpr sqlCondOpr,
            object queryValue, CondRel sqlCondRel)
        {
            Cond sqlCond = new Cond(colName, sqlCondOpr,
                queryValue, sqlCondRel);
            sqlCond.DatabaseType = m_DatabaseType;
            Add(sqlCond);
        }

        /// <summary>
        /// 添加一个SQL条件表达式
        /// </summary>
        /// <param name="colName">条件表达式的数据库字段名称</param>
        /// <param name="sqlCondOpr">条件表达式关系运算符</param>
        /// <param name="queryValue">条件表达式数据值</param>
        /// <param name="sqlCondRel">条件表达式关系</param>
        /// <param name="dbParamName">参数名称</param>
        public void AddCond(string colName, CondOpr sqlCondOpr,
            object queryValue, CondRel sqlCondRel,string dbParamName)
        {
            Cond sqlCond = new Cond(colName, sqlCondOpr,
                queryValue, sqlCondRel, dbParamName);
            sqlCond.DatabaseType = m_DatabaseType;
            Add(sqlCond);
        }

        /// <summary>
        /// 根据字段名称删除SQL条件
        /// </summary>
        /// <param name="colName">字段名称</param>
        public void RemoveCond(string colName)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].ColName == colName)
                {
                    this.RemoveAt(i);
                    // Steps the index back so the item that shifted into position i is checked
                    // too. For example, with matches at 0 and 1, removing 0 moves the second match
                    // to 0; without i-- it would be skipped.
                    i--;
                }
            }
        }

        /// <summary>
        /// 获取该表达式集合连接的子表达式集合
        /// </summary>
        public CondCollection ChildCondCollection
        {
            get { return m_ChildCondCollection; }
        }

        /// <summary>
        /// 获取该表达式集合和子表达式集合的关系
        /// </summary>
        public CondRel ChildCondRel
        {
            get { return m_ChildCondRel; }
        }

        /// <summary>
        /// 获取或者设置数据库类型
        /// </summary>
        public DatabaseType DatabaseType
        {
            get { return m_DatabaseType; }
            set { m_DatabaseType = value; }
        }

        /// <summary>
        /// 设置子条件集合
        /// </summary>
        public void SetChildCondCollection(CondCollection childCollection, CondRel childCondRel)
        {
            // Stores the reference, not a copy, so later changes to the child collection appear in
            // the rendered string.
            m_ChildCondCollection = childCollection;
            m_ChildCondRel = childCondRel;
        }

        /// <summary>
        /// 返回当前SQL条件表达式字符串表示形式
        /// </summary>
        public override string ToString()
        {
            List<DbParameter> dbParams;
            // Passes a null postfix and discards the collected parameters, returning only the
            // text.
            return this.ToString(null,out dbParams);
        }

        /// <summary>
        /// 返回当前SQL条件表达式字符串表示形式
        /// </summary>
        public string ToString(string postfix,out List<DbParameter> dbParams)
        {
            StringBuilder sb;
            DbParameter dbParam;
            List<DbParameter> childDbParams;

            dbParams = new List<DbParameter>();
            sb = new StringBuilder();
            for (int i = 0; i < this.Count; i++)
            {
                if (i > 0)
                {
                    // The first item's CondRel is never written. For example, items A(And) and
                    // B(Or) render as "A Or B ".
                    sb.Append(this[i].CondRel.ToString());
                    sb.Append(" ");
                }
                // IN and NotIN conditions are rendered with ToString2, which adds a parameter for each
                // value to dbParams.
                if (this[i].CondOpr == CondOpr.NotIN || this[i].CondOpr == CondOpr.IN)
                {
                    // The IN/NotIN path passes dbParams to ToString2 itself instead of getting
                    // back a single parameter.
                    sb.Append(this[i].ToString2(postfix, dbParams));
                    sb.Append(" ");
                }
                else
                {
                    dbParam = null;
                    // dbParam may come back null, and only non-null parameters are collected.
                    sb.Append(this[i].ToString(postfix, out  dbParam));
                    sb.Append(" ");
                    if (dbParam != null)
                    {
                        dbParams.Add(dbParam);
                    }
                }
            }

            if (m_ChildCondCollection != null && m_ChildCondCollection.Count > 0)
            {
                if (this.Count > 0)
                {
                    // The relation is written only when this list has items, so a collection with
                    // only a child renders as just "(…)". Because each item ends with a space, the
                    // output looks like "A And(B )".
                    sb.Append(m_ChildCondRel.ToString());
                }
                sb.Append("(");
                childDbParams = null;
                sb.Append(m_ChildCondCollection.ToString(postfix, out childDbParams));
                sb.Append(")");
                // The child's parameters are added after this collection's own parameters,
                // matching their position in the text.
                if (childDbParams != null)
                {
                    dbParams.AddRange(childDbParams);
                }
            }

            return sb.ToString();
        }
    }
}
