using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// IObmeNia: the operations that ObmeNiaService.MonitoerCenter.cs implements.
    /// </summary>
    public partial interface IObmeNia
    {
        [OperationContract]
        string get_omc_branch_info(string option_key);

        [OperationContract]
        string get_omc_purchase_order(string date_period, string branch_no, string branch_list, string identity);

        [OperationContract]
        string get_omc_pay_way(string date_period, int top, string branch_no, string branch_list, string identity, string oper_id);

        [OperationContract]
        string get_omc_branch_sale(string date_period, int top, string branch_no, string branch_list, string identity);

        [OperationContract]
        string get_omc_guest_total(string type, string date_period, string branch_no, string branch_list, string identity);

        [OperationContract]
        string get_omc_guest_hour_total(string date_period, string branch_no, string branch_list, string identity);

        [OperationContract]
        string get_omc_guest_vip_compare_total(string type, string flag, string date_period, string branch_no, string branch_list, string identity);

        [OperationContract]
        string get_omc_yh_total(string type, string date_period, string branch_no, string branch_list, string identity);

        [OperationContract]
        string get_omc_ps_total(string type, string date_period, string branch_no, string branch_list, string identity);
    }
}
