using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// IObmeNia: the operations that ObmeNiaService.Items.cs implements.
    /// </summary>
    public partial interface IObmeNia
    {
        [OperationContract]
        string ObmeNiaGetItem(Stream stream);

        [OperationContract]
        string ObmeNiaGetItemPrice(Stream stream);

        [OperationContract]
        string ObmeNiaReGetItemPrice(Stream stream);
    }
}
