/*
 * A serializable base model that holds the fields records share: a tenant id, creation and update
 * audit values, and a few state values. Column attributes on the audit properties set their insert
 * and update rules. TenantId, CreateTime and CreateBy may be inserted but not updated. Modifier
 * and UpdateTime may be updated but not inserted. The remaining properties carry no column
 * mapping.
 */
using System;
using Globals.Attributes;

namespace Globals.Models
{
    [Serializable]
    public class BaseData
    {
        public BaseData()
        {
            // Every new instance starts with IsChecked as the string "0" rather than null.
            m_isChecked = "0";
        }

        private string m_action;
        public string Action
        {
            get { return m_action; }
            set { m_action = value; }

        }

        private int m_tenantId;
        /// <summary>
        /// TenantId and CreateTime are the only audit columns marked AllowNull = false. TenantId is
        /// an int, so an unset value reaches the column as 0.
        /// </summary>
        [Column(ColumnName = "tenantId", TableName = "*", IsPrimary = false, AllowInserted = true, AllowUpdated = false, DataType = "int", IsAutoIncrement = false, AllowNull = false)]
        public int TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        private DateTime? createTime;
        [Column(ColumnName = "createTime", TableName = "*", IsPrimary = false, AllowInserted = true, AllowUpdated = false, DataType = "datetime", IsAutoIncrement = false, AllowNull = false)]
        public DateTime? CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }

        private string createBy;
        [Column(ColumnName = "createBy", TableName = "*", AllowInserted = true, AllowUpdated = false, DataType = "varchar(15)", IsAutoIncrement = false, AllowNull = true)]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }

        private string modifier;
        /// <summary>
        /// Modifier and UpdateTime are the reverse of CreateBy and CreateTime: AllowInserted is
        /// false and AllowUpdated is true.
        /// </summary>
        [Column(ColumnName = "modifier", TableName = "*", AllowInserted = false, AllowUpdated = true, DataType = "varchar(15)", IsAutoIncrement = false, AllowNull = true)]
        public string Modifier
        {
            get { return modifier; }
            set { modifier = value; }
        }

        private DateTime? updateTime;
        [Column(ColumnName = "updateTime", TableName = "*", IsPrimary = false, AllowInserted = false, AllowUpdated = true, DataType = "datetime", IsAutoIncrement = false, AllowNull = true)]
        public DateTime? UpdateTime
        {
            get { return updateTime; }
            set { updateTime = value; }
        }

        /// <summary>
        /// Fields, ModifyStatus, IsChecked and IsLoaded have no Column attribute, unlike the audit
        /// properties above.
        /// </summary>
        private string m_fields;
        public string Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        private string m_modifyStatus;
        public string ModifyStatus
        {
            get { return m_modifyStatus; }
            set { m_modifyStatus = value; }
        }

        /// <summary>
        /// The flag is held as a string, not a bool, so callers compare text such as the
        /// constructor's "0".
        /// </summary>
        private string m_isChecked;
        public string IsChecked
        {
            get { return m_isChecked; }
            set { m_isChecked = value; }
        }

        private bool m_isLoaded;
        public bool IsLoaded
        {
            get { return m_isLoaded; }
            set { m_isLoaded = value; }
        }
    }
}
