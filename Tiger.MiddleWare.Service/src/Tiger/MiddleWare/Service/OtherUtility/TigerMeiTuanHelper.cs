/*
 * Keeps a store database in step with MeiTuan takeaway shops. Start launches background loops that
 * pull each shop's item list into local tables, push stock levels to an HTTP gateway, and
 * re-submit items to restore their listing. GetItem, UploadStock and the public RepareItem walk
 * the rows of meituanwm_shop, or every shop when branch_no is empty. They pass each shop to
 * SycnItem, SyncStockNew or the private RepareItem. State between runs lives in the database:
 * system options for scheduling, the shop row's saleflow_com_no and inout_sheet_no cursors, and a
 * meituanwm_upload_stockinout row per uploaded shop. Errors are logged to the database instead of
 * being rethrown by the public methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using System.Threading;
using System.Security.Cryptography;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Tiger.MiddleWare.Service.OtherUtility
{
    public class TigerMeiTuanHelper
    {
        private static Object locker;

        static TigerMeiTuanHelper()
        {
            locker = new Object();
        }

        public static void Start()
        {
            try
            {
                // Nothing is started unless the option is exactly "1"; any other value, including
                // the empty default, returns at once.
                if (GlobalHelper._Global.GetSysOptionValue("meituan_sync_start", "") != "1")
                {
                    //如果没有开启美团同步，则直接返回
                    return;
                }

                // The value is parsed as whole minutes inside the upload thread on every pass, so
                // a non-numeric or empty value makes int.Parse throw there, outside the try/catch
                // of Start.
                string meituan_sync_time = GlobalHelper._Global.GetSysOptionValue("meituan_sync_time", "");


                //开启上传库存同步线程
                Thread thread1 = new Thread(() =>
                {
                    while (true)
                    {
                        // Incremental pass: isAll false keeps the stored cursors, and process
                        // false means no delayed second pass.
                        UploadStock("", false, false);
                        Thread.Sleep(TimeSpan.FromMinutes(int.Parse(meituan_sync_time)));
                    }
                });
                thread1.Start();

                //开启下载店内码同步线程
                Thread thread3 = new Thread(() =>
                {
                    while (true)
                    {
                        // With isall false, only shops whose item_update_time reads as an empty
                        // string are synced.
                        GetItem("", false);
                        Thread.Sleep(TimeSpan.FromHours(3));
                    }
                });
                thread3.Start();

                //开启每日全量同步线程
                Thread thread4 = new Thread(() =>
                {
                    while (true)
                    {
                        // Random.Next excludes its upper bound, so each wait is 1 to 54 minutes
                        // before the daily check.
                        Thread.Sleep(TimeSpan.FromMinutes(new Random().Next(1, 55)));
                        // When the option is missing, the default is yesterday's date, so the full
                        // sync runs on the first check.
                        string last_sync_date = GlobalHelper._Global.GetSysOptionValue("meituan_item_sync_date", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
                        if (last_sync_date != DateTime.Now.ToString("yyyy-MM-dd"))
                        {
                            // String.Contains("") is true for any non-null string, and GetItem
                            // returns JSON on success and on failure, so the date is recorded
                            // after every call.
                            if (GetItem("", true).Contains(""))
                            {
                                GlobalHelper._Global.SetSysOptionValue("meituan_item_sync_date", DateTime.Now.ToString("yyyy-MM-dd"));
                            }
                            // Full upload: isAll resets both cursors to 0, and process makes
                            // UploadStock wait five minutes and run once more with the same isAll.
                            UploadStock("", true, true);
                        }
                        Thread.Sleep(TimeSpan.FromHours(3));
                    }
                });
                thread4.Start();

            }
            catch (Exception ex)
            {
                // This only catches failures while reading options and starting threads;
                // exceptions thrown inside the loops are not caught here.
                GlobalHelper._Global.WriterErrorLogToDataBase("MeiTuanService", ex.ToString());
            }
        }

        /// <summary>
        /// 同步店铺内码 默认为3小时自动同步一次店铺的商品内码
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetItem(string branch_no, bool isall = false)
        {
            try
            {
                object oobj = null;
                // When branch_no is empty the query has no WHERE clause, so every shop row is
                // returned and the parameter goes unused.
                foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(string.Concat("select * from meituanwm_shop WITH(NOLOCK) ", string.IsNullOrEmpty(branch_no) ? "" : " where branch_no=@branch_no "), new SqlParameter("@branch_no", branch_no ?? "")).Tables[0].Rows)
                {
                    // The update time is re-read per branch. The shop is skipped unless that value
                    // is non-null and its text is "", or isall is true; for example, with isall
                    // false and any text in item_update_time, the shop is skipped.
                    oobj = GlobalHelper._Global.GetDBHelper().ExecuteScalar("select item_update_time from meituanwm_shop WITH(NOLOCK) where branch_no=@branch_no", new SqlParameter("@branch_no", dr["branch_no"].ToString().Trim()));
                    if (!((oobj != null && oobj.ToString() == "") | isall))
                    {
                        continue;
                    }

                    //循环美团最新的商品
                    SycnItem(dr["branch_no"].ToString().Trim(), dr["app_poi_code"].ToString().Trim(), 1);
                    // A log row is written only after SycnItem returns; if SycnItem throws, the
                    // loop ends, later shops are not visited and the result is false.
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("insert into meituanwm_item_log values(@branch_no,@time)", new SqlParameter("@time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), new SqlParameter("@branch_no", dr["branch_no"].ToString().Trim()));

                    // Restoring listings runs on its own thread per shop, and GetItem does not
                    // wait for it.
                    new Thread(new ThreadStart(() =>
                    {
                        RepareItem(dr["branch_no"].ToString().Trim(), dr["app_poi_code"].ToString().Trim());
                    })).Start();
                }
                // The result is true with an empty msg whether zero or many shops were processed.
                return JsonTools.JavaObjectToJson(new { result = true, msg = "" });
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("MietuanItem", ex.ToString());
                return JsonTools.JavaObjectToJson(new { result = false, msg = "保存错误:" + ex.Message });
            }
        }

        /// <summary>
        /// SycnItem fetches the shop's items with a GET request and throws when the response has no
        /// non-null "data" field.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void SycnItem(object branch_no, object app_poi_code, int page)
        {
            //获取美团商品列表
            var json = HttpHelper.GetHttp("http://gateway.example/api/v1/MeiTuan/waimai/mtwm/item/query?app_poi_code=" + app_poi_code, GlobalHelper._Global._MiddleWareArgs.HttpsTls);

            var dict = JsonTools.JavaJsonToObject<Dictionary<string, object>>(json);
            if (dict == null || !dict.ContainsKey("data") || dict["data"] == null)
            {
                throw new Exception(string.Concat("branch_no：", branch_no, "，app_poi_code：", app_poi_code, "，获取商品列表数据格式null：", json));
            }

            // "data" is serialized again and parsed as a list so that each item becomes a
            // string-keyed dictionary.
            var list = JsonTools.JavaJsonToObject<List<Dictionary<string, object>>>(JsonTools.JavaObjectToJson(dict["data"]));
            foreach (var item in list)
            {
                // The app_food_code field holds JSON text, which is parsed into the item's child
                // entries.
                var children = JsonTools.JavaJsonToObject<List<Dictionary<string, object>>>(item["app_food_code"].ToString());
                // When app_food_code is empty, the value falls back to app_spu_code; otherwise the
                // whole app_food_code text is stored.
                var appfoodcode = (item["app_food_code"] == null || string.IsNullOrEmpty(item["app_food_code"].ToString())) ? (item["app_spu_code"] ?? "") : item["app_food_code"].ToString();
                if (appfoodcode != null)
                {
                    foreach (var spu in children)
                    {
                        // Only child entries carrying sku_id produce a row, one row per SKU.
                        if (spu.ContainsKey("sku_id"))
                        {
                            try
                            {
                                // The insert is positional. item_code falls back to spu_code when
                                // empty, and the name is also stored as Base64 of its UTF-8 bytes;
                                // RepareItem decodes a name_base64 column in that same way.
                                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("insert into meituanwm_itemspu values(@branch_no,@item_code,@name,@name_base64,@app_food_code,@sku_id)",
                                    new SqlParameter("@branch_no", branch_no),
                                    new SqlParameter("@item_code", string.IsNullOrEmpty(item["item_code"].ToString()) ? item["spu_code"] : item["item_code"].ToString()),
                                    new SqlParameter("@name", item["name"]),
                                    new SqlParameter("@name_base64", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(item["name"].ToString()))),
                                    new SqlParameter("@app_food_code", appfoodcode),
                                    new SqlParameter("@sku_id", spu["sku_id"]));
                            }
                            catch (Exception ex)
                            {
                                // Any insert failure becomes an exception that ends this shop's
                                // sync and reaches the catch in GetItem.
                                throw new Exception(string.Concat("branch_no：", branch_no, "，app_poi_code：", app_poi_code, "，商品编码：", string.IsNullOrEmpty(item["item_code"].ToString()) ? item["spu_code"] : item["item_code"].ToString(), "，自动更新App码失败", ex.ToString()));
                            }
                        }
                    }
                }
                else
                {
                    GlobalHelper._Global.WriterErrorLogToDataBase(string.Concat("branch_no：", branch_no, "，app_poi_code：", app_poi_code, "，无法找到对应商品的方式"), JsonTools.JavaObjectToJson(item));
                }
            }
        }




        /// <summary>
        /// 上传库存 
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object UploadStock(string branch_no, bool isAll = false, bool process = false)
        {
            try
            {
                bool succeeded = true;
                // Rows left in status 2 are moved to status 1 before a new run starts.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("update meituanwm_upload_stockinout set status=1 where status=2");
                foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(string.Concat("select * from meituanwm_shop WITH(NOLOCK) ", string.IsNullOrEmpty(branch_no) ? "" : " where branch_no=@branch_no "), new SqlParameter("@branch_no", branch_no ?? "")).Tables[0].Rows)
                {
                    int saleflow_com_no, inout_sheet_no;
                    // Both cursors come from the shop row. An empty or non-numeric value makes
                    // int.Parse throw, and the method then returns the error object.
                    inout_sheet_no = int.Parse(dr["inout_sheet_no"].ToString());
                    saleflow_com_no = int.Parse(dr["saleflow_com_no"].ToString());
                    if (isAll)
                    {
                        // A full run restarts from zero, so SyncStockNew recomputes stock from the
                        // beginning.
                        inout_sheet_no = 0;
                        saleflow_com_no = 0;
                    }

                    //根据待上传库存商品计算
                    if (!SyncStockNew(dr["branch_no"].ToString().Trim(), dr["app_poi_code"].ToString().Trim(), ref inout_sheet_no, ref saleflow_com_no))
                    {
                        // The first failing shop stops the loop. It gets no stockinout row, and
                        // the shops after it are not processed.
                        succeeded = false;
                        break;
                    }

                    // The cursors written here are the ones SyncStockNew advanced through ref.
                    // When it returned early they are unchanged; the new row gets status 0.
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("insert into meituanwm_upload_stockinout values(@branch_no,@app_poi_code,@saleflow_com_no,@inout_sheet_no,0)",
                        new SqlParameter("@branch_no", dr["branch_no"].ToString().Trim()),
                        new SqlParameter("@app_poi_code", dr["app_poi_code"].ToString().Trim()),
                        new SqlParameter("@inout_sheet_no", inout_sheet_no),
                        new SqlParameter("@saleflow_com_no", saleflow_com_no));
                }
                // The second pass uses process false, so it repeats exactly once; it keeps isAll,
                // so a full run is done twice.
                if (process && succeeded)
                {
                    Thread.Sleep(TimeSpan.FromMinutes(5));
                    return UploadStock(branch_no, isAll, false);
                }
                // The return value is a bool here but an anonymous error object from the catch, so
                // callers receive either shape.
                return succeeded;
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("MeiTuan UploadStock", ex.ToString());
                return new { result = false, msg = "执行途中发生异常，请联系管理员" };
            }
        }


        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool SyncStockNew(object branch_no, object app_poi_code, ref int inout_sheet_no, ref int saleflow_com_no)
        {
            try
            {
                string url = "http://gateway.example/api/v1/MeiTuan/waimai/mtwm/stock/stockset";
                // The stored procedure receives the current cursors. Its first table lists items
                // to push (appfood_code) and its second holds the new cursor values.
                DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("p_mt_ReSyncStockNew", new SqlParameter("@saleflow_com_no", saleflow_com_no), new SqlParameter("@inout_sheet_no", inout_sheet_no), new SqlParameter("@branch_no", branch_no));
                // No pending items, or no new cursor values, counts as success and leaves the
                // caller's cursors untouched.
                if (ds.Tables[0].Rows.Count == 0) return true;
                if (ds.Tables[1].Rows[0]["saleflow_com_no"] == DBNull.Value || ds.Tables[1].Rows[0]["saleflow_com_no"].ToString() == "" || ds.Tables[1].Rows[0]["inout_sheet_no"] == DBNull.Value || ds.Tables[1].Rows[0]["inout_sheet_no"].ToString() == "") return true;
                // The cursors advance before uploading; if the method then returns false,
                // UploadStock breaks before persisting them.
                saleflow_com_no = int.Parse(ds.Tables[1].Rows[0]["saleflow_com_no"].ToString());
                inout_sheet_no = int.Parse(ds.Tables[1].Rows[0]["inout_sheet_no"].ToString());
                // Items are sent in pages of 180, and the loop continues while a page is full. For
                // example, 400 rows give pages of 180, 180 and 40; 360 rows give 180, 180 and then
                // an empty page that sends nothing.
                int pageSize = 180;
                int page = 0;
                bool isFailed = false;
                do
                {
                    var skus = ds.Tables[0].AsEnumerable().Skip(page * pageSize).Take(pageSize).Select(o => o["appfood_code"].ToString().Trim()).ToArray();
                    page++;
                    pageSize = skus.Count();
                    if (pageSize != 0)
                    {
                        List<SqlParameter> parameters = new List<SqlParameter>();
                        parameters.Add(new SqlParameter("@branch_no", branch_no));
                        for (int i = 0; i < skus.Length; i++)
                        {
                            parameters.Add(new SqlParameter("@sku" + i, skus[i]));
                        }
                        // The IN list is built from parameter names @sku0, @sku1 and so on, so
                        // item codes are passed as parameters.
                        DataTable dt = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("select app_spu_code, code, stock from meituanwm_item WITH(NOLOCK) where branch_no=@branch_no and app_spu_code in (" + string.Join(",", skus.Select((o, i) => "@sku" + i)) + ")", parameters.ToArray()).Tables[0];
                        Hashtable data = new Hashtable();
                        data.Add("app_poi_code", app_poi_code);
                        List<stock_info> stock_info = new List<stock_info>();
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Stock is parsed as a double and cast, which truncates toward zero
                            // ("3.7" becomes 3); a negative result such as -2 is then clamped to
                            // 0.
                            int quantity = (int)double.Parse(dr["stock"].ToString());
                            if (quantity < 0)
                            {
                                quantity = 0;
                            }
                            // Only the first row per app_spu_code is kept, so later rows for the
                            // same SPU, with other codes, are dropped.
                            if (stock_info.Exists(o => o.app_spu_code == dr["app_spu_code"].ToString()))
                            {
                                continue;
                            }
                            // Each entry carries a single SKU whose sku_id comes from the code
                            // column.
                            stock_info.Add(new stock_info() { app_spu_code = dr["app_spu_code"].ToString(), skus = new List<object> { new { sku_id = dr["code"], quantity = quantity } } });
                        }
                        if (stock_info.Count != 0)
                        {
                            // The form body joins key=value pairs with "&", takes the values as
                            // they are, and follows the Hashtable's enumeration order.
                            data.Add("stocks", JsonTools.JavaObjectToJson(stock_info));
                            string s = "";
                            foreach (string key in data.Keys)
                            {
                                if (s.Length > 0) s += "&";
                                s += key + "=" + data[key];
                            }
                            string json = HttpHelper.PostWebRequest(url, s, System.Text.Encoding.UTF8, false, "application/x-www-form-urlencoded");
                            var dict = JsonTools.JavaJsonToObject<Dictionary<string, object>>(json);
                            // Only a "data" field whose text is "200" counts as success. Any other
                            // reply marks the run as failed, but the remaining pages are still
                            // sent.
                            if (dict != null && dict.ContainsKey("data") && dict["data"] != null && dict["data"].ToString().Trim() == "200") GlobalHelper._Global.WriterMietuanLog(string.Concat("上传库存成功，branch_no：", branch_no, "，app_poi_code：", app_poi_code), JsonTools.JavaObjectToJson(stock_info));
                            else
                            {
                                isFailed = true;
                                GlobalHelper._Global.WriterMietuanLog(string.Concat("branch_no：", branch_no, "，app_poi_code：", app_poi_code, "，上传库存失败"), string.Concat(json, "\r\n", JsonTools.JavaObjectToJson(stock_info)));
                            }
                        }
                    }
                } while (pageSize == 180);
                if (isFailed) return false;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception yields false, which makes UploadStock stop at this shop.
                GlobalHelper._Global.WriterErrorLogToDataBase(string.Concat("branch_no：", branch_no, "，app_poi_code：", app_poi_code, "，上传库存异常"), ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// JSON shape of one SPU in the "stocks" field: app_spu_code plus a list of {sku_id,
        /// quantity}.
        /// </summary>
        class stock_info
        {
            public string app_spu_code { get; set; }
            public List<object> skus { get; set; }

        }

        /// <summary>
        /// 批量恢复商品上架状态/
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object RepareItem(string branch_no)
        {
            try
            {
                bool succeeded = true;
                foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(string.Concat("select * from meituanwm_shop WITH(NOLOCK) ", string.IsNullOrEmpty(branch_no) ? "" : " where branch_no=@branch_no "), new SqlParameter("@branch_no", branch_no ?? "")).Tables[0].Rows)
                {
                    // The private overload returns once its worker threads are started, so false
                    // here means only that its setup threw.
                    if (!RepareItem(dr["branch_no"].ToString().Trim(), dr["app_poi_code"].ToString().Trim()))
                    {
                        succeeded = false;
                        break;
                    }
                    else
                    {
                        succeeded = true;
                    }
                }
                return succeeded;
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("MeiTuanItemResume", ex.ToString());
                // As in UploadStock, a failure returns an anonymous object instead of a bool.
                return new { result = false, msg = "执行途中发生异常，请联系管理员" };
            }
        }

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool RepareItem(object branch_no, object app_poi_code)
        {
            bool result;
            // The casts require string arguments; both callers pass trimmed strings.
            string shop_branch_no = (string)branch_no;
            string shop_app_poi_code = (string)app_poi_code;
            try
            {
                string url = "http://gateway.example/api/v1/MeiTuan/waimai/mtwm/item/repare";
                // The stored procedure returns the rows to re-list for this branch.
                DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("p_mt_RepareItem", new SqlParameter("@branch_no", shop_branch_no));
                // The rows are split across five workers by ceiling division. For example, 12 rows
                // give a count of 3, so the chunks are 3, 3, 3, 3 and 0; 1 row gives a count of 1,
                // and only the first worker gets it.
                int count = (ds.Tables[0].Rows.Count + 4) / 5;
                if (count != 0)
                {
                    // All five threads start even when some chunks are empty, and nothing waits
                    // for them, so result true only means they were started.
                    for (int i = 0; i < 5; i++)
                    {
                        // The loop variable is copied so that each delegate keeps its own chunk
                        // index.
                        int index = i;
                        new Thread(delegate ()
                        {
                            string json = "";
                            try
                            {
                                foreach (DataRow dr in ds.Tables[0].AsEnumerable().Skip(index * count).Take(count))
                                {
                                    // The new item_code is the row's code, "_" and whole seconds
                                    // since the local-time conversion of 1970-01-01; for example,
                                    // code "A1" with 1000 seconds gives "A1_1000".
                                    string item_code = string.Concat(dr["code"].ToString().Trim(), "_", ((int)(DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds).ToString());
                                    Hashtable data = new Hashtable();
                                    data.Add("app_poi_code", shop_app_poi_code);
                                    // The name is decoded from Base64 and URL-encoded; the other
                                    // values are appended unencoded.
                                    data.Add("name", HttpUtility.UrlEncode(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(dr["name_base64"].ToString()))));
                                    data.Add("app_spu_code", dr["app_spu_code"].ToString().Trim());
                                    data.Add("item_code", item_code);
                                    string s = "";
                                    foreach (string key in data.Keys)
                                    {
                                        if (s.Length > 0) s += "&";
                                        s += key + "=" + data[key];
                                    }
                                    json = HttpHelper.PostWebRequest(url, s, System.Text.Encoding.UTF8, false, "application/x-www-form-urlencoded");
                                    var dict = JsonTools.JavaJsonToObject<Dictionary<string, object>>(json);
                                    // On "200" the new item_code is written to the itemspu rows
                                    // whose sku_id equals the row's code. A null "data" makes
                                    // ToString throw, and that ends this worker's chunk.
                                    if (dict != null && dict.ContainsKey("data") && dict["data"].ToString().Trim() == "200")
                                    {
                                        bool retry = false;
                                        int tries = 0;
                                        // The update is tried at most twice; a second failure is
                                        // dropped silently and the worker moves on.
                                        do
                                        {
                                            try
                                            {
                                                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("update meituanwm_itemspu set item_code=@item_code where branch_no=@branch_no and sku_id=@sku_id",
                                                    new SqlParameter("@branch_no", shop_branch_no),
                                                    new SqlParameter("@item_code", item_code),
                                                    new SqlParameter("@sku_id", dr["code"].ToString().Trim()));
                                                retry = false;
                                            }
                                            catch (Exception)
                                            {
                                                tries++;
                                                if (tries < 2)
                                                {
                                                    retry = true;
                                                }
                                                else
                                                {
                                                    retry = false;
                                                }
                                            }
                                        } while (retry);
                                    }
                                    else
                                    {
                                        // A rejected item is logged with its decoded name and the
                                        // raw response, and the next row is still processed.
                                        GlobalHelper._Global.WriterErrorLogToDataBase(string.Concat(new string[]
                                        {
                                        "branch_no：",
                                        shop_branch_no,
                                        "，app_poi_code：",
                                        shop_app_poi_code,
                                        "，商品：",
                                        System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(dr["name_base64"].ToString())),
                                        "，恢复上架失败"
                                        }), json);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception ends this worker's remaining rows; json holds the
                                // last response received, or "" if none.
                                GlobalHelper._Global.WriterErrorLogToDataBase(string.Concat(new string[]
                                {
                                "branch_no：",
                                shop_branch_no,
                                "，app_poi_code：",
                                shop_app_poi_code,
                                "出现异常请联系闪电狗技术解决",
                                json
                                }), ex.ToString());
                            }
                        }).Start();
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                // Only setup failures reach here, such as the casts or the stored procedure call,
                // and they make the method return false.
                GlobalHelper._Global.WriterErrorLogToDataBase(string.Concat(new string[]
                {
                "branch_no：",
                shop_branch_no,
                "，app_poi_code：",
                shop_app_poi_code,
                "出现异常请联系闪电狗技术解决"
                }), ex.ToString());
                result = false;
            }
            return result;
        }
    }
}
