/*
 * Reads the scale barcode rules from the posPluFresh table and returns them as a JSON TigerResult
 * of PosPluFreshInfo. Each row's rule column, lowercased, chooses which info field that row's
 * PosPluFreshNO column value fills, and rows with other rule values are ignored. The result fails
 * when no rule "2" row gave a non-empty number, or when an exception occurs, in which case the
 * full exception text becomes the error message.
 */
using System;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;
using Globals.Result;
using Newtonsoft.Json;
using System.Data;

namespace ObmeNia.Service.Request
{
    public class q_fresh_setting_request:base_request, IRequest 
    {
        


        /// <summary>
        /// 得到返回值
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            try
            {
                #region 条码规则

                string strTemp = string.Empty;
                //取得条码规则表数据
                PosPluFreshInfo info = new PosPluFreshInfo();
                // Rows come sorted descending by rule, so when two rows share a rule the later row
                // overwrites the field set by the earlier one.
                TigerResult<DataTable> tempResult = DataService .GetDataForSql<DataTable>(dbHelper ,(@"SELECT * FROM posPluFresh ORDER BY posPlufreshRule DESC"));

                // If the query fails, no field is set and the check below reports the missing
                // setting.
                if (tempResult.Result)
                {
                    foreach (DataRow dr in tempResult.Data.Rows)
                    {
                        // Lowercasing lets the text rule "posplufreshamt" match whatever case it
                        // is stored in.
                        strTemp = dr[DataTableExpand.PosPluFreshRule].ToString().ToLower();

                        if (strTemp == "2")
                        {
                            info.PosPluFreshNO = dr[DataTableExpand.PosPluFreshNO].ToString().Trim();
                        }
                        else if (strTemp == "posplufreshamt")
                        {
                            // Unlike the other fields this value is parsed as an integer, so a
                            // non-numeric value throws and the whole request fails through the
                            // catch.
                            info.PosPluFreshAMT = int.Parse(dr[DataTableExpand.PosPluFreshNO].ToString().Trim());
                        }
                        else if (strTemp == "3")
                        {
                            info.PosPluFreshType = dr[DataTableExpand.PosPluFreshNO].ToString().Trim();
                        }
                        else if (strTemp == "18")
                        {
                            info.PosPluFreshType18 = dr[DataTableExpand.PosPluFreshNO].ToString().Trim();
                        }
                    }
                }

                #endregion

                // Only the rule "2" value is required; the amount and type fields may stay unset
                // and are still returned.
                if (string.IsNullOrEmpty(info.PosPluFreshNO))
                {
                    TigerResult<PosPluFreshInfo> rs = new TigerResult<PosPluFreshInfo>() { Result = false, ErrMessage = "没有秤码设置" };
                    return JsonConvert.SerializeObject(rs);
                }
                else
                {
                    TigerResult<PosPluFreshInfo> rs = new TigerResult<PosPluFreshInfo>() { Result = true, Data = info };
                    return JsonConvert.SerializeObject(rs);
                }
            }
            catch (Exception ex)
            {
               TigerResult<PosPluFreshInfo> rs = new TigerResult<PosPluFreshInfo>() { Result = false, ErrMessage = ex.ToString() };
                return JsonConvert.SerializeObject(rs);
            }
        }

        public string RequestName()
        {
            return "q_fresh_setting_request";
        }
    }
}
