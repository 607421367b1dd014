/*
 * Serializable holder for one join: the main and sub table names, the join type and the condition
 * collection. The constructor keeps the collection by reference and sets its MainTabName and
 * SubTabName, which rewrites those names on every condition already in it and on every condition
 * added later through AddCond. The property setters only store their value, so changing a name or
 * the collection after construction does not update any conditions.
 */
namespace Tiger.DataAccessEx.Common
{
    using System;

    /// <summary>
    /// 具体的实体之间关联查询属性关系
    /// </summary>
    [Serializable]
    public class PropertyRelation
    {
        #region 数据

        private string m_MainTabName;
        private string m_SubTabName;
        /// <summary>
        /// Shared with the caller and with any other relation built from the same collection.
        /// </summary>
        private ColCondCollection m_colCollection;
        private TableRel m_TabRel;

        #endregion

        #region 属性

        /// <summary>
        /// 获取或设置实体关联查询的主表
        /// </summary>
        public string MainTabName
        {
            get
            {
                return m_MainTabName;
            }
            set
            {
                // Not copied to ConCollection, so its conditions keep the name given at
                // construction.
                m_MainTabName = value;
            }
        }

        /// <summary>
        /// 获取或者设置实体的关联子表
        /// </summary>
        public string SubTabName
        {
            get
            {
                return m_SubTabName;
            }

            set
            {
                m_SubTabName = value;
            }
        }

        /// <summary>
        /// 获取或设置表关联类型
        /// </summary>
        public TableRel TabRel
        {
            get
            {
                return m_TabRel;
            }
            set
            {
                m_TabRel = value;
            }
        }
        /// <summary>
        /// 获取或设置列条件集合
        /// </summary>
        public ColCondCollection ConCollection
        {
            get
            {
                return m_colCollection;
            }
            set
            {
                // A collection assigned here does not have the table names stamped onto it.
                m_colCollection = value;
            }

        }
        #endregion

        #region Function(Method)

        /// <summary>
        /// 具体的实体之间关联查询属性关系构造
        /// </summary>
        /// <param name="mainTabName">实体之间关联查询的主表</param>
        /// <param name="subTabName">实体之间关联查询的子表</param>
        /// <param name="colCollection">查询条件集合</param>
        /// <param name="tableRel">表关联类型(左关联、右关联、全关联、内关联)</param>
        public PropertyRelation(string mainTabName, string subTabName, ColCondCollection colCollection, TableRel tableRel)
        {
            m_MainTabName = mainTabName;

            m_SubTabName = subTabName;

            m_colCollection = colCollection;

            // colCollection must not be null; a null argument throws here, after the name fields
            // have already been assigned.
            m_colCollection.MainTabName = mainTabName;

            m_colCollection.SubTabName = subTabName;

            m_TabRel = tableRel;
        }

        #endregion
    }
}
