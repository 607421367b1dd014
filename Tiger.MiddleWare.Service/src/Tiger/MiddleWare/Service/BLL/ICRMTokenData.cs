namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// The data of the ICRM getToken reply.
    /// </summary>
    public class ICRMTokenData
    {
        /// <summary>
        /// 访问令牌
        /// </summary>
        public string token { get; set; }
    }
}
