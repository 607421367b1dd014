/*
 * Holds the header fields of one buy sheet as a value type in which every private field backs
 * exactly one public property whose getter and setter do nothing but read and write it. Each
 * property carries a DataMember mark for serialization and an AttributeInfo mark. That mark holds
 * a ColumnsName matching the property name, a DefaultValue string, and IsInsert, IsSelect and
 * IsUpdate all set to true. The struct itself carries the same kind of mark with ColumnsName
 * co_big_buy_sheet_master. No member validates or converts input.
 */
using System;
using System.Runtime.Serialization;
namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// No DataMember sets Order, so the data contract orders these members alphabetically by name
    /// rather than in declaration order.
    /// </summary>
    [DataContract]
    [AttributeInfo(ColumnsName= "co_big_buy_sheet_master",DefaultValue="",IsInsert=true,IsSelect=true,IsUpdate=true)]
    public struct W82CoBigBuySheetMaster
    {
        /// <summary>
        /// Until assigned, strings are null, DateTime fields hold DateTime.MinValue, approve_flag
        /// is false and paid_amount is 0; that is also what a member missing from serialized input
        /// leaves behind.
        /// </summary>
        private string _sheet_no;
        private string _branch_no;
        private System.DateTime _order_date;
        private System.DateTime _require_deliver_date;
        private System.DateTime _actual_deliver_date;
        private string _reciever_id;
        private string _oper_id;
        private System.DateTime _oper_date;
        private string _saleman_no;
        private string _vip_card;
        private string _other1;
        private string _other2;
        private string _other3;
        private bool _approve_flag;
        private string _approve_id;
        private decimal _paid_amount;
        private string _sale_way;
        private string _tel;
        private string _address;
    
        /// <summary>
        /// Setters change only the instance they are called on: as a struct, a
        /// W82CoBigBuySheetMaster read through another property or copied into a variable is a
        /// separate value, so edits reach the owner only when the whole struct is assigned back.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName= "sheet_no",DefaultValue="",IsInsert=true,IsSelect=true,IsUpdate=true)]
        public string sheet_no
        {
            get
            {
                return _sheet_no;
            }
            set
            {
                _sheet_no = value;
            }
        }
    
        [DataMember]
        [AttributeInfo(ColumnsName= "branch_no", DefaultValue = "", IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string branch_no
        {
            get
            {
                return _branch_no;
            }
            set
            {
                _branch_no = value;
            }
        }
    
        /// <summary>
        /// order_date and require_deliver_date pass null as DefaultValue while actual_deliver_date
        /// and oper_date pass an empty string; the DateTime property itself can never hold null.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName= "order_date", DefaultValue = null   , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public System.DateTime order_date
        {
            get
            {
                return _order_date;
            }
            set
            {
                _order_date = value;
            }
        }
    
        [DataMember]
        [AttributeInfo(ColumnsName= "require_deliver_date", DefaultValue = null   , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public System.DateTime require_deliver_date
        {
            get
            {
                return _require_deliver_date;
            }
            set
            {
                _require_deliver_date = value;
            }
        }
    
        [DataMember]
        [AttributeInfo(ColumnsName= "actual_deliver_date", DefaultValue = ""   , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public System.DateTime actual_deliver_date
        {
            get
            {
                return _actual_deliver_date;
            }
            set
            {
                _actual_deliver_date = value;
            }
        }
    
        [DataMember]
        [AttributeInfo(ColumnsName= "reciever_id", DefaultValue = ""   , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string reciever_id
        {
            get
            {
                return _reciever_id;
            }
            set
            {
                _reciever_id = value;
            }
        }
    
        /// <summary>
        /// DefaultValue here is the string "1001", but the struct never applies it, so a new
        /// instance still has oper_id null until it is set.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName= "oper_id",DefaultValue="1001",IsInsert=true,IsSelect=true,IsUpdate=true )]
        public string oper_id
        {
            get
            {
                return _oper_id;
            }
            set
            {
                _oper_id = value;
            }
        }
    
        [DataMember]
        [AttributeInfo(ColumnsName= "oper_date", DefaultValue = ""   , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public System.DateTime oper_date
        {
            get
            {
                return _oper_date;
            }
            set
            {
                _oper_date = value;
            }
        }
    
        [DataMember]
        [AttributeInfo(ColumnsName= "saleman_no", DefaultValue = ""   , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string saleman_no
        {
            get
            {
                return _saleman_no;
            }
            set
            {
                _saleman_no = value;
            }
        }
    
        [DataMember]
        [AttributeInfo(ColumnsName= "vip_card", DefaultValue = "", IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string vip_card
        {
            get
            {
                return _vip_card;
            }
            set
            {
                _vip_card = value;
            }
        }
    
        [DataMember]
        [AttributeInfo(ColumnsName= "other1", DefaultValue = ""   , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string other1
        {
            get
            {
                return _other1;
            }
            set
            {
                _other1 = value;
            }
        }
    
        [DataMember]
        [AttributeInfo(ColumnsName= "other2", DefaultValue = ""   , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string other2
        {
            get
            {
                return _other2;
            }
            set
            {
                _other2 = value;
            }
        }
    
        /// <summary>
        /// other3 is the only one of the three other columns whose DefaultValue is not empty; it is
        /// "1". Like every DefaultValue here, it is only attribute data and is not copied into the
        /// field.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName= "other3", DefaultValue = "1", IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string other3
        {
            get
            {
                return _other3;
            }
            set
            {
                _other3 = value;
            }
        }
    
        /// <summary>
        /// approve_flag is a bool with an empty-string DefaultValue; an instance that was never set
        /// reads false.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName= "approve_flag", DefaultValue = "", IsInsert = true, IsSelect = true, IsUpdate = true)]
        public bool approve_flag
        {
            get
            {
                return _approve_flag;
            }
            set
            {
                _approve_flag = value;
            }
        }
    
        /// <summary>
        /// approve_id is serialized over the contract, and the data layer inserts, selects and
        /// updates it.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName= "approve_id", DefaultValue = "", IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string approve_id
        {
            get
            {
                return _approve_id;
            }
            set
            {
                _approve_id = value;
            }
        }
    
        /// <summary>
        /// paid_amount takes any decimal, zero or negative included, with no rounding; its
        /// DefaultValue is the string "0", which matches the field's own starting value of 0.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName= "paid_amount",DefaultValue="0",IsInsert=true,IsSelect=true,IsUpdate=true)]
        public decimal paid_amount
        {
            get
            {
                return _paid_amount;
            }
            set
            {
                _paid_amount = value;
            }
        }
    
        /// <summary>
        /// sale_way gets "A" as DefaultValue in the attribute only; the field itself starts null.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName= "sale_way", DefaultValue = "A", IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string sale_way
        {
            get
            {
                return _sale_way;
            }
            set
            {
                _sale_way = value;
            }
        }
    
        [DataMember]
        [AttributeInfo(ColumnsName= "tel", DefaultValue = ""   , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string tel
        {
            get
            {
                return _tel;
            }
            set
            {
                _tel = value;
            }
        }
    
        /// <summary>
        /// tel and address are free text with no format or length check; null and empty both pass
        /// through unchanged.
        /// </summary>
        [DataMember]
        [AttributeInfo(ColumnsName= "address", DefaultValue = ""  , IsInsert = true, IsSelect = true, IsUpdate = true)]
        public string address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
            }
        }

    }
}
