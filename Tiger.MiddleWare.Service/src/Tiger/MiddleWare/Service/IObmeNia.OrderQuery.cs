using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// IObmeNia: the operations that ObmeNiaService.OrderQuery.cs implements.
    /// </summary>
    public partial interface IObmeNia
    {
        [OperationContract]
        string ObmeNiaQuery(Stream stream);
    }
}
