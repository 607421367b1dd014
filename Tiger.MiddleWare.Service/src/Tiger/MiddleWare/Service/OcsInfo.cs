/*
 * Holds one module entry's version, integer points and validity period, the period kept as text.
 */
using System;

namespace Tiger.MiddleWare.Service
{
    public class OcsInfo
    {
        public string Version { get; set; }
        public int Points { get; set; }
        
        /// <summary>
        /// 有效期
        /// </summary>
        public string ValidateDateTime { get; set; }
    }
}
