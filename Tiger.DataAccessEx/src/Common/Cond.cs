/*
 * Cond holds one SQL condition fragment: either raw condition text with operator None, or a
 * column, operator and value that render as parameterized SQL. ToString(postfix, out) writes a
 * one-parameter clause and builds the matching DbParameter through DbTools for the stored
 * DatabaseType, while ToString2 expands IN and NotIN values into one parameter each, added to a
 * caller's list. CondRel is stored for callers and is not read by either rendering method.
 * DatabaseType is set only through its property, so the constructors leave it at the enum's
 * default value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data.OleDb;
using Tiger.DataAccessEx.Tools;

namespace Tiger.DataAccessEx.Common
{
    /// <summary>
    /// 条件子句类型
    /// </summary>
    [Serializable]
    public class Cond
    {
        #region 字段
        /// <summary>
        /// For the raw-text constructor this holds the whole condition, not a column name.
        /// </summary>
        String m_colName;
        CondRel m_CondRel;
        CondOpr m_ConOpr;

        String m_DbParamName; //如：@testcol
        Object m_queryValue;  //查询值

        /// <summary>
        /// Passed to DbTools.CreateDbParameter; no constructor assigns it.
        /// </summary>
        DatabaseType m_DatabaseType;
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化 Cond 类的新实例。
        /// </summary>
        /// <param name="sqlCondition">查询条件,字符串类型，
        /// 如： "[T_ST_USER].[USERNAME]=[t1].[USERNAME] and [T_ST_USER].[USERCODE]=[t1].[USERCODE] and [t1].[MID]>100"</param>
        /// <param name="sqlCondRel">条件关系,枚举类型</param>
        internal Cond(String sqlCondition, CondRel sqlCondRel)
        {
            // With operator None, ToString writes this text as it stands and creates no parameter.
            m_colName = sqlCondition;
            m_ConOpr = CondOpr.None;
            m_queryValue = null;

            m_CondRel = sqlCondRel;

            m_DbParamName = null;
        }

        /// <summary>
        /// 初始化 Cond 类的新实例。
        /// </summary>
        /// <param name="colName">字段名称,字符串类型,如 "test1.name"</param>
        /// <param name="sqlCondOpr">条件操作符,枚举类型</param>
        /// <param name="queryValue">字段值,Object类型,如 100</param>
        /// <param name="sqlCondRel">条件关系,枚举类型</param>
        internal Cond(String colName, CondOpr sqlCondOpr, Object queryValue, CondRel sqlCondRel)
        {
            m_colName = colName;
            m_ConOpr = sqlCondOpr;
            m_queryValue = queryValue;

            m_CondRel = sqlCondRel;

            // Null makes ToString build a parameter name from the column name.
            m_DbParamName = null;
        }
        /// <summary>
        /// 初始化 Cond 类的新实例。
        /// </summary>
        /// <param name="colName">字段名称,字符串类型,如 "test1.name"</param>
        /// <param name="sqlCondOpr">条件操作符,枚举类型</param>
        /// <param name="queryValue">字段值,Object类型,如 100</param>
        /// <param name="sqlCondRel">条件关系,枚举类型</param>
        /// <param name="dbParamName">数据库参数名</param>
        internal Cond(String colName, CondOpr sqlCondOpr, Object queryValue, CondRel sqlCondRel, String dbParamName)
        {
            m_colName = colName;
            m_ConOpr = sqlCondOpr;
            m_queryValue = queryValue;

            m_CondRel = sqlCondRel;

            // A non-empty name here replaces the generated one, but the postfix is still appended.
            m_DbParamName = dbParamName;
        }
        #endregion

        /// <summary>
        /// 返回查询条件子句
        /// </summary>
        /// <returns>返回Cond所表示的sql子句。</returns>
        public override String ToString()
        {
            DbParameter dbp = null;
            // Without a postfix, only the DbTools.GetRandomNum(3) part keeps names apart; the
            // created parameter is discarded.
            return ToString(null, out dbp);
        }
        internal String ToString(String postfix, out DbParameter dbParam)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(this.m_colName);
            dbParam = null;

            // Raw-text conditions stop here with dbParam left null.
            if (m_ConOpr != CondOpr.None)
            {
                sb.Append(" ");
                sb.Append(m_ConOpr.ToString());
                sb.Append(" ");

                // For example, column "test1.name", no explicit name and postfix "2" give
                // "@test1_name_" plus the GetRandomNum(3) result plus "_2".
                String _DbParam =
                    "@"
                    + (String.IsNullOrEmpty(m_DbParamName)
                    ? m_colName.Replace(".", "_") + "_" + DbTools.GetRandomNum(3)
                    : m_DbParamName) + (String.IsNullOrEmpty(postfix) ? "" : "_" + postfix);

                sb.Append(_DbParam);

                String _prefixchar = null;
                String _suffixchar = null;
                // Like wraps the value on both sides, LikeLeft only in front, LikeRight only
                // behind; for value "ab" these give "%ab%", "%ab" and "ab%".
                if (m_ConOpr == CondOpr.Like || m_ConOpr == CondOpr.LikeLeft)
                    _prefixchar = "%";
                if (m_ConOpr == CondOpr.Like || m_ConOpr == CondOpr.LikeRight)
                    _suffixchar = "%";

                // The value is joined into a string before binding, so a null value under Like
                // becomes "%%".
                dbParam = DbTools.CreateDbParameter(m_DatabaseType, _DbParam, "DbType.String", _prefixchar + m_queryValue + _suffixchar);
            }

            return sb.ToString();
        }

        internal string ToString2(String postfix, List<DbParameter> dbParams)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(m_colName);

            // Other operators fall to the else branch, which adds no parameter to dbParams.
            if (this.CondOpr == CondOpr.IN || this.CondOpr == CondOpr.NotIN)
            {
                // Each value goes in as its own parameter, named as in ToString with its position added.
                String _DbParam = "@" + (String.IsNullOrEmpty(m_DbParamName) ? m_colName.Replace(".", "_") + "_" + DbTools.GetRandomNum(3) : m_DbParamName) + (String.IsNullOrEmpty(postfix) ? "" : "_" + postfix);
                List<String> names = new List<String>();
                // QueryValue must be enumerable: a non-enumerable value makes the cast throw, and
                // null makes the loop throw.
                foreach (Object o in (System.Collections.IEnumerable)QueryValue)
                {
                    String name = _DbParam + "_" + names.Count;
                    names.Add(name);
                    DbParameter dbParam = DbTools.CreateDbParameter(m_DatabaseType, name, "DbType.String", o);
                    // Parameters that DbTools returns as null are left out of dbParams, but their
                    // names still appear in the SQL text.
                    if (dbParam != null)
                        dbParams.Add(dbParam);
                }
                // Two values under base name "@p" give "IN (@p_0,@p_1) " with a trailing space.
                sb.Append(" " + this.CondOpr.ToString() + " (" + String.Join(",", names.ToArray()) + ") ");
            }
            else
            {
                sb.Append(" ");
                sb.Append(this.CondOpr.ToString());
                sb.Append(" ");
                // This branch writes the literal text [QueryValue] and creates no parameter.
                sb.Append("[QueryValue]");
            }
            return sb.ToString();
        }
        #region Get/Set
        internal String ColName
        {
            get
            {
                return m_colName;
            }
            set
            {
                m_colName = value;
            }
        }

        internal CondOpr CondOpr
        {
            get
            {
                return m_ConOpr;
            }
            set
            {
                m_ConOpr = value;
            }
        }

        internal CondRel CondRel
        {
            get
            {
                return m_CondRel;
            }
            set
            {
                m_CondRel = value;
            }
        }

        internal String DbParamName
        {
            get
            {
                return m_DbParamName;
            }
            set
            {
                m_DbParamName = value;
            }
        }

        internal Object QueryValue
        {
            get
            {
                return m_queryValue;
            }
            set
            {
                m_queryValue = value;
            }
        }

        /// <summary>
        /// The only public accessor; it must be set before rendering so DbTools creates parameters
        /// for the intended provider.
        /// </summary>
        public DatabaseType DatabaseType
        {
            get { return m_DatabaseType; }
            set { m_DatabaseType = value; }
        }
        #endregion
    }
}
