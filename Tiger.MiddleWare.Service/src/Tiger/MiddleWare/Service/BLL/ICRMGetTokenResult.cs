using System.Collections.Generic;

namespace Tiger.MiddleWare.Service.BLL
{
    public class ICRMGetTokenResult
    {

        public string securityToken { get; set; }


        public string errCode { get; set; }

        public string errText { get; set; }



        public List<ICRMCardResult> memberList { get; set; }

        /// <summary>
        /// 返回码 ("100600" is success) and its text, as the gateway's replies name them.
        /// </summary>
        public string errorCode { get; set; }

        public string errorMsg { get; set; }

        /// <summary>
        /// The getToken reply's data (the access token).
        /// </summary>
        public ICRMTokenData data { get; set; }
    }


}
