/*
 * Holds per-property display defaults for a generated data grid column: caption, visibility,
 * width, display mode, display order and data source name. It is a passive holder read by
 * reflection. The constructors cover the first four settings, while DisplayIndex and
 * DataPropertyName can only be set through named arguments. Only one instance is allowed per
 * property.
 */
using System;

namespace Globals.Attributes
{
    /// <summary>
    /// 属性特性，记录当该属性需要生成数据列表的时候，默认列的相关信息
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public class GridColumnAttribute : Attribute
    {

        private string m_Title;
        private bool m_Visble;
        private int m_Width;
        /// <summary>
        /// This is the column display mode code, and every constructor that does not take colType
        /// sets it to 1.
        /// </summary>
        private int m_ColType;
        /// <summary>
        /// No constructor sets this, so any column without an explicit DisplayIndex reports 0.
        /// </summary>
        private int m_DisplayIndex;
        private string m_DataPropertyName;
        #region 构造函数
        /// <summary>
        /// 初始化 GridColumnAttribute 类
        /// </summary>
        public GridColumnAttribute()
        {
            // A bare [GridColumn] gives Title as an empty string rather than null, visible true,
            // width 100, ColType 1, DisplayIndex 0 and DataPropertyName null.
            m_Title = "";
            m_Visble = true;
            m_Width = 100;
            m_ColType = 1;
        }
        /// <summary>
        /// 初始化 GridColumnAttribute 类
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="width">列的宽度</param>
        /// <param name="visble">是否显示</param>
        public GridColumnAttribute(string title, int width, bool visble)
        {
            // Width is stored as given with no range check, so 0 or a negative value passes
            // through unchanged.
            m_Title = title;
            m_Visble = visble;
            m_Width = width;
            m_ColType = 1;
        }
        /// <summary>
        /// 初始化 GridColumnAttribute 类
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="width">列的宽度</param>
        /// <param name="visble">是否显示</param>
        /// <param name="colType">列的显示方式</param>
        public GridColumnAttribute(string title, int width, bool visble,int colType)
        {

            // This is the only overload that lets colType differ from 1.
            m_Title = title;
            m_Visble = visble;
            m_Width = width;
            m_ColType = colType;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置标题
        /// </summary>
        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }
        /// <summary>
        /// 获取或设置查看的时候字段是否显示
        /// </summary>
        public bool Visble
        {
            get
            {
                return m_Visble;
            }
            set
            {
                m_Visble = value;
            }
        }
        /// <summary>
        /// 获取或设置列的宽度
        /// </summary>
        public int Width
        {
            get
            {
                return m_Width;
            }
            set
            {
                m_Width = value;
            }
        }
        /// <summary>
        /// 获取或设置列表的显示方式
        /// </summary>
        public int ColType
        {
            get
            {
                return m_ColType;
            }
            set
            {
                m_ColType = value;
            }
        }
        /// <summary>
        /// 获取或设置列的显示顺序
        /// </summary>
        public int DisplayIndex
        {
            get
            {
                return m_DisplayIndex;
            }
            set
            {
                m_DisplayIndex = value;
            }
        }
        /// <summary>
        /// 获取或设置 数据表格的数据来源名称
        /// </summary>
        public string DataPropertyName
        {
            // This is null unless set by name, and nothing here falls back to the property name
            // when it is empty.
            get
            {
                return m_DataPropertyName;
            }
            set
            {
                m_DataPropertyName = value;
            }
        } 
        #endregion


    }
}
