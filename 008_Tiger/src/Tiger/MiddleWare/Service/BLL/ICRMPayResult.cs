using System.Xml.Serialization;

namespace Tiger.MiddleWare.Service.BLL
{
    public class ICRMPayResult
    {

        public long transId { get; set; }
    }
}
