/*
 * Two-field serializable reply: a State flag and the Msg text.
 */
using System.Data.SqlClient;
using System.Runtime.Serialization;
namespace Tiger.MiddleWare.Models
{
    [DataContractAttribute]
    public struct W82RetMsg
    {
        [DataMember]
        public bool State;
        [DataMember]
        public string Msg;
    }
}
