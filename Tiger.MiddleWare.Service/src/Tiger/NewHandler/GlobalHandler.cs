using System.Collections.Generic;

namespace Tiger.NewHandler
{
    /// <summary>
    /// State the service's handlers share: the dates of the functions that expire and the
    /// payment-channel keys.
    /// </summary>
    public static partial class GlobalHandler
    {
        /// <summary>
        /// Function code to the date it stops (e.g. "QRComClPay"); a channel whose code is listed
        /// refuses payments after its date.
        /// </summary>
        public static Dictionary<string, string> Func_date = new Dictionary<string, string>();

        /// <summary>
        /// The payment-channel keys, read from the system options of the same names.
        /// </summary>
        public static PayConfigInfo GetPayConfig()
        {
            return new PayConfigInfo
            {
                alipay_face_private_key = Tiger.MiddleWare.Service.GlobalHelper._Global.GetSysOptionValue("alipay_face_private_key", ""),
                alipay_face_public_key = Tiger.MiddleWare.Service.GlobalHelper._Global.GetSysOptionValue("alipay_face_public_key", ""),
                fuyou_key = Tiger.MiddleWare.Service.GlobalHelper._Global.GetSysOptionValue("fuyou_key", ""),
                leshua_key = Tiger.MiddleWare.Service.GlobalHelper._Global.GetSysOptionValue("leshua_key", "")
            };
        }
    }
}
