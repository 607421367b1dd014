namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 监控/模板接口的返回结构
    /// </summary>
    public class MonitoerInfo
    {
        /// <summary>
        /// 返回结果：state "1" 成功，"0" 失败
        /// </summary>
        public class MonitoerResult
        {
            public string state { get; set; }

            public string message { get; set; }

            /// <summary>
            /// 置为失败，错误信息取错误类别的名称
            /// </summary>
            public void ChangeToError(ErrorMessage error)
            {
                state = "0";
                message = error.ToString();
            }
        }
    }
}
