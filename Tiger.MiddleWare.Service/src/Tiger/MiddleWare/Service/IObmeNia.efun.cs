using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// IObmeNia: the operations that ObmeNiaService.efun.cs implements.
    /// </summary>
    public partial interface IObmeNia
    {
        [OperationContract]
        string OMCSetTemplate(Stream stream);

        [OperationContract]
        string OMCGetTemplates();

        [OperationContract]
        string OMCGetItems(int pageIndex, int pageSize, string sqlWhere);

        [OperationContract]
        string GetItemFulls(int pageIndex, int pageSize, string sqlWhere);

        [OperationContract]
        string OMCGetItemClass();

        [OperationContract]
        string OMCAddTmeplateItem(Stream stream);

        [OperationContract]
        string OMCGetTemplateProperty(string template_no);

        [OperationContract]
        string OMCGetBoothInfo(string screen_no);

        [OperationContract]
        string OMCGeImage(int image_no);

        [OperationContract]
        string OMCDelOption(string option_key);

        [OperationContract]
        string OMCSetOption(Stream stream);
    }
}
