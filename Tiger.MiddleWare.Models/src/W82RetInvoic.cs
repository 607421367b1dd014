using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 發票開立回應
    /// </summary>
    [DataContract]
    public struct W82RetInvoic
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
        /// 雲端發票置入圖檔
        /// </summary>
        [DataMember]
        public byte[] QrImage { get; set; }
        /// <summary>
        /// 預備廢棄的欄位
        /// </summary>
        [DataMember]
        public string QrImageUrl { get; set; }

        /// <summary>
        /// 雲端發票 : 印製QR Code 圖片資料陣列, QrCode_2 放第1，作第2 ，QrCode 放第3，共3個陣列 
        /// </summary>
        [DataMember]
        public byte[] QrPrintData { get; set; }
    }

}
