using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// IObmeNia: the operations that ObmeNiaService.VipAndRefundQuery.cs implements.
    /// </summary>
    public partial interface IObmeNia
    {
        [OperationContract]
        string ObmeNiaRefundQuery(Stream stream);

        [OperationContract]
        string ObmeNiaGetVipInfo(Stream stream);

        [OperationContract]
        string ObmeNiaEnableVipInfo(Stream stream);

        [OperationContract]
        string ObmeNiaGetSaveCardInfo(Stream stream);

        [OperationContract]
        string ObmeNiaGetItemBags(Stream stream);
    }
}
