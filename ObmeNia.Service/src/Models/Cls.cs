/*
 * Two data models derived from BaseData; BaCls marks its properties with DataMember and nests an
 * array of BaItem entries.
 */
using System.Runtime.Serialization;
using System.Web;

namespace ObmeNia.Service.Models
{
    public class UseCls : BaseData
    {
        public string oper_id { get; set; }
        public string serial_no { get; set; }
        public string Clss { set; get; }
    }

    public class BaCls : BaseData
    {
        [DataMember]
        public int cls_id { get; set; }
        [DataMember]
        public string class_no { get; set; }
        [DataMember]
        public string class_name { get; set; }
        [DataMember]
        public BaItem[] Items { set; get; }
    }
}
