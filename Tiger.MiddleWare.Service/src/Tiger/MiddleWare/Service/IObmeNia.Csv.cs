using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// IObmeNia: the operations that ObmeNiaService.Csv.cs implements.
    /// </summary>
    public partial interface IObmeNia
    {
        [OperationContract]
        Stream GenerateCsvBySql(Stream stream);
    }
}
