using System;
using System.Runtime.Serialization;

namespace TigerPay.Models
{
    /// <summary>
    /// Reply of the TigerPay service: whether it worked and its message.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TigerPayResult
    {
        [DataMember]
        public bool State { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
