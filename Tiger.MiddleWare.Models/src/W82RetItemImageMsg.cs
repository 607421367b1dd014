using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 系統商品照片
    /// </summary>
    [DataContract]
    public struct W82RetItemImageMsg
    {
        /// <summary>
        /// 回應訊息
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// 設定成功勾選，單純使用uri成功還是勾選
        /// </summary>
        [DataMember]
        public bool State { get; set; }

        /// <summary>
        /// 是否有找到圖檔
        /// </summary>
        [DataMember]
        public bool ExistsImage { get; set; }
        /// <summary>
        /// 商品圖1
        /// </summary>
        [DataMember]
        public byte[] Image1Value { get; set; }
        /// <summary>
        /// 商品圖2
        /// </summary>
        [DataMember]
        public byte[] Image2Value { get; set; }
        /// <summary>
        /// 商品圖3
        /// </summary>
        [DataMember]
        public byte[] Image3Value { get; set; }
        /// <summary>
        /// 商品圖4
        /// </summary>
        [DataMember]
        public byte[] Image4Value { get; set; }
        /// <summary>
        /// 商品圖最後異動時間(yyyyMMddHHmmss)
        /// </summary>
        [DataMember]
        public string UpdateTime { get; set; }
    }
}
