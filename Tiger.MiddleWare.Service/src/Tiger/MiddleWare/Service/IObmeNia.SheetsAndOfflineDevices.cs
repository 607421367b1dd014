using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// IObmeNia: the operations that ObmeNiaService.SheetsAndOfflineDevices.cs implements.
    /// </summary>
    public partial interface IObmeNia
    {
        [OperationContract]
        string ObmeNiaSheetQuery(Stream stream);

        [OperationContract]
        string ObmeNiaSheetDetailQuery(Stream stream);

        [OperationContract]
        string ObmeNiaSheetItemQuery(Stream stream);

        [OperationContract]
        string CheckOfflineDevice(Stream stream);

        [OperationContract]
        string GetOfflineDevice(Stream stream);

        [OperationContract]
        string AddOfflineDevice(Stream stream);

        [OperationContract]
        string DelOfflineDevice(Stream stream);
    }
}
