/*
 * Carries one row of item in and out flow data as a data contract value type: item identity and
 * size, batch and transaction numbers, quantity, price, unit, amount, and company, voucher and
 * customer details. Each private field backs one property whose getter and setter only read and
 * write it. Every property is a DataMember, so the contract includes all thirteen.
 */
using System.Runtime.Serialization;
using System;

namespace Tiger.MiddleWare.Models
{
    [DataContract]
    public struct W82SupItemInOutFlow
    {
        private string _ItemNo;
        private string _ItemName;
        private string _ItemSize;
        private string _BatchNo;
        private string _TransNo;
        /// <summary>
        /// Decimal here is the same type as the decimal used by the properties; quantity, price and
        /// amount start at 0, and the string fields start at null.
        /// </summary>
        private Decimal _RealQty;
        private Decimal _RealPrice;
        private string _UnitNo;
        private Decimal _Amount;
        private string _CompanyName;
        private string _VoucherNo;
        private string _CustomName;
        private string _CustomAddress;
        /// <summary>
        /// Unlike W82CoBigBuySheetMaster, these members carry no AttributeInfo marks, so only the
        /// contract marks describe them.
        /// </summary>
        [DataMember]
        public string ItemNo
        {
            get
            {
                return _ItemNo;
            }
            set
            {
                _ItemNo = value;
            }
        }
        [DataMember]
        public string ItemName
        {
            get
            {
                return _ItemName;
            }
            set
            {
                _ItemName = value;
            }
        }
        [DataMember]
        public string ItemSize
        {
            get
            {
                return _ItemSize;
            }
            set
            {
                _ItemSize = value;
            }
        }
        [DataMember]
        public string BatchNo
        {
            get
            {
                return _BatchNo;
            }
            set
            {
                _BatchNo = value;
            }
        }
        [DataMember]
        public string TransNo
        {
            get
            {
                return _TransNo;
            }
            set
            {
                _TransNo = value;
            }
        }
        /// <summary>
        /// RealQty accepts any decimal, including zero or negative values; nothing here checks sign
        /// or scale.
        /// </summary>
        [DataMember]
        public decimal RealQty
        {
            get
            {
                return _RealQty;
            }
            set
            {
                _RealQty = value;
            }
        }
        [DataMember]
        public decimal RealPrice
        {
            get
            {
                return _RealPrice;
            }
            set
            {
                _RealPrice = value;
            }
        }
        [DataMember]
        public string UnitNo
        {
            get
            {
                return _UnitNo;
            }
            set
            {
                _UnitNo = value;
            }
        }
        /// <summary>
        /// Amount is stored on its own and is not computed from RealQty and RealPrice. Setting
        /// RealQty to 3 and RealPrice to 2 leaves Amount at 0 until it is assigned, and an assigned
        /// Amount of 5 stays 5 even though 3 times 2 is 6.
        /// </summary>
        [DataMember]
        public decimal Amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                _Amount = value;
            }
        }
        [DataMember]
        public string CompanyName
        {
            get
            {
                return _CompanyName;
            }
            set
            {
                _CompanyName = value;
            }
        }
        [DataMember]
        public string VoucherNo
        {
            get
            {
                return _VoucherNo;
            }
            set
            {
                _VoucherNo = value;
            }
        }
        [DataMember]
        public string CustomName
        {
            get
            {
                return _CustomName;
            }
            set
            {
                _CustomName = value;
            }
        }
        [DataMember]
        public string CustomAddress
        {
            get
            {
                return _CustomAddress;
            }
            set
            {
                _CustomAddress = value;
            }
        }

    }
}
