using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// IObmeNia: the operations that ObmeNiaService.OmcTotals.cs implements.
    /// </summary>
    public partial interface IObmeNia
    {
        [OperationContract]
        string get_omc_ps_amount_total(string type, string date_period, string branch_no, string branch_list, string identity);

        [OperationContract]
        string get_omc_sale_amt_total(string type, string date_period, string branch_no, string branch_list, string identity, string oper_id);

        [OperationContract]
        string get_omc_vip_count(string type, string date_period, string branch_no, string branch_list, string identity);

        [OperationContract]
        string get_omc_sale_item_total(string type, string date_period, string branch_no, string branch_list, string identity);

        [OperationContract]
        string get_omc_sale_cls_total(string type, string date_period, string branch_no, string branch_list, string identity);

        [OperationContract]
        string get_omc_price_show(int template_no, int page, int pagesize, string branch_no, string display_spec_price, string identity);

        [OperationContract]
        string SendovoparkData(Stream stream);

        [OperationContract]
        byte[] IxdenexActionBackByte(Stream stream);
    }
}
