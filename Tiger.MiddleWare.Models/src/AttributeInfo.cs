/*
 * Declares an attribute that carries a column name, a default value and three flags, each read and
 * written through a plain property with no checks. It sets no AttributeUsage, so it can be applied
 * once to any target. Code that reads it back by reflection sees the values given as named
 * arguments.
 */
namespace Tiger.MiddleWare.Models
{
    using System;

    public class AttributeInfo : System.Attribute
    {
        private string columnsName;
        private string defaultValue;
        /// <summary>
        /// The three flags stay false and both strings stay null unless they are set as named
        /// arguments where the attribute is applied.
        /// </summary>
        private bool isInsert;
        private bool isUpdate;
        private bool isSelect;
        public string ColumnsName
        {
            get
            {
                return this.columnsName;
            }
            set
            {
                this.columnsName = value;
            }
        }
        public string DefaultValue
        {
            get
            {
                return this.defaultValue;
            }
            set
            {
                this.defaultValue = value;
            }
        }
        public bool IsInsert
        {
            get
            {
                return this.isInsert;
            }
            set
            {
                this.isInsert = value;
            }
        }
        public bool IsUpdate
        {
            get
            {
                return this.isUpdate;
            }
            set
            {
                this.isUpdate = value;
            }
        }
        public bool IsSelect
        {
            get
            {
                return this.isSelect;
            }
            set
            {
                this.isSelect = value;
            }
        }
    }
}
