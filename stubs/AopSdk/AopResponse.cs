// Stands in for Aop.Api.AopResponse of the Alipay SDK (AopSdk): the common part of every gateway reply.
using Newtonsoft.Json;

namespace Aop.Api
{
    /// <summary>
    /// The fields every gateway reply carries, plus the raw reply text.
    /// </summary>
    public abstract class AopResponse
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("msg")]
        public string Msg { get; set; }

        [JsonProperty("sub_code")]
        public string SubCode { get; set; }

        [JsonProperty("sub_msg")]
        public string SubMsg { get; set; }

        /// <summary>
        /// The reply text as the gateway sent it.
        /// </summary>
        [JsonIgnore]
        public string Body { get; set; }

        /// <summary>
        /// True when the reply carries an error sub-code.
        /// </summary>
        [JsonIgnore]
        public bool IsError
        {
            get { return !string.IsNullOrEmpty(SubCode); }
        }

        /// <summary>
        /// The reply itself when it carries an error sub-code, else null.
        /// </summary>
        [JsonIgnore]
        public AopResponse ErrorResponse
        {
            get { return IsError ? this : null; }
        }
    }
}
