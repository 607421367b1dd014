/*
 * Result object holding a success flag, an integer error code and an error message.
 */
namespace Tiger.MiddleWare.Service
{
    public class TigerResult
    {
        public bool Result { get; set; }
        /// <summary>
        /// Shares storage with Code, so setting either changes both.
        /// </summary>
        public int ErrKey { get; set; }
        public string ErrMessage { get; set; }

        /// <summary>
        /// 错误码（同 ErrKey）
        /// </summary>
        public int Code { get { return ErrKey; } set { ErrKey = value; } }

        /// <summary>
        /// 错误信息（同 ErrMessage）
        /// </summary>
        public string ErrorMessage { get { return ErrMessage; } set { ErrMessage = value; } }
    }
}
