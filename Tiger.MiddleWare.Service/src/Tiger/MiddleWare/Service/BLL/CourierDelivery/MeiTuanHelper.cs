/*
 * Keeps a product list and stock levels in step with a remote HTTP service for one branch. Each
 * sync sorts its request parameters by name, joins them into a query string and appends an MD5
 * signature made from that string and app_secret. SyncItem pages through the remote item list and
 * writes each item's first SKU id back through a parameterised database update. SyncStock posts
 * rows read from a database table as JSON. Both methods loop by sleeping and calling themselves,
 * so they hold the calling thread until an exception is logged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using System.Data.SqlClient;

namespace Tiger.MiddleWare.Service.BLL.CourierDelivery
{
    class MeiTuanHelper
    {
        /// <summary>
        /// Sent as the app_id parameter of every request.
        /// </summary>
        public object app_id;
        /// <summary>
        /// Used only when building the signature hash, so it is never sent in the request itself.
        /// </summary>
        public object app_secret;

        /// <summary>
        /// Maps a branch number to the value sent as order_id; an unknown branch throws inside the
        /// try blocks, which logs the error and ends that sync.
        /// </summary>
        public Dictionary<string, string> shops;
        /// <summary>
        /// Only code inside this class can create an instance, which starts with empty credentials
        /// and no branches.
        /// </summary>
        private MeiTuanHelper()
        {
            app_id = "";
            app_secret = "";
            shops = new Dictionary<string, string>();
        }

        public static string GenerateTimeStamp()
        {
            // Rounds the elapsed time to whole seconds since 1970-01-01 UTC, for example 1.6 s
            // past the epoch gives "2".
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        /// <summary>
        /// page is sent as the offset value, so the second request sends offset=1, not 200.
        /// </summary>
        public void SyncItem(string branch_no, int page = 0)
        {
            try
            {
                Dictionary<string, string> dispatchJson = new Dictionary<string, string>();
                dispatchJson.Add("app_id", Convert.ToString(app_id));
                dispatchJson.Add("charge_id", "");
                dispatchJson.Add("app_poi_code", "");
                dispatchJson.Add("order_id", shops[branch_no]);
                dispatchJson.Add("offset", page.ToString());
                dispatchJson.Add("limit", "200");
                string jsondata = "";
                List<app_item_info> itemList;
                // Sorting makes the signed string the same on every call: app_id, app_poi_code,
                // charge_id, limit, offset, order_id.
                foreach (string str in dispatchJson.Keys.OrderBy(k => k))
                {
                    {
                        // Adds "&" only between pairs, so the string has no leading separator.
                        if (!string.IsNullOrEmpty(jsondata))
                        {
                            jsondata += "&";
                        }
                    }
                    jsondata += string.Format("{0}={1}", str, dispatchJson[str]);
                }
                // The hash covers the joined pairs, a separator and the secret, and is appended
                // after the signature marker.
                jsondata = jsondata + "{sig_param}" + MD5Helper.GetMD5HashFromByte(Encoding.UTF8.GetBytes(jsondata + "{secret_separator}" + app_secret));
                itemList = JsonTools.JavaJsonToObject<List<app_item_info>>(HttpHelper.GetHttp("{item_list_url}" + jsondata, true));
                if (itemList.Count > 0)
                {
                    string updateSql = "{update_item_sql}";
                    foreach (app_item_info item in itemList)
                    {
                        // Takes the first SKU of each item; an item with no SKUs throws and stops
                        // the whole sync.
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(updateSql, new SqlParameter[] { new SqlParameter("{sku_param}", item.skus.First().sku_id), new SqlParameter("{food_code_param}", item.app_food_code) });
                    }
                }
                // A full page of 200 suggests more items, so the next page is fetched straight
                // away.
                if (itemList.Count == 200)
                {
                    SyncItem(branch_no, page + 1);
                }
                else
                {
                    // Blocks this thread for five hours, then restarts the scan from the first
                    // page.
                    Thread.Sleep(TimeSpan.FromHours(5));
                    SyncItem(branch_no, 0);
                }
            }
            catch (Exception ex)
            {
                // After any failure nothing is rescheduled, so item syncing stops until it is
                // called again.
                GlobalHelper._Global.WriterErrorLogToDataBase("SyncItem", ex.ToString());
            }

        }

        /// <summary>
        /// 门店库存同步接口
        /// </summary>
        /// <param name="branch_no"></param>
        public void SyncStock(string branch_no)
        {
            try
            {
                Dictionary<string, string> dispatchJson = new Dictionary<string, string>();
                dispatchJson.Add("app_id", Convert.ToString(app_id));
                dispatchJson.Add("charge_id", "");
                dispatchJson.Add("app_poi_code", "");
                dispatchJson.Add("order_id", shops[branch_no]);
                string deviceql = "select * from tiger_Deviceservice_GongPing_MeiTuan";

                DataTable deviceDt = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(deviceql, new SqlParameter("@thisID", "coffee"),
                    new SqlParameter("@thistype", "2")).Tables[0];
                List<object> painkClorList = new List<object>();
                foreach (DataRow dr in deviceDt.Rows)
                {
                    // The trimmed detail_no of each row fills both the article number and the
                    // single SKU id.
                    painkClorList.Add(new { f_art_no = dr["detail_no"].ToString().Trim(), items = new List<object> { new { sku_id = dr["detail_no"].ToString().Trim() } } });
                }
                // The JSON list becomes a fifth parameter and is signed along with the others.
                dispatchJson.Add("stocks", JsonTools.JavaObjectToJson(painkClorList));

                string jsondata = "";
                foreach (string str in dispatchJson.Keys.OrderBy(k => k))
                {
                    if (!string.IsNullOrEmpty(jsondata))
                    {
                        jsondata += "&";
                    }
                    jsondata += string.Format("{0}={1}", str, dispatchJson[str]);
                }
                jsondata = jsondata + "{sig_param}" + MD5Helper.GetMD5HashFromByte(Encoding.UTF8.GetBytes(jsondata + "{secret_separator}" + app_secret));
                string result = "";
                HttpHelper.PostWebRequest("{stock_update_url}", jsondata, Encoding.UTF8, ref result, true);
                // Any reply except the expected success text is logged, but the hourly loop keeps
                // going.
                if (result != "{success_result}")
                {
                    GlobalHelper._Global.WriterErrorLogToDataBase("MeiTuanInterfaceSix", "SyncStock " + result);
                }
                // Repeats the full stock post once an hour.
                Thread.Sleep(TimeSpan.FromHours(1));
                SyncStock(branch_no);
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("MeiTuanInterfaceSix", "SyncStock " + ex.ToString());
            }
        }

        /// <summary>
        /// Shape of each element in the item-list reply.
        /// </summary>
        internal class app_item_info
        {
            public string app_food_code { get; set; }
            /// <summary>
            /// sku信息
            /// </summary>
            public List<skus> skus { get; set; }
        }

        internal class skus
        {
            /// <summary>
            ///  第三方SKU ID（第三方系统设置，建议最长为64个字符，可以数字，字母和下划线 组合，请确保在门店内唯一）
            /// </summary>
            public string sku_id { get; set; }

            public string stock { get; set; }
        }
    }
}
