/*
 * Holds one banner image record as a plain data object: an integer number, an image identifier,
 * the raw image bytes, a name and a screen type. Each value sits behind a get/set property that
 * stores and returns it unchanged, with no validation.
 */
using System;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    public class TigerSelfBannerInfo
    {
        //自动流水号
        private int flowId;
        public int flow_id
        {
            get { return flowId; }
            set { flowId = value; }
        }
        //图片ID
        private string imgGuid;
        public string img_guid
        {
            get { return imgGuid; }
            set { imgGuid = value; }
        }
        //图片内容
        private byte[] imgVal;
        /// <summary>
        /// The getter and setter pass the same array reference through without copying it. A caller
        /// who changes the returned array therefore changes this object's image content.
        /// </summary>
        public byte[] img_val
        {
            get { return imgVal; }
            set { imgVal = value; }
        }
        //图片名称
        private string imgName;
        public string img_name
        {
            get { return imgName; }
            set { imgName = value; }
        }
        //副屏类型
        private string screenType;
        public string screen_type
        {
            get { return screenType; }
            set { screenType = value; }
        }
    }
}
