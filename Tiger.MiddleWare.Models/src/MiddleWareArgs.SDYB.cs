namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// The settings of the medical-insurance (SDYB) link the service reads.
    /// </summary>
    public partial class MiddleWareArgs
    {
        /// <summary>
        /// 医保平台地址 (the request names are appended to it).
        /// </summary>
        public string UrlPath { get; set; }

        /// <summary>
        /// 机构编号
        /// </summary>
        public string JgID { get; set; }

        /// <summary>
        /// 机器编号 (the operator id sent with each request).
        /// </summary>
        public string MacId { get; set; }
    }
}
