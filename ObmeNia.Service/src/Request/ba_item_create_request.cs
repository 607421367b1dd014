/*
 * Imports, updates or deletes item records through stored procedures, taking either one JSON
 * object from itemobj or every JSON file matching filename in the serial's import folder. Execute
 * picks the mode, Correcting fills defaults and item numbers, and DataOper turns each item into a
 * call by its state and sends them all as one SQL batch. DynamicGenerateItemNo is derived from
 * GenerateItemNoType at the start of Execute, and Correcting, add and DataOper all read it
 * afterwards. Failures come back as serialized TigerResult JSON instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Globals.Result;
using ObmeNia.Service.Models;
using Tiger.DataAccessEx;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
using System.Data;
using Newtonsoft.Json;
using System.IO;

namespace ObmeNia.Service.Request
{
    public class ba_item_create_request : base_request, InterFace.IRequest
    {

        public string filename { get; set; }

        public string itemobj { get; set; }

        /// <summary>
        /// True only when GenerateItemNoType is "1"; it is recomputed on each Execute call, so it
        /// must not be read before Execute runs.
        /// </summary>
        public bool DynamicGenerateItemNo { get; private set; }

        public string GenerateItemNoType { get; set; }

        public string Execute()
        {

            string dir, path;
            string[] filenames;
            int i;
            string str = "";
            string item;
            List<ItemCreate> items;
            List<ItemCreate> objs;
            TigerResult<string> result;
            FileInfo info;
            // Runs before any database work below, since getItemNo and DataOper both use dbHelper.
            SetDbHelper();
            DynamicGenerateItemNo = GenerateItemNoType == "1";
            try
            {
                // An empty itemobj selects file import; otherwise the single object is processed
                // and its result returned.
                if (String.IsNullOrEmpty(itemobj))
                {
                    dir = Utility.Utility.getCurrentPath(serial_no, "import") + "\\";
                    if (String.IsNullOrEmpty(filename))
                        filename = "*.json";
                    // The pattern defaults to "*.json", so every JSON file in the folder is
                    // processed, in the order the directory listing returns.
                    filenames = Directory.GetFiles(dir, filename);
                    for (i = 0; i < filenames.Length; i++)
                    {
                        path = filenames[i];
                        // Guards against a filename pattern that resolves outside the import
                        // folder, for example one containing "..".
                        if (!IsInsideFolder(dir, path))
                            throw new ArgumentException("filename");
                        item = File.ReadAllText(path);
                        items = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ItemCreate>>(item);
                        Correcting(items);
                        result = DataOper(items);
                        // Stops at the first failing file; files already handled have been moved,
                        // and this file and later ones stay in place for the next run.
                        if (!result.Result)
                            return JsonConvert.SerializeObject(result);

                        info = new FileInfo(path);
                        // Marks the file as processed, e.g. "a.json" becomes "happen\a.done"; the
                        // happen subfolder must already exist or MoveTo throws and the catch below
                        // reports import.fail.
                        info.MoveTo(dir + "happen\\" + info.Name.Replace(".json", ".done"));
                    }
                    // A fully successful file import returns an empty string rather than a result
                    // object.
                    str = "";
                }
                else
                {
                    objs = new List<ItemCreate>();
                    objs.Add(JsonConvert.DeserializeObject<ItemCreate>(itemobj));
                    Correcting(objs);
                    str = JsonConvert.SerializeObject(DataOper(objs));
                }
            }
            catch (Exception ex)
            {
                // Any exception, from parsing, file access or the database, is logged and turned
                // into a failed result with ErrKey "import.fail".
                Logs.Error("ba_item_create_request.req", ex.Message);
                TigerResult<string> result100e = new TigerResult<string>(false, ex.Message);
                result100e.ErrKey = "import.fail";
                str = JsonConvert.SerializeObject(result100e);
            }
            return str;
        }


        private TigerResult<string> DataOper(List<ItemCreate> items)
        {

            StringBuilder sb = new StringBuilder();
            TigerResult<DataTable> result;
            // State "0" adds, "1" updates and "Y" deletes; an item with any other state adds
            // nothing to the batch.
            foreach (ItemCreate obj in items)
            {
                if (obj.state == "0")
                {
                    if (string.IsNullOrEmpty(GenerateItemNoType))
                        return new TigerResult<string>(false, "物料代号生成类型不能为空!") { ErrKey = "import.fail" };
                    sb.Append(add(obj));
                }

                if (obj.state == "1")
                    sb.Append(update(obj));

                if (obj.state == "Y")
                    sb.Append(delete(obj));

            }


            // All calls run as one batch; only the first row of the returned table is read.
            result = DataService.GetDataForSql<DataTable>(dbHelper, sb.ToString());
            if (result.Result)
            {
                // A return_code of "0" means success with empty data; any other code returns
                // err_msg from the same row as the failure message.
                if (result.Data.Rows[0]["return_code"].ToString() == "0")
                {
                    return new TigerResult<string>("");
                }
                else
                {
                    return new TigerResult<string>(false, result.Data.Rows[0]["err_msg"].ToString());
                }

            }
            return new TigerResult<string>(false, result.ErrMessage) { ErrKey = result.ErrKey };
        }


        private string add(ItemCreate obj)
        {
            if (string.IsNullOrEmpty(GenerateItemNoType))
            {
                TigerResult<string> result101c = new TigerResult<string>(false, "物料代号生成类型不能为空!");
                result101c.ErrKey = "import.fail";
                return JsonConvert.SerializeObject(result101c);
            }
            else
            {
                // With dynamic generation the number is requested again from the database here,
                // even if Correcting already set one.
                if (DynamicGenerateItemNo)
                    obj.item_no = getItemNo(obj.class_no, obj.sup_no, obj.item_subno);
                // Keeps at most the first eight characters of item_name, e.g. a ten-character name
                // yields its first eight; a null or short name is used as it is.
                obj.item_subname = string.IsNullOrEmpty(obj.item_name) || obj.item_name.Length <= 8
                    ? obj.item_name
                    : obj.item_name.Substring(0, 8);
                return string.Format(@"Call sp_char_put(null,'{0}','{1}','{2}','{3}','{4}',
'{5}','{6}','{7}','{8}','{9}',
'{10}','{11}','{12}','{13}','{14}','{15}','{16}',
'{17}','{18}','{19}','{20}','{21}',
'{22}','{23}','{24}','{25}','{26}',
'{27}','{28}','{29}','{30}','{31}',
'{32}','{33}','{34}','{35}','{36}','{37}'
)", SqlValues(
                   obj.item_no,
                   obj.item_name, obj.item_subno, obj.item_subname, obj.class_no,
                   obj.brand_no, obj.sup_no, obj.item_size, obj.unit_no, obj.base_price,
                   obj.in_price, obj.sale_price, obj.vip_price, obj.product_area, oper_id, obj.weight_flag, obj.grade,
                   obj.init_qty, obj.sale_type, obj.counter_no, obj.shelf_day, obj.buy_cycle,
                   obj.arrive_cycle, obj.buy_tax, obj.sale_tax, obj.bind_flag,
                   obj.item_son_no,
                    obj.item_son_qty, obj.flag1, obj.flag2, obj.stock_flag,
                    obj.sub_price_flag, obj.changepx_flag, obj.branch_buy, obj.other1, obj.other2, obj.num1,
                    obj.num2, obj.num3, obj.num4, obj.num5)
               );

            }
        }

        private string update(ItemCreate obj)
        {
            return string.Format(@"call sp_char_put('{0}','{1}','{2}','{3}','{4}',
'{5}','{6}','{7}','{8}','{9}',
'{10}','{11}','{12}','{13}','{14}','{15}','{16}',
'{17}','{18}','{19}','{20}','{21}',
'{22}','{23}','{24}','{25}','{26}',
'{27}','{28}','{29}','{30}','{31}',
'{32}','{33}','{34}','{35}','{36}'
)", SqlValues(
                   obj.item_no,
                   obj.item_name, obj.item_subno, obj.item_subname, obj.class_no,
                   obj.brand_no, obj.sup_no, obj.item_size, obj.unit_no, obj.base_price,
                   obj.in_price, obj.sale_price, obj.vip_price, obj.product_area, oper_id, obj.grade,
                   obj.init_qty, obj.sale_type, obj.counter_no, obj.shelf_day, obj.buy_cycle,
                   obj.arrive_cycle, obj.buy_tax, obj.sale_tax, obj.bind_flag, obj.item_son_no,
                   obj.item_son_qty, obj.flag1, obj.flag2, obj.stock_flag,
                    obj.sub_price_flag, obj.changepx_flag, obj.branch_buy, obj.other1, obj.other2, obj.num1,
                    obj.num2, obj.num3, obj.num4, obj.num5)


               );
        }

        private string delete(ItemCreate obj)
        {
            // Deletion needs only the item number.
            return string.Format(@"call sp_char_del('{0}')", SqlValues(obj.item_no));

        }

        /// <summary>
        /// 改正
        /// </summary>
        /// <param name="items"></param>
        private void Correcting(List<ItemCreate> items)
        {
            foreach (ItemCreate obj in items)
            {
                // Item numbers are generated only for items that lack one and only when
                // GenerateItemNoType is "1".
                if (string.IsNullOrEmpty(obj.item_no) && DynamicGenerateItemNo)
                {
                    obj.item_no = getItemNo(obj.class_no, obj.sup_no, obj.item_subno);
                }
                // An empty state defaults to "0", so such items are treated as additions by
                // DataOper.
                if (string.IsNullOrEmpty(obj.state)) obj.state = "0";
                // Empty prices default to "0" so the quoted price arguments are never empty
                // strings.
                if (string.IsNullOrEmpty(obj.base_price)) obj.base_price = "0";
                if (string.IsNullOrEmpty(obj.in_price)) obj.in_price = "0";
                if (string.IsNullOrEmpty(obj.sale_price)) obj.sale_price = "0";
                if (string.IsNullOrEmpty(obj.vip_price)) obj.vip_price = "0";

            }
        }

        private string getItemNo(string class_no, string sup_no, string item_subno)
        {
            string item_no;
            string sql = string.Format(@"select fn_bsy_iventno_sysgen ('{0}','{1}','{2}') from dual", SqlValues(class_no, sup_no, item_subno));
            // Any non-string scalar, including a null or DBNull result, gives a null item number.
            item_no = dbHelper.ExecuteScalar(sql) as string;

            return item_no;
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            string root = Path.GetFullPath(folder);
            // Appending the separator keeps a sibling such as "import2\x" from matching the root
            // "import".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            // Both paths are made absolute first, and the comparison ignores case.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private static object[] SqlValues(params object[] values)
        {
            // Doubles each single quote in string arguments so a value such as O'Brien stays
            // inside its quoted SQL literal; non-string values are left unchanged.
            for (int k = 0; k < values.Length; k++)
            {
                string text = values[k] as string;
                if (text != null)
                    values[k] = text.Replace("'", "''");
            }
            return values;
        }

        public string RequestName()
        {
            // Returns the fixed name this request is identified by.
            return "ba_item_create_request";
        }

    }
}
