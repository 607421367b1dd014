/*
 * Holds the outcome of a payment call with a success flag, an order result, an error code and
 * message, plus a refund flag. The properties only store and return their fields, and nothing here
 * ties success to whether a result or an error is present.
 */
namespace Tiger.MiddleWare.Models
{
    public class BestPayResultInfo
    {
        private bool successValue;
        private BestPayResultOrderInfo resultValue;
        private string errorCodeValue;
        private string errorMsgValue;
        private BestRefundFlag refundFlagValue;
        public bool success
        {
            get
            {
                return this.successValue;
            }
            set
            {
                this.successValue = value;
            }
        }
        public BestPayResultOrderInfo result
        {
            get
            {
                return this.resultValue;
            }
            set
            {
                this.resultValue = value;
            }
        }
        public string errorCode
        {
            get
            {
                return this.errorCodeValue;
            }
            set
            {
                this.errorCodeValue = value;
            }
        }
        public string errorMsg
        {
            get
            {
                return this.errorMsgValue;
            }
            set
            {
                this.errorMsgValue = value;
            }
        }
        /// <summary>
        /// The refund flag is stored next to the result as given, and nothing here derives it from
        /// the other fields.
        /// </summary>
        public BestRefundFlag refundFlag
        {
            get
            {
                return this.refundFlagValue;
            }
            set
            {
                this.refundFlagValue = value;
            }
        }
    }
}
