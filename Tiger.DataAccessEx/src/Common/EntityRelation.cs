/*
 * Collects PropertyRelation entries and renders them, in insertion order, as one chain of joins.
 * For each relation, ToString writes the main table name only if that text is not already in the
 * output, then a join-type word chosen from TabRel, then Keys.Join, the sub table, Keys.On and the
 * rendered condition collection.
 */
namespace Tiger.DataAccessEx.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>Sql查询条件关系</summary>
    public class EntityRelation : List<PropertyRelation>
    {
        /// <summary>Initializes a new instance of the EntityRelation class</summary>
        public EntityRelation()
        {
        }

        /// <summary>实体关系添加</summary>
        /// <param name="mainTabName">实体之间多表关联查询的主表名</param>
        /// <param name="subTabName">实体之间多表关联查询的子表明</param>
        /// <param name="colCollection">查询条件集合</param>
        /// <param name="tabRel">表关联类型</param>
        public void AddRelation(string mainTabName, string subTabName, ColCondCollection colCollection, TableRel tabRel)
        {
            // PropertyRelation stamps both table names onto colCollection itself, so the caller's
            // collection is changed rather than a copy.
            Add(new PropertyRelation(mainTabName, subTabName, colCollection, tabRel));
        }

        /// <summary>实体之间的关系表达式</summary>
        /// <returns>Sql语句</returns>
        public override string ToString()
        {
            string strSql = string.Empty;

            foreach (PropertyRelation propertyRelation in this)
            {
                // Contains is a plain text test, so a main table that already appeared, for
                // example as an earlier sub table, is not written again.
                if (!strSql.Contains(propertyRelation.MainTabName))
                {
                    strSql += propertyRelation.MainTabName;
                }

                // A TabRel value other than Inner, Left or Right writes no join-type word before
                // Keys.Join.
                if (propertyRelation.TabRel == TableRel.Inner)
                {
                    strSql += Keys.Inner.ToString();
                }
                else if (propertyRelation.TabRel == TableRel.Left)
                {
                    strSql += Keys.Space + Keys.Left + Keys.Space + Keys.Outer;
                }
                else if (propertyRelation.TabRel == TableRel.Right)
                {
                    strSql += Keys.Space + Keys.Right + Keys.Space + Keys.Outer;
                }

                strSql += Keys.Join + propertyRelation.SubTabName;

                strSql += Keys.On + propertyRelation.ConCollection.ToString();

                // Separates this relation from the next one, so the result ends with a space.
                strSql += Keys.Space;
            }

            return strSql;
        }
    }
}
