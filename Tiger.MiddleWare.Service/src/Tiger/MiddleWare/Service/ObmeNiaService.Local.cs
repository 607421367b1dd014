using System;
using System.Data.SqlClient;
using System.Text;
using ZaldeRix;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 本地商品检索与审方单据
    /// </summary>
    public partial class ObmeNiaService
    {
        /// <summary>
        /// 编码检索商品: success, msg and the item rows (PriceHandler.ReGetItemPrice).
        /// </summary>
        private object GetLocalItem(string userCode, string itemCode, string branchNo, string applyCode)
        {
            object itemInfo = null;
            if (PriceHandler.ReGetItemPrice(itemCode, applyCode, branchNo, ref itemInfo))
            {
                return new { success = true, msg = "检索成功", itemInfo = itemInfo };
            }
            return new { success = false, msg = "未查询到商品信息" };
        }

        /// <summary>
        /// 审方单据修改: forwarded to the review server (t_sys_config.approve_url, as OrderApprove).
        /// </summary>
        private object AppSheetEdit(string patientName, string doctorName, string surveyID, string recordID, string verifierType, string remake, string patientType, bool sendClient, string sheetData)
        {
            object url = GlobalHelper._Global.GetDBHelper().ExecuteScalar("select approve_url from t_sys_config");
            if (url == null || url.ToString() == "")
            {
                return new { ISState = false, Message = "未配置审核服务地址!" };
            }
            string body = new { patientName, doctorName, surveyID, recordID, verifierType, remake, patientType, sendClient, sheetData }.ToJson();
            string reply = HttpHelper.JsonPostWebRequest(url.ToString().Trim().TrimEnd('/') + "/AppSheetEdit", body, Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
            return new { ISState = reply.Contains("true"), Message = reply };
        }

        /// <summary>
        /// 审方记录审批通过: the record is written to t_sheet_approve (what OrderApprove reads as approved).
        /// </summary>
        private object AppSheetApprove(string doctorName, string surveyID, bool sendClient, string recordID)
        {
            GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("INSERT INTO t_sheet_approve (sheet_no) VALUES (@sheet_no)", new SqlParameter("@sheet_no", recordID));
            return new { ISState = true, Message = "审批成功" };
        }
    }
}
