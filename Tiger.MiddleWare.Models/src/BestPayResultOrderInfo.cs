/*
 * Carries the fields of one order record from a payment result: merchant, order and request
 * numbers, date, transaction number, amount, status, encoding type, signature, and response code
 * and description. Every member is a plain property over a private field, with no parsing, checks
 * or computed values.
 */
namespace Tiger.MiddleWare.Models
{
    public class BestPayResultOrderInfo
    {
        private string merchantIdValue;
        private string orderNoValue;
        private string orderReqNoValue;
        /// <summary>
        /// The order date stays a string, so its format is whatever the setter received, and no
        /// date parsing or range check happens here.
        /// </summary>
        private string orderDateValue;
        private string ourTransNoValue;
        /// <summary>
        /// Only the amount is numeric. As a decimal it defaults to 0, so an amount that was never
        /// set reads the same as a real zero, while unset strings read as null.
        /// </summary>
        private decimal transAmtValue;
        private string transStatusValue;
        private string encodeTypeValue;
        /// <summary>
        /// The signature is stored as given, and nothing in this type computes it or checks it
        /// against the other fields.
        /// </summary>
        private string signValue;
        /// <summary>
        /// The response code and description are independent strings, and nothing here checks that
        /// they agree with transStatus.
        /// </summary>
        private string respCodeValue;
        private string respDescValue;
        public string merchantId
        {
            get
            {
                return this.merchantIdValue;
            }
            set
            {
                this.merchantIdValue = value;
            }
        }
        public string orderNo
        {
            get
            {
                return this.orderNoValue;
            }
            set
            {
                this.orderNoValue = value;
            }
        }
        public string orderReqNo
        {
            get
            {
                return this.orderReqNoValue;
            }
            set
            {
                this.orderReqNoValue = value;
            }
        }
        public string orderDate
        {
            get
            {
                return this.orderDateValue;
            }
            set
            {
                this.orderDateValue = value;
            }
        }
        public string ourTransNo
        {
            get
            {
                return this.ourTransNoValue;
            }
            set
            {
                this.ourTransNoValue = value;
            }
        }
        public decimal transAmt
        {
            get
            {
                return this.transAmtValue;
            }
            set
            {
                this.transAmtValue = value;
            }
        }
        public string transStatus
        {
            get
            {
                return this.transStatusValue;
            }
            set
            {
                this.transStatusValue = value;
            }
        }
        public string encodeType
        {
            get
            {
                return this.encodeTypeValue;
            }
            set
            {
                this.encodeTypeValue = value;
            }
        }
        public string sign
        {
            get
            {
                return this.signValue;
            }
            set
            {
                this.signValue = value;
            }
        }
        public string respCode
        {
            get
            {
                return this.respCodeValue;
            }
            set
            {
                this.respCodeValue = value;
            }
        }
        public string respDesc
        {
            get
            {
                return this.respDescValue;
            }
            set
            {
                this.respDescValue = value;
            }
        }
    }
}
