/*
 * Models one enumeration entry as a string value paired with its display text, both marked
 * DataMember.
 */
using System.Runtime.Serialization;

namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 枚举基础模型。
    /// </summary>
    public class BaEnum: BaseData
    {
        [DataMember] public string value { get; set; }
        [DataMember] public string text { get; set; }
        public BaEnum() : base()
        {
        }
    }
}
