using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// IObmeNia: the operations that ObmeNiaService.Transfer.cs implements.
    /// </summary>
    public partial interface IObmeNia
    {
        [OperationContract]
        Stream transfer_http(Stream stream);

        [OperationContract]
        TrasferResp get_transfer_http_result(string token);
    }
}
