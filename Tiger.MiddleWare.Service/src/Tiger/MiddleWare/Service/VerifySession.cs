/*
 * Mutable record of one verification session: serial number, identifiers, edition and an optional
 * refresh time.
 */
using System;

namespace Tiger.MiddleWare.Service
{
    public class VerifySession
    {
        /// <summary>
        /// 狗号
        /// </summary>
        public string serial_no { get; set; }
        public string uuid { get; set; }
        public string user { get; set; }
        public string edition { get; set; }
        /// <summary>
        /// Nullable, so a session can exist without any refresh time.
        /// </summary>
        public DateTime? refresh_datetime { get; set; }
        public string extend_serialnos { get; set; }
    }
}
