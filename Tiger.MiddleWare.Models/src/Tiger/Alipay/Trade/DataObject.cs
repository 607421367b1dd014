/*
 * Defines two serializable request shapes, one for an order and one for a refund, both marked with
 * DataContract so that a data contract serializer writes only the properties marked DataMember.
 * The order is a struct, so it is copied on assignment and cannot be null. The refund is a class
 * and is passed by reference.
 */
namespace Tiger.Alipay.Trade
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Because this is a struct, a default instance has null strings, a zero amount, a false
    /// partial flag and a zero PayType, and changing a copy never changes the value it was copied
    /// from.
    /// </summary>
    [DataContract]
    public struct W82AlipayOrder
    {
        private string orderID;
        private string title;
        private decimal amount;
        private string orderDesc;
        private bool isPartialOrder;
        /// <summary>
        /// PayType is a bare int, and no range or set of allowed values is enforced here.
        /// </summary>
        private int payType;
        private string userBarcode;
        private string branchNo;
        private string terminalID;
        /// <summary>
        /// DataMember sits on the properties, not the fields, so the serializer reads and writes
        /// through these accessors and uses each property name as the member name.
        /// </summary>
        [DataMember]
        public string OrderID
        {
            get
            {
                return this.orderID;
            }
            set
            {
                this.orderID = value;
            }
        }
        [DataMember]
        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }
        [DataMember]
        public decimal Amount
        {
            get
            {
                return this.amount;
            }
            set
            {
                this.amount = value;
            }
        }
        [DataMember]
        public string OrderDesc
        {
            get
            {
                return this.orderDesc;
            }
            set
            {
                this.orderDesc = value;
            }
        }
        [DataMember]
        public bool IsPartialOrder
        {
            get
            {
                return this.isPartialOrder;
            }
            set
            {
                this.isPartialOrder = value;
            }
        }
        [DataMember]
        public int PayType
        {
            get
            {
                return this.payType;
            }
            set
            {
                this.payType = value;
            }
        }
        [DataMember]
        public string UserBarcode
        {
            get
            {
                return this.userBarcode;
            }
            set
            {
                this.userBarcode = value;
            }
        }
        [DataMember]
        public string BranchNo
        {
            get
            {
                return this.branchNo;
            }
            set
            {
                this.branchNo = value;
            }
        }
        [DataMember]
        public string TerminalID
        {
            get
            {
                return this.terminalID;
            }
            set
            {
                this.terminalID = value;
            }
        }
    }
    /// <summary>
    /// This is the refund request, and unlike the order, a missing refund can be a null reference.
    /// </summary>
    [DataContract]
    public class W82AlipayRefund
    {
        private string orderid;
        private decimal amount;
        private string refundReason;
        /// <summary>
        /// Its member name is Orderid, spelled differently from the order's OrderID, so name-based
        /// matching treats the two as distinct members.
        /// </summary>
        [DataMember]
        public string Orderid
        {
            get
            {
                return this.orderid;
            }
            set
            {
                this.orderid = value;
            }
        }
        [DataMember]
        public decimal Amount
        {
            get
            {
                return this.amount;
            }
            set
            {
                this.amount = value;
            }
        }
        [DataMember]
        public string RefundReason
        {
            get
            {
                return this.refundReason;
            }
            set
            {
                this.refundReason = value;
            }
        }
    }
}
