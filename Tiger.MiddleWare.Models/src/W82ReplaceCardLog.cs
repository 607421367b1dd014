using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 換卡紀錄
    /// </summary>
    [DataContract]
    public struct W82ReplaceCardLog
    {
        /// <summary>
        /// 舊卡號碼
        /// </summary>
        [DataMember]
        public string old_card_ID { get; set; }
        /// <summary>
        /// 新卡號碼
        /// </summary>
        [DataMember]
        public string new_card_ID { get; set; }
        /// <summary>
        /// 操作時間
        /// </summary>
        [DataMember]
        public string oper_date { get; set; }
    }
}
