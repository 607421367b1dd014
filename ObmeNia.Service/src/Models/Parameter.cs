/*
 * Carries two strings, request and param, both marked DataMember so that data-contract
 * serialization reads and writes them.
 */
using System.Runtime.Serialization;


namespace ObmeNia.Service.Models
{
    [DataContract]
    public class Parameter  
    {
        [DataMember]
        public string request { get; set; }
        [DataMember]
        public string param { get; set; }
    }
}
