/*
 * Holds a branch number and name as strings; both carry DataMember.
 */
namespace ObmeNia.Service.Models
{
    using System.Runtime.Serialization;

    public class BaBranch
    {
        [DataMember]
        public string branch_no { get; set; }

        [DataMember]
        public string branch_name { get; set; }
    }
}
