/*
 * Holds the outcome of one payment call: a success flag, the order result, and an error code and
 * message, each a plain get/set property with no validation or link between them.
 */
namespace Tiger.MiddleWare.Models
{
    public class Best2PayResultInfo
    {
        private bool successValue;
        private Best2PayResultOrderInfo resultValue;
        private string errorCodeValue;
        private string errorMsgValue;
        /// <summary>
        /// The public names are lower-case while the backing fields end in Value, so anything that
        /// maps by member name sees success, result, errorCode and errorMsg.
        /// </summary>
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
        public Best2PayResultOrderInfo result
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
    }
}
