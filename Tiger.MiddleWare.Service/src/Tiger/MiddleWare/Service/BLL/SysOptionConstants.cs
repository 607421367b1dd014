namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 系统参数编号: the system option ids the self-service POS registration reads.
    /// </summary>
    public static class SysOptionConstants
    {
        /// <summary>
        /// 考勤地址: the attendance service address (when set, OMC terminals are told of
        /// registration changes).
        /// </summary>
        public const string ATTENDENCE_URL = "ATTENDENCE_URL";
    }
}
