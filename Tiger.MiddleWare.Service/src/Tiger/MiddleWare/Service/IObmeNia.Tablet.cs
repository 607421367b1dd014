using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// IObmeNia: the operations that ObmeNiaService.Tablet.cs implements.
    /// </summary>
    public partial interface IObmeNia
    {
        [OperationContract]
        string ObmeNiaInit(Stream stream);

        [OperationContract]
        string ObmeNiaAddPayFlow(Stream stream);

        [OperationContract]
        string ObmeNiaSmileInit(Stream stream);

        [OperationContract]
        string ObmeNiaGetPaymentDesc(Stream stream);

        [OperationContract]
        string ObmeNiaWechatfaceInit(Stream stream);

        [OperationContract]
        string ObmeNiaGetMiddleWareVersion(Stream stream);

        [OperationContract]
        string ObmeNiaWechatfaceReport(Stream stream);

        [OperationContract]
        string ObmeNiaGetOrderDetails(Stream stream);
    }
}
