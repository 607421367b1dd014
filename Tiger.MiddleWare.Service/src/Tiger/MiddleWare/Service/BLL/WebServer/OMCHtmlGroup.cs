/*
 * Pairs a self-service POS type with an HTML name, as a plain data holder with no behavior.
 */
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.BLL.WebServer
{
    public class OMCHtmlGroup
    {
        public SelfPosType SelfPosType
        {
            get;
            set;
        }

        public string HtmlName
        {
            get;
            set;
        }
    }
}
