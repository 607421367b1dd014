using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 手机APP/OMC终端的REST服务契约（/App/），由 ObmeNiaService 实现。
    /// Every operation here is one that ObmeNiaService marks with a [WebInvoke]/[WebGet] template; the
    /// templates themselves stay on the implementing methods, which WCF reads as operation behaviours.
    /// The operations are split over IObmeNia.*.cs, one file per implementing ObmeNiaService file.
    /// </summary>
    [ServiceContract]
    public partial interface IObmeNia
    {
        [OperationContract]
        bool OpenState();

        [OperationContract]
        string EditPayParameter(Stream stream);

        [OperationContract]
        string CheckState(Stream stream);
    }
}
