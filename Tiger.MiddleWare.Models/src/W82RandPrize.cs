/*
 * Serializable struct with branch, flow number, two decimal amounts and vipType; each field is a
 * DataMember sent under its field name.
 */
using System.Data.SqlClient;
using System.Runtime.Serialization;
namespace Tiger.MiddleWare.Models
{
    [DataContractAttribute]
    public struct W82RandPrize
    {
        [DataMember]
        public string BranchNo;
        [DataMember]
        public string FlowNo;
        [DataMember]
        public decimal Amount;
        [DataMember]
        public string vipType;
        [DataMember]
        public decimal PayAmount;
    }
    
}
