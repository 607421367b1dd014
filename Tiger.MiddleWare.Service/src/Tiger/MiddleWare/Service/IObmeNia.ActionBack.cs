using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// IObmeNia: the operations that ObmeNiaService.ActionBack.cs implements.
    /// </summary>
    public partial interface IObmeNia
    {
        [OperationContract]
        string TigerActionBackJson(Stream stream);

        [OperationContract]
        string TigerActionBackStr(Stream stream);

        [OperationContract]
        W82NewRetMsg GetMonitoerData(Stream stream);
    }
}
