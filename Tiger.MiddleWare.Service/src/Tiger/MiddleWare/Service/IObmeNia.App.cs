using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// IObmeNia: the operations that ObmeNiaService.App.cs implements.
    /// </summary>
    public partial interface IObmeNia
    {
        [OperationContract]
        string ObmeNiaGetLoginUser(Stream stream);

        [OperationContract]
        string ObmeNiaGetBanner(Stream stream);

        [OperationContract]
        string ObmeNiaGetIsCheckItem(Stream stream);

        [OperationContract]
        string GetNewPackageInfo(Stream stream);

        [OperationContract]
        Stream GetNewPackageContent(string packageGuid);

        [OperationContract]
        void ObmeNiaWriteErrLog(Stream stream);

        [OperationContract]
        string ObmeNiaSheetEdit(Stream stream);

        [OperationContract]
        string ObmeNiaSheetApprove(Stream stream);
    }
}
