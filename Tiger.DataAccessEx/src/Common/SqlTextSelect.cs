/*
 * Builds a SELECT statement as text from a table name, a column list, condition and order
 * collections or raw WHERE/GROUP/ORDER fragments, plus paging and locking options. The
 * constructors only store these inputs, and the two that take a unique column also check that
 * paged SQL Server or Agent queries name one. All text is produced later in ToString(out), which
 * appends TOP, columns, FROM, the lock hint, WHERE, a NOT IN subquery that skips earlier pages,
 * then grouping and ordering. It also collects the DbParameters returned by the condition
 * collection, and the properties let a caller change stored inputs between calls.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;

namespace Tiger.DataAccessEx.Common
{
	/// <summary>
	/// 自动生成的查询语句的类型
	/// </summary>
	public class SqlTextSelect
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="_dType">数据库类型</param>
        /// <param name="tableName">表名</param>
        /// <param name="columns">查询列</param>
        /// <param name="sqlConds">SqlConds</param>
        /// <param name="locked">加锁</param>
        public SqlTextSelect(DatabaseType _dType, string tableName, string[] columns, CondCollection sqlConds, bool locked = false)
            : this(_dType, tableName, columns, sqlConds, null, locked)
        {
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="_dType">数据库类型</param>
        /// <param name="tableName">表名</param>
        /// <param name="columns">查询列</param>
        /// <param name="sqlConds">SqlConds集合</param>
        /// <param name="orderConds">排序条件</param>
        /// <param name="locked">是否加锁</param>
        public SqlTextSelect(DatabaseType _dType, string tableName, string[] columns, CondCollection sqlConds, OrderCollection orderConds, bool locked = false)
        {
            // A page size of 0 turns paging off, so this overload never emits TOP or the
            // page-skipping subquery.
            m_Columns = columns;
            m_SqlConds = sqlConds;
            m_TableName = tableName;
            // No unique column is kept here; ToString reads it only when paging is active and the
            // page exceeds 1.
            m_UniKeyColumn = null;
            m_PageSize = 0;
            m_Page = 1;
            m_Locked = locked;
            this.DatabaseType = _dType;
            // The database type is written onto the supplied condition collection, if any, so the
            // collection carries the same type as this builder.
            if (m_SqlConds != null)
                m_SqlConds.DatabaseType = _dType;
            m_OrderConds = orderConds;
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="_dType">数据库类型</param>
        /// <param name="tableName">表名</param>
        /// <param name="columns">查询列</param>
        /// <param name="sqlConds">SqlConds集合</param>
        /// <param name="orderConds">排序条件集合</param>
        /// <param name="pageSize">页记录数</param>
        /// <param name="page">页码</param>
        /// <param name="locked">是否加锁</param>
        public SqlTextSelect(DatabaseType _dType, string tableName, string[] columns, CondCollection sqlConds, OrderCollection orderConds, int pageSize, int page, bool locked = false)
        {
            // Page is stored as given, without the clamp to 1 that the unique-column overloads
            // apply; ToString acts on it only when it exceeds 1.
            m_Columns = columns;
            m_SqlConds = sqlConds;
            m_TableName = tableName;
            m_UniKeyColumn = null;
            m_PageSize = pageSize;
            m_Page = page;
            m_Locked = locked;
            this.DatabaseType = _dType;
            if (m_SqlConds != null)
                m_SqlConds.DatabaseType = _dType;
            m_OrderConds = orderConds;
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="_dType">数据库类型</param>
        /// <param name="tableName">表名</param>
        /// <param name="uniKeyColumn">唯一列名</param>
        /// <param name="columns">查询列</param>
        /// <param name="pageSize">页记录数</param>
        /// <param name="page">页码</param>
        /// <param name="sqlConds">SqlConds集合</param>
        /// <param name="orderConds">排序条件集合</param>
        /// <param name="locked">是否加锁</param>
        public SqlTextSelect(DatabaseType _dType, string tableName, string uniKeyColumn, string[] columns, int pageSize, int page,
            CondCollection sqlConds, OrderCollection orderConds, bool locked = false)
        {
            m_Columns = columns;
            m_SqlConds = sqlConds;
            // Paged SQL Server and Agent queries skip earlier pages with a NOT IN on this column,
            // so it must be given; other database types accept an empty value.
            if (pageSize > 0 && (_dType == DatabaseType.MsSqlServer || _dType == DatabaseType.Agent) &&
                string.IsNullOrEmpty(uniKeyColumn))
                throw new NullReferenceException("分页查询必须指定唯一列");
            m_TableName = tableName;
            m_UniKeyColumn = uniKeyColumn;
            m_PageSize = pageSize;
            m_Page = page;
            // Page numbers below 1 become 1, so 0 or -3 yields the first page.
            if (m_Page < 1)
                m_Page = 1;
            m_Locked = locked;
            this.DatabaseType = _dType;
            if (m_SqlConds != null)
                m_SqlConds.DatabaseType = _dType;
            m_OrderConds = orderConds;
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="_dType">数据库类型</param>
        /// <param name="tableName">表名</param>
        /// <param name="wheresql">条件语句</param>
        /// <param name="groupSql">分组语句</param>
        /// <param name="orderSql">排序语句</param>
        /// <param name="uniKeyColumn">唯一列名</param>
        /// <param name="columns">查询列</param>
        /// <param name="pageSize">页记录数</param>
        /// <param name="page">页码</param>
        public SqlTextSelect(DatabaseType _dType, string tableName, string wheresql, string groupSql, string orderSql, string uniKeyColumn, string[] columns, int pageSize, int page)
        {
            // These raw fragments are appended verbatim: wheresql goes inside "WHERE (", so it
            // holds only the condition text, while groupSql and orderSql are added after a single
            // space and so must carry their own GROUP BY and ORDER BY keywords.
            m_wheresql = wheresql;
            m_groupSql = groupSql;
            m_orderSql = orderSql;
            if (pageSize > 0 && (_dType == DatabaseType.MsSqlServer || _dType == DatabaseType.Agent) && string.IsNullOrEmpty(uniKeyColumn))
                throw new NullReferenceException("分页查询必须指定唯一列");
            m_TableName = tableName;
            m_UniKeyColumn = uniKeyColumn;
            m_PageSize = pageSize;
            m_Page = page;
            if (m_Page < 1)
                m_Page = 1;
            // This overload offers no locking, so the UPDLOCK hint is never written for it.
            m_Locked = false;
            this.DatabaseType = _dType;
            if (m_SqlConds != null)
                m_SqlConds.DatabaseType = _dType;
            m_Columns = columns;
        }

        #region Methods

        /// <summary>
        /// 自动生成Sql语句
        /// </summary>
        /// <returns>自动生成的Sql语句</returns>
        public override string ToString()
        {
            // The parameter list is built and then dropped; use the out overload when the
            // conditions produce parameters that must be bound.
            List<DbParameter> dbParams = null;
            return this.ToString(out dbParams);
        }
        /// <summary>
        /// 自动生成Sql语句和参数列表
        /// </summary>
        /// <param name="dbParams">生成的查询参数</param>
        /// <returns>自动生成的Sql语句</returns>
        public string ToString(out List<DbParameter> dbParams)
        {
            dbParams = new List<DbParameter>();
            StringBuilder sb = new StringBuilder("SELECT ");

            // Paging affects the text only for SQL Server and Agent; for other database types
            // PageSize and Page are not used here.
            bool bPaging = (m_DatabaseType == DatabaseType.MsSqlServer || m_DatabaseType == DatabaseType.Agent) && m_PageSize > 0;
            if (bPaging)
            {
                // With PageSize 10 the statement starts "SELECT TOP 10".
                sb.Append("TOP ");
                sb.Append(m_PageSize);
            }

            if (m_Columns == null || m_Columns.Length == 0)
                sb.Append(" *");
            else
            {
                sb.Append(" ");
                for (int i = 0; i < m_Columns.Length; ++i)
                {
                    if (i > 0)
                        sb.Append(",");
                    if (m_DatabaseType == DatabaseType.MsSqlServer)
                    {
                        string sc = m_Columns[i];
                        // For SQL Server, short column names are wrapped in brackets after any
                        // table prefix: "t.Name" gives "t.[Name]", and "Name" has no dot, so
                        // IndexOf returns -1, the bracket goes in at 0 and the result is "[Name]".
                        // Names whose lowercase text contains "as", or that have 20 or more
                        // characters, are copied unchanged.
                        if (!sc.ToLower().Contains("as") && sc.Length < 20)
                        {
                            int indexOfDot = sc.IndexOf(".");
                            sc = sc.Insert(indexOfDot + 1, "[");
                            sc = sc + "]";
                        }
                        sb.Append(sc);
                    }
                    else
                        sb.Append(m_Columns[i]);
                }
            }
            sb.Append(" FROM ");
            sb.Append(m_TableName);
            // The UPDLOCK hint goes straight after the table name and before WHERE, and only for
            // SQL Server or Agent.
            if (m_Locked && (m_DatabaseType == DatabaseType.MsSqlServer || m_DatabaseType == DatabaseType.Agent))
                sb.Append(" WITH (UPDLOCK)");

            bool bHasWhere = false;
            // A WHERE is written when the collection has its own conditions or child collections;
            // the parameters it returns are added to the output list in the order produced.
            if (m_SqlConds != null && (m_SqlConds.Count > 0 ||
                (m_SqlConds.ChildCondCollection != null && m_SqlConds.ChildCondCollection.Count > 0)))
            {
                sb.Append(" WHERE (");
                List<DbParameter> parms = null;
                sb.Append(m_SqlConds.ToString(null, out parms));
                if (parms != null)
                    dbParams.AddRange(parms);
                bHasWhere = true;
            }
            if (!string.IsNullOrEmpty(m_wheresql))
            {
                sb.Append(" WHERE (");
                sb.Append(m_wheresql);
                bHasWhere = true;
            }
            // A single closing parenthesis closes the WHERE group opened above.
            if (bHasWhere)
                sb.Append(")");

            //分页：排除前面各页的记录
            if (bPaging && m_Page > 1)
            {
                // The subquery joins an existing WHERE with AND, or starts its own WHERE when
                // there is none.
                sb.Append(bHasWhere ? " AND " : " WHERE ");
                sb.Append(m_UniKeyColumn);
                sb.Append(" NOT IN (SELECT TOP ");
                sb.Append(m_PageSize * (m_Page - 1));
                sb.Append(" ");
                sb.Append(m_UniKeyColumn);
                sb.Append(" FROM ");
                sb.Append(m_TableName);
                // The subquery repeats the filter, grouping and ordering so that its TOP picks the
                // same leading rows as the earlier pages. The condition collection is rendered a
                // second time with "sub", and the parameters it returns are appended after the
                // outer ones.
                if (m_SqlConds != null && (m_SqlConds.Count > 0 ||
                    (m_SqlConds.ChildCondCollection != null && m_SqlConds.ChildCondCollection.Count > 0)))
                {
                    sb.Append(" WHERE ");
                    List<DbParameter> parms = null;
                    sb.Append(m_SqlConds.ToString("sub", out parms));
                    if (parms != null)
                        dbParams.AddRange(parms);
                }
                if (!string.IsNullOrEmpty(m_wheresql))
                {
                    sb.Append(" WHERE ");
                    sb.Append(m_wheresql);
                }
                if (!string.IsNullOrEmpty(m_groupSql))
                {
                    sb.Append(" " + m_groupSql);
                }
                if (!string.IsNullOrEmpty(m_orderSql))
                {
                    sb.Append(" " + m_orderSql);
                }
                if (m_OrderConds != null && m_OrderConds.Count > 0)
                {
                    sb.Append(" " + m_OrderConds.ToString());
                }
                sb.Append(")");
            }

            if (!string.IsNullOrEmpty(m_groupSql))
            {
                sb.Append(" " + m_groupSql);
            }
            // In the outer query orderSql takes precedence over OrderConds, so only one of them is
            // appended.
            if (!string.IsNullOrEmpty(m_orderSql))
            {
                sb.Append(" " + m_orderSql);
            }
            else if (m_OrderConds != null && m_OrderConds.Count > 0)
            {
                sb.Append(" " + m_OrderConds.ToString());
            }
            // The result may reference parameters that exist only in the dbParams list, so the
            // text and that list belong together.
            return sb.ToString();
        }

        #endregion
        #region Properties

        /// <summary>
        ///     Gets or sets the columns.
        /// </summary>
        /// <value>The columns.</value>
        public string[] Columns
        {
            get { return m_Columns; }
            set { m_Columns = value; }
        }

        /// <summary>
        ///     Gets or sets the order conds.
        /// </summary>
        /// <value>The order conds.</value>
        public OrderCollection OrderConds
        {
            get { return m_OrderConds; }
            set { m_OrderConds = value; }
        }

        /// <summary>
        ///     Gets or sets the page.
        /// </summary>
        /// <value>The page.</value>
        public int Page
        {
            // Values set here are not clamped to 1.
            get { return m_Page; }
            set { m_Page = value; }
        }

        /// <summary>
        ///     Gets or sets the size of the page.
        /// </summary>
        /// <value>The size of the page.</value>
        public int PageSize
        {
            // Setting a positive size here skips the unique-column check that the constructors
            // perform.
            get { return m_PageSize; }
            set { m_PageSize = value; }
        }

        /// <summary>
        ///     Gets or sets the sql conditions.
        /// </summary>
        /// <value>The sql conditions.</value>
        public CondCollection SqlConds
        {
            get { return m_SqlConds; }
            set { m_SqlConds = value; }
        }

        /// <summary>
        ///     Gets or sets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        public string TableName
        {
            get { return m_TableName; }
            set { m_TableName = value; }
        }

        /// <summary>
        /// This column must be set for SQL Server or Agent paging beyond the first page; the
        /// constructor check does not run when it is changed through this property.
        /// </summary>
        public string UniKeyColumn
        {
            get { return m_UniKeyColumn; }
            set { m_UniKeyColumn = value; }
        }
        public DatabaseType DatabaseType
        {
            get { return m_DatabaseType; }
            set { m_DatabaseType = value; }
        }

        #endregion
        #region Fields

        string[] m_Columns;
        bool m_Locked;
        OrderCollection m_OrderConds;
        int m_Page;
        int m_PageSize;
        CondCollection m_SqlConds;
        string m_TableName;
        /// <summary>
        /// This column is listed in the page-skipping NOT IN subquery, and its values need to be
        /// unique so that pages neither overlap nor skip rows.
        /// </summary>
        string m_UniKeyColumn;
        DatabaseType m_DatabaseType;
        /// <summary>
        /// Only the raw-SQL constructor sets the WHERE, GROUP and ORDER fragments; with every other
        /// constructor they stay null.
        /// </summary>
        string m_wheresql;
        string m_groupSql;
        string m_orderSql;
        #endregion
    }
}
