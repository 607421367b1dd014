namespace ObmeNia.Service.SqlScript
{
    /// <summary>
    /// Error keys, messages and the JSON reply template of the warehouse requests.
    /// </summary>
    public static class ApiResult
    {
        /// <summary>
        /// JSON reply of a failed request: {0} the error key, {1} the message, {2} the reason code.
        /// </summary>
        public const string UnLogicTemplate = "{{\"Result\":false,\"ErrKey\":\"{0}\",\"ErrMessage\":\"{1}\",\"Tag\":\"{2}\"}}";

        /// <summary>
        /// Error key of a database failure.
        /// </summary>
        public const string DBException = "DBException";

        /// <summary>
        /// Message of a database failure: {0} the database's message.
        /// </summary>
        public const string DBExceptionTemplate = "执行数据库语句时发生错误：{0}";

        /// <summary>
        /// Reason code sent with a failed request.
        /// </summary>
        public const string MetohdNameNoExist = "MethodNameNoExist";

        public const string ApiPostError = "提交的数据不正确";

        public const string SheetDetailValue = "单据明细不能为空";

        /// <summary>
        /// {0} the item's sub-number.
        /// </summary>
        public const string ItemSubValue = "商品{0}不存在";

        /// <summary>
        /// {0} the item's sub-number.
        /// </summary>
        public const string RealQtyValue = "商品{0}的数量不正确";

        public const string SheetSaveFailBegin = "单据";

        public const string SheetSaveFailEnd = "保存失败";
    }
}
