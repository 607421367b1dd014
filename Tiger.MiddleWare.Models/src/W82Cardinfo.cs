/*
 * Card record for data-contract serialization, with every field a DataMember: identifier, name and
 * mobile strings, four decimal amounts, a password string, then a State flag and a Message.
 */
using System.Data.SqlClient;
using System.Runtime.Serialization;
namespace Tiger.MiddleWare.Models
{
    [DataContractAttribute]
    public struct W82Cardinfo
    {
        [DataMember]
        public string CardID;
        [DataMember]
        public string VipName;
        [DataMember]
        public string MobileNo;
        [DataMember]
        public decimal CurrAmont;
        [DataMember]
        public decimal LjAmount;
        [DataMember]
        public decimal CrAmount;
        [DataMember]
        public decimal JlAmount;
        [DataMember]
        public string LqbPass;
        /// <summary>
        /// Being a struct, a value left unset holds State false and null strings.
        /// </summary>
        [DataMember]
        public bool State;
        [DataMember]
        public string Message;
    }
    
}
