using System;
using System.Collections.Generic;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// Typed form of TempVerifysignEntity without SerialNo. Filling it from the temp shape means
    /// parsing the string time into a DateTime.
    /// </summary>
    public class VerifysignEntity
    {
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime LastUpdateDateTime { get; set; }

        /// <summary>
        /// 机器集合
        /// </summary>
        public List<string> Machinerys { get; set; }

        /// <summary>
        /// 模块,套件
        /// </summary>
        public List<OcsInfo> OcsInfos { get; set; }

        /// <summary>
        /// 狗号
        /// </summary>
        public string extend_serialnos { get; set; }
    }
}
