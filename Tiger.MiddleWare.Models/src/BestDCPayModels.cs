/*
 * Defines data-contract types: a result holding a number, a code and a message, plus three request
 * shapes that each pair one AuthInfo with an array of entries. Only members marked DataMember take
 * part in data-contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    [DataContract]
    public class DCResult
    {
        [DataMember]
        public int RtnNO { get; set; }
        [DataMember]
        public String RtnCode { get; set; }
        [DataMember]
        public String Msg { get; set; }
    }

    #region 价格上传接口需要传递的JSON字符串对象
    [DataContract]
    public class AuthInfo
    {
        [DataMember]
        public string AffiliateNo { get; set; }
        [DataMember]
        public string Password { get; set; }
    }

    [DataContract]
    public class ClassRequest
    {
        /// <summary>
        /// The same AuthInfo type is reused by all three request classes, so a change to it alters
        /// each request's serialized form.
        /// </summary>
        [DataMember]
        public AuthInfo Auth { get; set; }

        [DataMember]
        public AffiliateClass[] ItemClasses { get; set; } 
    }

    [DataContract]
    public class SupplierRequest
    {
        [DataMember]
        public AuthInfo Auth { get; set; }

        [DataMember]
        public AffiliateSupplier[] Suppliers { get; set; }
    }

    [DataContract]
    public class ItemRequest
    {
        [DataMember]
        public AuthInfo Auth { get; set; }

        [DataMember]
        public AffiliateItem[] Items { get; set; }
    }
    #endregion
}
