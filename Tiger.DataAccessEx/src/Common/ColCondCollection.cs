/*
 * Holds a list of ColCond query conditions together with a shared main and sub table name that is
 * pushed onto each condition. Setting MainTabName or SubTabName overwrites that name on every
 * condition already in the list, and AddCond copies a non-empty stored name onto each new
 * condition, so conditions added before and after the name is set end up alike. ToString joins the
 * conditions into one string, and EntityRelation places that string after Keys.On when it builds a
 * join.
 */
namespace Tiger.DataAccessEx.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 列条件集合(request.xml的查询条件集合)
    /// </summary>
    [Serializable]
    public class ColCondCollection : List<ColCond>
    {
        /// <summary>
        /// Written only by the MainTabName setter; AddCond reads it to stamp each new condition.
        /// </summary>
        private string m_MainTabName;
        
        private string m_SubTabName;
        
        /// <summary>
        /// 获取或设置列条件集合的主表名
        /// </summary>
        public string MainTabName
        {
            get
            {
                return m_MainTabName;
            }

            set
            {
                m_MainTabName = value;

                // Unlike AddCond, this copies the value even when it is null or empty, so clearing
                // the name clears it on every existing condition.
                foreach (ColCond colCond in this)
                {
                    colCond.MainTabName = m_MainTabName;
                }
            }
        }
        
        /// <summary>
        /// 获取或者设置列条件集合的子表明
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

                foreach (ColCond colCond in this)
                {
                    colCond.SubTabName = m_SubTabName;
                }
            }
        }
        
        /// <summary>
        /// 添加查询条件
        /// </summary>
        /// <param name="sqlCondition">Sql查询条件</param>
        /// <param name="sqlCondRel">Sql条件关系</param>
        public void AddCond(String sqlCondition, CondRel sqlCondRel)
        {
            ColCond colCond = new ColCond(sqlCondition, sqlCondRel);

            // A null or empty stored name is not copied, so the condition keeps whatever
            // MainTabName its constructor gave it.
            if (!string.IsNullOrEmpty(m_MainTabName))
            {
                colCond.MainTabName = m_MainTabName;
            }

            if (!string.IsNullOrEmpty(m_SubTabName))
            {
                colCond.SubTabName = m_SubTabName;
            }

            Add(colCond);
        }
        
        /// <summary>
        /// 添加查询条件
        /// </summary>
        /// <param name="mainProperty">主表字段属性名</param>
        /// <param name="sqlCondOpr">Sql条件操作符</param>
        /// <param name="subProperty">子表字段属性名</param>
        /// <param name="sqlCondRel">Sql条件关系</param>
        public void AddCond(string mainProperty, CondOpr sqlCondOpr, string subProperty, CondRel sqlCondRel)
        {
            ColCond colCond = new ColCond(mainProperty, sqlCondOpr, subProperty, sqlCondRel);

            if (!string.IsNullOrEmpty(m_MainTabName))
            {
                colCond.MainTabName = m_MainTabName;
            }

            if (!string.IsNullOrEmpty(m_SubTabName))
            {
                colCond.SubTabName = m_SubTabName;
            }

            Add(colCond);
        }
        
        /// <summary>
        /// 移除条件
        /// </summary>
        /// <param name="mainProperty">主表字段属性名</param>
        public void RemoveCond(string mainProperty)
        {
            // Removes every condition whose MainProperty matches, not just the first; when nothing
            // matches, the list is left unchanged.
            for (int i = 0; i < Count; i++)
            {
                if (this[i].MainProperty != mainProperty)
                {
                    continue;
                }

                RemoveAt(i);

                // RemoveAt shifts later items down one place, so the same index must be checked
                // again; without this, adjacent matches at indexes 2 and 3 would leave the second
                // one in place.
                i--;
            }
        }
        
        /// <summary>
        /// 将列条件集合转化为字符串
        /// </summary>
        /// <returns>列条件集合的字符串格式</returns>
        public override string ToString()
        {
            // An empty collection, or one holding only NotIN conditions, yields an empty string;
            // otherwise the result ends with a space. With c1 and c2 (relation And), the result is
            // c1's text, a space, "And", a space, c2's text and a space.
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();

            for (int i = 0; i < Count; i++)
            {
                // NotIN conditions are not rendered here, and neither is the relation word before
                // them.
                if (this[i].CondOpr == CondOpr.NotIN)
                {
                    continue;
                }

                // The relation of each written condition after the first joins it to the previous
                // one, so the first written condition's CondRel is never written.
                if (strBuilder.Length > 0)
                {
                    strBuilder.Append(this[i].CondRel.ToString());
                    strBuilder.Append(Keys.Space);
                }

                strBuilder.Append(this[i].ToString());
                strBuilder.Append(Keys.Space);
            }

            return strBuilder.ToString();
        }
    }
}
