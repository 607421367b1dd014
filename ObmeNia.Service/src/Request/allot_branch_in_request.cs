/*
 * Records the inbound receipt of an inter-warehouse transfer by running the stored procedure
 * usp_allot_branch_in with the transfer number, received quantity, difference memo, action flag
 * and operator id. The first row's operResult becomes a JSON TigerResult: 1 for nonzero, 2 for
 * zero. An empty result set gives an ERR_NOT_SEARCH_DATA result, and an exception gives a plain
 * error string.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;

namespace ObmeNia.Service.Request
{
    public class allot_branch_in_request : base_achieve_request, IRequest
    {
        /// <summary>
        /// 企业仓库间调拨单编号
        /// </summary>
        public string flow_id
        {
            get;
            set;
        }

        /// <summary>
        /// 商品代码ean
        /// </summary>
        public string item_no
        {
            get;
            set;
        }

        /// <summary>
        /// 入库实数量
        /// </summary>
        public decimal in_qty
        {
            get;
            set;
        }

        /// <summary>
        /// 差异备注
        /// </summary>
        public string diff_memo
        {
            get;
            set;
        }

        /// <summary>
        /// 操作类型（1:采用出库 0：不采用出库）
        /// </summary>
        public string action { get; set; }

        /// <summary>
        /// 调拨单登记
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            try
            {
                // This is a stored procedure name, not SQL text, so the parameter names below must
                // match the procedure's @input_ parameters.
                string sqlStr = "usp_allot_branch_in";

                #region 参数

                List<DbParameter> listPar = new List<System.Data.Common.DbParameter>();
                listPar.Add(Utility.Utility.CreateDbParameter("@input_flow_id", this.flow_id));
                listPar.Add(Utility.Utility.CreateDbParameter("@input_in_qty", this.in_qty));
                listPar.Add(Utility.Utility.CreateDbParameter("@input_diff_memo", this.diff_memo));
                listPar.Add(Utility.Utility.CreateDbParameter("@input_action", this.action));
                listPar.Add(Utility.Utility.CreateDbParameter("@input_oper_id", this.oper_id));

                #endregion

                #region 执行
                // Result is false when the procedure call itself failed, whatever the procedure
                // returned.
                TigerResult<DataSet> result = DataService.ExecuteProcedureDataSet(dbHelper, sqlStr, listPar.ToArray());

                if (result.Result)
                {
                    if (result.Data.Tables.Count > 0)
                    {
                        if (result.Data.Tables[0].Rows.Count > 0)
                        {
                            // Only the first row of the first table is read. For example, an
                            // operResult of 1.00 yields TigerResult<int>(1), and 0 yields
                            // TigerResult<int>(2). A DBNull value makes Convert.ToDecimal throw,
                            // and the catch below handles it.
                            if (Convert.ToDecimal(result.Data.Tables[0].Rows[0]["operResult"]) != decimal.Zero)
                            {
                                return JsonConvert.SerializeObject(new TigerResult<int>(1));//成功
                            }
                            else
                            {
                                return JsonConvert.SerializeObject(new TigerResult<int>(2));//失败
                            }
                        }


                    }
                    // Reached when the call succeeded but returned no table, or a first table with
                    // no rows.
                    TigerResult<int> mResult = new TigerResult<int>(false, "ERR_NOT_SEARCH_DATA");
                    mResult.ErrKey = "ERR_NOT_SEARCH_DATA";
                    return JsonConvert.SerializeObject(mResult);

                }
                else
                {
                    // On a failed call, the data layer's own result is serialized unchanged, so
                    // its error details reach the caller.
                    return JsonConvert.SerializeObject(result);
                }
                #endregion

            }
            catch (Exception ex)
            {
                Logs.Error("allot_branch_in_request：调拨单登记异常", ex.Message);
                // Unlike the other paths, this returns plain text rather than JSON: "ERR_SERVICE",
                // then "e:" and the message, then the suffix constant.
                return string.Format("{0}{1}{2}", "ERR_SERVICE", string.Format("e:{0}", ex.Message), Constant.ERR_SERVICE_SUFFIX);
            }
        }

        public string RequestName()
        {
            // Returns a fixed key for the IRequest interface, independent of any field values.
            return "allot_branch_in";
        }
    }
}
