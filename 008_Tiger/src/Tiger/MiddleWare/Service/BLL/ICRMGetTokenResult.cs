using System.Collections.Generic;

namespace Tiger.MiddleWare.Service.BLL
{
    public class ICRMGetTokenResult
    {

        public string securityToken { get; set; }


        public string errCode { get; set; }

        public string errText { get; set; }



        public List<ICRMCardResult> memberList { get; set; }
    }


}
