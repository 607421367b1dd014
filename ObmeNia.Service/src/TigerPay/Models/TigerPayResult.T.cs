using System;
using System.Runtime.Serialization;

namespace TigerPay.Models
{
    /// <summary>
    /// Reply of the TigerPay service carrying a result value.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TigerPayResult<T> : TigerPayResult
    {
        public TigerPayResult()
        {
        }

        public TigerPayResult(T result, bool state, string message)
        {
            Result = result;
            State = state;
            Message = message;
        }

        [DataMember]
        public T Result { get; set; }
    }
}
