using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// IObmeNia: the operations that ObmeNiaService.AppExecuteAndOmc.cs implements.
    /// </summary>
    public partial interface IObmeNia
    {
        [OperationContract]
        void ObmeNiaUploadLog(Stream stream);

        [OperationContract]
        string AppExecute(Stream stream);

        [OperationContract]
        string OMCGetRegisterInfo();

        [OperationContract]
        string OMCVerifyRegisterInfo(string identity);

        [OperationContract]
        string OMCGetOption(string option_key);

        [OperationContract]
        string OMCGetTemplate(int com_no);

        [OperationContract]
        string GetTemplateByScreenNo(string screen_no);

        [OperationContract]
        string GetDatabaseConnection();

        [OperationContract]
        string OMCDelTemplate(int com_no);

        [OperationContract]
        string OMCAddTemplate(string template_name, int template_type);
    }
}
