/*
 * Plain data holder for three string identifiers; each property is freely settable and
 * unvalidated.
 */
using ObmeNia.Service;

namespace Tiger.MiddleWare.Service.BLL.lib
{
    public class WechatMchInfo
    {
        public string app_id { get; set; }
        public string mch_id { get; set; }
        public string face_mch_id { get; set; }
    }
}
