namespace ObmeNia.Service.Request
{
    /// <summary>
    /// A request's reply: success, code and message.
    /// </summary>
    public class TResult
    {
        public TResult(bool result, int code, string message)
        {
            Result = result;
            Code = code;
            Message = message;
        }

        public bool Result { get; set; }

        public int Code { get; set; }

        public string Message { get; set; }
    }
}
