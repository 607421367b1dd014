using System.Collections.Generic;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// String-typed form of VerifysignEntity that also carries SerialNo. LastUpdateDateTime stays
    /// as text here and has to be parsed before it is compared.
    /// </summary>
    public class TempVerifysignEntity
    {
        public string SerialNo { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public string LastUpdateDateTime { get; set; }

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
