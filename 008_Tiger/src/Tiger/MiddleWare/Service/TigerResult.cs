namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// Outcome of a service call. Result carries success; ErrKey and ErrMessage describe the
    /// failure.
    /// </summary>
    public class TigerResult
    {
        public bool Result { get; set; }
        public int ErrKey { get; set; }
        public string ErrMessage { get; set; }
    }
}
