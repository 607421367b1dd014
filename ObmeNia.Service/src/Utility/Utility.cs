/*
 * Static helpers shared by the service, grouped into four areas: SQL queries run through
 * DataService, device and licence checks, file output, and paging and image work. Most queries are
 * built by inlining values escaped with SqlText, and a few use SqlParameter. Static fields hold
 * caches that every caller shares. Stock and sale rows are stored per serial number. Class lists
 * are stored per operator. Device connections live in Connections and expire after five minutes,
 * and connectionSessionDict limits how often UpdateOCSInfo calls the remote service for a device.
 * Licence data stored in the database is encrypted and decrypted with Encryption and Decrypt,
 * which use one fixed key.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Globals.Result;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using System.Web;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using Tiger.DataAccessEx;

using ObmeNia.Service.Models; 
using System.IO;
using ObmeNia.Service;

namespace ObmeNia.Service.Utility
{
    public partial class Utility
    {
        /// <summary>
        /// Cache of device connections filled by GetConnction. An entry counts as stale five
        /// minutes after its create_date. Adding and removing entries happens under a lock on the
        /// list, while lookups read it without a lock.
        /// </summary>
        private static List<connection> connections_ = new List<connection>();
        public static List<connection> Connections { get { return connections_; } }
        /// <summary>
        /// WCF binding built once by GetBinding and then reused by every ChannelFactory created
        /// here.
        /// </summary>
        private static BasicHttpBinding _ClientBindIng = null;
        /// <summary>
        /// Stock rows loaded per serial_no by ConvertBranchList and merged into one table. It is
        /// keyed on (serial_no, branch_no) so Rows.Find can be used.
        /// </summary>
        private static DataTable ba_stock_info = null;
        /// <summary>
        /// Sale rows loaded per serial_no by GetPickGroup and merged into one table shared by all
        /// serial numbers.
        /// </summary>
        private static DataTable ba_pick_group = null;
        /// <summary>
        /// Quoted mp_class2 lists per (serial_no, oper_id), kept by GetClsforUser so repeated calls
        /// skip the query unless a reload is requested.
        /// </summary>
        private static List<UseCls> lst_use_cls = new List<UseCls>();
        /// <summary>
        /// Time of the last successful OCS update for each serial number. UpdateOCSInfo reads it to
        /// skip remote calls made less than five minutes apart.
        /// </summary>
        private static Dictionary<string, DateTime> connectionSessionDict = new Dictionary<string, DateTime>();

        /// <summary>
        /// 獲取廠商近期進貨料號
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="start_datetime"></param>
        /// <param name="end_datetime"></param>
        /// <param name="class_no"></param>
        /// <param name="branch_no"></param>
        /// <param name="item"></param>
        /// <param name="end_hide"></param>
        /// <returns></returns>
        public static DataTable LatelyPurItems(DbHelper dbHelper, DateTime start_datetime, DateTime end_datetime, string class_no, string branch_no, string item, bool end_hide)
        {
            /*****************************
             * 連 puruh、purud 中 item（料號）、mp_name（品名）、spec（規格）。
             *  1） 傳入條件 class_no（自定義類別）、item（料號↔品名）
             *  2） 起始日期、結束日期
             *  3） 依 puruh.branch_no 搜尋
             *  4） 隱碼 end_hide 為 true 時隱藏 */

            string sql = string.Format(@"/*撈近期進退貨料號名稱*/
                    Select distinct ud.item, ud.mp_name, ud.spec
                    From puruh as u
                    LEFT OUTER JOIN purud as ud On ud.paper_no=u.paper_no
                    Where u.arv_date>='{0}' And u.arv_date<='{1}'", start_datetime, end_datetime);
            // Optional filters are collected here and appended after the date range. Every query
            // keeps the non-null item test, because the LEFT JOIN can produce header rows that
            // have no detail line.
            string i_sql = " And ud.item is not null ";
            // An empty class_no or "*" means no class filter.
            if (!string.IsNullOrEmpty(class_no) && class_no != "*")
            {
                // Prefix match on the class code. For example, class_no "AB" adds
                // left(u.items_class,2)='AB'.
                i_sql += string.Format(@" And left(u.items_class,{0})='{1}' ", class_no.Length, SqlText(class_no));
            }
            if (end_hide)
            {
                // A null hide_flag is treated as '0', so those rows stay visible when end_hide is
                // true.
                i_sql += " And isnull(ud.hide_flag,'0')='0' ";
            }
            if (!string.IsNullOrEmpty(branch_no))
            {
                // The escaped value goes inside a single pair of quotes. A comma-separated input
                // such as "01,02" is therefore matched as one literal value, not as two branches.
                i_sql += string.Format(@" And u.branch_no in ('{0}') ", SqlText(branch_no));
            }
            if (!string.IsNullOrEmpty(item))
            {
                // Prefix match on the item code, or substring match on the name. For example, "A1"
                // becomes item like 'A1%' or mp_name like '%A1%'.
                i_sql += string.Format(@" And (ud.item like '{0}%' or ud.mp_name like '%{0}%') ", SqlText(item));
            }
            // The date bounds were formatted with DateTime's default ToString for the current
            // culture, so the database has to be able to parse that text.
            var result2 = DataService.GetDataForSql<DataTable>(dbHelper, sql + i_sql);
            if (result2.Result)
            {
                return result2.Data;
            }
            else
            {
                // A failed query returns an empty table with no columns, which callers cannot tell
                // apart from a query that matched nothing.
                return new DataTable();
            }
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="val">加密字符串</param>
        /// <param name="isfashion">加密方式</param>
        /// <returns></returns>
        public static string EncyptPass(string val, bool isfashion)
        {
            // Each ASCII byte of the trimmed input is subtracted from the code of the matching key
            // character, after that code has been reduced by the offset. Results that are not
            // positive are lifted by the wrap value, and each result becomes one output character.
            string key;
            int wrap;
            int offset;
            // The two modes differ in the key, the wrap value, and the offset subtracted from each
            // key character code.
            if (isfashion)
            {
                key = "\u0016趱\u8312聧秇稏穭";
                wrap = 256;
                offset = 0;
            }
            else
            {
                key = "PASSWORD_KEY_PLACEHOLDER";
                wrap = 155;
                offset = 80;
            }
            // Leading and trailing spaces are dropped before encoding. A null val throws here.
            val = val.Trim();
            int length = key.Length;
            // Encoding.ASCII replaces any character outside ASCII with '?' (63) before the loop
            // sees it.
            byte[] bytes = Encoding.ASCII.GetBytes(val);
            string text = "";
            int i = 1;
            int count = 0;
            while (count < bytes.Length)
            {
                int valueCode = bytes[count];
                // The key repeats: i starts at 1, so (i-1)%length walks key positions 0 to
                // length-1 and then starts again. Each key character is also ASCII-encoded, so one
                // outside ASCII counts as 63 before the offset is subtracted.
                int keyCode = Encoding.ASCII.GetBytes(key.Substring((i - 1) % length, 1))[0] - offset;
                byte encoded;
                // The test is strictly greater than zero, so equal codes take the wrap branch.
                // With wrap 256 and both codes 70, the result is 256, which the byte cast turns
                // into 0.
                if (keyCode - valueCode > 0)
                {
                    encoded = (byte)(keyCode - valueCode);
                }
                else
                {
                    // Worked example: wrap 256, keyCode 50, valueCode 70 gives 256+50-70=236. The
                    // byte cast keeps only the low eight bits of any larger sum.
                    encoded = (byte)(wrap + keyCode - valueCode);
                }
                // Each input byte yields exactly one char in the range 0–255, so the output has as
                // many characters as the input has bytes.
                text = text + ((char)encoded).ToString();
                i++;
                count++;
            }
            return text;
        }

        /// <summary>
        /// list轉換成datatable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static DataTable ListToDataTable<T>(IEnumerable<T> list)
        {
            // One column is added per public instance property of T, typed as that property's
            // type. DataTable rejects Nullable<> column types, so T must not expose properties
            // such as int?.
            var pList = new List<PropertyInfo>();

            Type type = typeof(T);
            var dt = new DataTable();

            Array.ForEach<PropertyInfo>(type.GetProperties(), p =>
            {
                pList.Add(p);
                dt.Columns.Add(p.Name, p.PropertyType);
            });

            // Rows are filled by column name, in the order the list enumerates.
            foreach (var item in list)
            {
                var row = dt.NewRow();
                pList.ForEach(p => row[p.Name] = p.GetValue(item, null));
                dt.Rows.Add(row);
            }

            return dt;
        }

        /// <summary>
        /// 获取所有使用单据信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetPickGroup(DbHelper dbHelper, string serial_no)
        {
            // The cache is only used when it already holds rows for this serial_no. The whole
            // shared table is returned, including rows for other serial numbers, so callers must
            // filter by serial_no themselves.
            if (ba_pick_group != null && ba_pick_group.Select($"serial_no='{SqlText(serial_no)}'").Length > 0)
            {
                return ba_pick_group;
            }
            var result = DataService.GetDataForSql<DataTable>(dbHelper, $"select * from sale where serial_no='{SqlText(serial_no)}'");
            // On a failed query the cache is left unchanged and the caller gets a new empty table.
            if (!result.Result) return new DataTable();
            if (ba_pick_group == null)
            {
                // The first successful load becomes the cache instance itself.
                ba_pick_group = result.Data;
            }
            else if (result.Data != null)
            {
                // No primary key is set on this table, so Merge appends the rows for later serial
                // numbers.
                ba_pick_group.Merge(result.Data);
            }
            ObmeNia.Service.Tool.Logs.Debug("GetPickGroup", "加载使用单据");
            return ba_pick_group;
        }

        /// <summary>
        /// 获取用户需要显示的使用单据
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        public static string GetPickGroupforUser(DbHelper dbHelper, string serial_no, string oper_id)
        {
            // The cache is loaded when it is absent or has no columns, which happens when the
            // first load returned a table without a schema.
            if (ba_pick_group == null || ba_pick_group.Columns.Count == 0)
            {
                GetPickGroup(dbHelper, serial_no);
            }
            // Nothing is cached, so no class is returned.
            if (ba_pick_group == null || ba_pick_group.Rows.Count == 0)
            {
                return "";
            }
            // The cache holds rows only for other serial numbers, so this one is loaded and merged
            // in.
            if (ba_pick_group.Select($"serial_no='{serial_no}'").Length == 0)
            {
                GetPickGroup(dbHelper, serial_no);
            }

            // Only rows for this device and operator with review_flag '1' qualify.
            var rows = ba_pick_group.Select($"serial_no='{serial_no}' and sale_id='{oper_id}' and review_flag='1'");

            string sql = "";

            if (rows != null && rows.Length != 0)
            {
                if (!string.IsNullOrEmpty(sql))
                {
                    sql += ",";
                }

                // Only the first matching row is used, wrapped in quotes for use in an SQL IN
                // list. For example, mp_class2 A01 yields "'A01'".
                sql += "'" + rows[0]["mp_class2"].ToString() + "'";
            }
            return sql;
        }

        /// <summary>
        /// 获取用户需要显示的种类
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="serial_no"></param>
        /// <param name="oper_id"></param>
        /// <param name="isload"></param>
        /// <returns></returns>
        public static string GetClsforUser(DbHelper dbHelper, string serial_no, string oper_id, bool isload)
        {
            string sql = "";
            // The cache entry is identified by both serial_no and oper_id.
            UseCls use_cls = lst_use_cls.FirstOrDefault(u => u.serial_no == serial_no && u.oper_id == oper_id);
            // isload forces a fresh query even when a cached entry exists.
            if (use_cls == null || isload)
            {
                // The query filters on sale_id only. serial_no is used just as part of the cache
                // key.
                string query = string.Format("select distinct mp_class2 from sale where sale_id='{0}'", SqlText(oper_id));
                var result = DataService.GetDataForSql<DataTable>(dbHelper, query);
                if (result.Result)
                {
                    // The list is rebuilt from scratch. Two rows A and B give "'A','B'", with each
                    // value trimmed before quoting.
                    foreach (DataRow row in result.Data.Rows)
                    {
                        if (!string.IsNullOrEmpty(sql))
                        {
                            sql += ",";
                        }
                        sql += string.Format("'{0}'", row["mp_class2"].ToString().Trim());
                    }
                }

                // The result is cached even when the query failed, in which case an empty string
                // is stored and returned until the next reload.
                if (use_cls != null)
                {
                    // The existing entry is updated in place, so other holders of that object see
                    // the new list.
                    use_cls.Clss = sql;
                }
                else
                {
                    lst_use_cls.Add(new UseCls() { serial_no = serial_no, oper_id = oper_id, Clss = sql });
                }
                return sql;
            }
            else
            {
                return use_cls.Clss;
            }
        }

        /// <summary>
        /// 获取审核关键字
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="oper_id"></param>
        /// <returns></returns>
        public static TigerResult<List<ReviewFlagEntity>> GetReviewFlags(DbHelper dbHelper, string oper_id)
        {
            // This operator id, compared after trimming, gets seven fixed entries with review_flag
            // "1" to "7" and every other flag "0". The database is not queried.
            if (oper_id.Trim() == "11111111")
            {
                List<ReviewFlagEntity> totalReviewFlags = new List<ReviewFlagEntity>()
                {
                    new ReviewFlagEntity(){review_flag="1",audit_flag="0",edit_flag="0",print_flag="0",statu_flag="0",the_audit_flag="0" },
                    new ReviewFlagEntity(){review_flag="2",audit_flag="0",edit_flag="0",print_flag="0",statu_flag="0",the_audit_flag="0" },
                    new ReviewFlagEntity(){review_flag="3",audit_flag="0",edit_flag="0",print_flag="0",statu_flag="0",the_audit_flag="0" },
                    new ReviewFlagEntity(){review_flag="4",audit_flag="0",edit_flag="0",print_flag="0",statu_flag="0",the_audit_flag="0" },
                    new ReviewFlagEntity(){review_flag="5",audit_flag="0",edit_flag="0",print_flag="0",statu_flag="0",the_audit_flag="0" },
                    new ReviewFlagEntity(){review_flag="6",audit_flag="0",edit_flag="0",print_flag="0",statu_flag="0",the_audit_flag="0" },
                    new ReviewFlagEntity(){review_flag="7",audit_flag="0",edit_flag="0",print_flag="0",statu_flag="0",the_audit_flag="0" }
                };
                return new TigerResult<List<ReviewFlagEntity>>()
                {
                    Data = totalReviewFlags,
                    Result = true
                };
            }
            // Audit rows are tied to the operator through tamo.serial_no. Because the WHERE clause
            // tests B, only rows with a matching tamo row survive the left join.
            string sql = string.Format(@"select	A.serial_no, A.review_flag, A.audit_flag, A.the_audit_flag, A.edit_flag, A.print_flag 
from tfunc_audit A
left join tamo B on B.serial_no=A.serial_no
where B.oper_id = '{0}'", SqlText(oper_id));
            var result = DataService.GetDataForSql<DataTable>(dbHelper, sql);
            if (result.Result)
            {
                List<ReviewFlagEntity> reviewFlags = new List<ReviewFlagEntity>();
                foreach(DataRow row in result.Data.Rows)
                {
                    string review_flag = row["review_flag"].ToString().Trim();
                    string audit_flag = row["audit_flag"].ToString().Trim();
                    string the_audit_flag = row["the_audit_flag"].ToString().Trim();
                    string edit_flag = row["edit_flag"].ToString().Trim();
                    string print_flag = row["print_flag"].ToString().Trim();
                    // statu_flag is filled from the audit_flag column, so both properties carry
                    // the same value.
                    reviewFlags.Add(new ReviewFlagEntity() { review_flag = review_flag, statu_flag = audit_flag, audit_flag = audit_flag, the_audit_flag = the_audit_flag, edit_flag = edit_flag, print_flag = print_flag });
                }
                return new TigerResult<List<ReviewFlagEntity>>(reviewFlags);
            }
            // The DataService error message is passed on, with a fixed ErrKey callers can test
            // for.
            return new TigerResult<List<ReviewFlagEntity>>(false, result.ErrMessage)
            {
                ErrKey = "REVIEW_FLAG_ERROR"
            };
        }

        /// <summary>
        /// 获取审核设置
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        public static bool GetAutoCheckSetting(DbHelper dbHelper)
        {
            //查看是否设置了自动审核
            string sql = $@"SELECT auto_check FROM kernel WHERE auto_check=1";
            // Returns true when any kernel row has auto_check=1. A failed query is reported as
            // false, the same as "not set".
            var result = DataService.GetDataForSql<DataTable>(dbHelper, sql);
            if (!result.Result)
            {
                return false;
            }
            return result.Data.Rows.Count > 0;
        }

        /// <summary>
        /// 获取用户权限表
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="oper_id"></param>
        /// <returns></returns>
        public static List<power> GetUserRights(DbHelper dbHelper, string oper_id)
        {
            // The operator filter sits in the join condition on C. The WHERE C.group_no<>'' then
            // keeps only rights of the operator's group, limited to the first 25 by serial_no.
            string sql = string.Format(@"select top 25 A.item,A.class_no from rights A
left join tblgroup B on A.group_no = B.group_no left join tamo C on C.group_no=B.group_no AND C.oper_id='{0}' where C.group_no<>'' order by serial_no", SqlText(oper_id));
            var result = DataService.GetDataForSql<DataTable>(dbHelper, sql);
            List<power> powers = new List<power>();
            if (result.Result)
            {
                foreach(DataRow row in result.Data.Rows)
                {
                    // The numeric item is cast straight to the func enum. A DBNull item makes
                    // Convert.ToInt32 throw.
                    int item = Convert.ToInt32(row["item"]);
                    string class_no = "|";
                    // An empty or missing class_no is stored as "|".
                    if (row["class_no"] == null || row["class_no"].ToString() == "")
                    {
                        class_no = "|";
                    }
                    else
                    {
                        class_no = row["class_no"].ToString();
                    }
                    powers.Add(new power((func)item, class_no));
                }
            }
            // When the query fails or finds no rights, every func value gets a power with class
            // "0". An enum with three values therefore yields three entries.
            if(powers.Count == 0)
            {
                foreach(func f in Enum.GetValues(typeof(func)))
                {
                    powers.Add(new power(f, "0"));
                }
            }
            return powers;
        }

        /// <summary>
        /// 获取用户功能
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="oper_id"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetUserFuncs(DbHelper dbHelper, string oper_id)
        {
            // The subquery is compared with '=', so SQL Server raises an error if tamo has more
            // than one row for oper_id. The method then returns an empty dictionary.
            string sql = string.Format(@" select B.[item],B.[class_no] from [rights] B where B.group_no=(select group_no from [tamo] where [oper_id]='{0}') and B.[item]>0 order by B.[serial_no] ", SqlText(oper_id));
            var result = DataService.GetDataForSql<DataTable>(dbHelper, sql);
            Dictionary<string, string> funcDict = new Dictionary<string, string>();
            if (result.Result)
            {
                foreach(DataRow row in result.Data.Rows)
                {
                    string key = row["item"].ToString().Trim();
                    string value = row["class_no"].ToString().Trim();
                    // When the same item appears more than once, the first row in serial_no order
                    // keeps its class_no.
                    if (!funcDict.ContainsKey(key))
                    {
                        funcDict[key] = value;
                    }
                }
            }
            return funcDict;
        }

        /// <summary>
        /// 取得系統設定值
        /// </summary>
        /// <returns></returns>
        public static string GetSystemOptionValue(DbHelper dbHelper, string sys_option_key, string defaultVal = "0")
        {
            // The key is passed as a parameter, not inlined.
            string sql = "select item from sysopt where sys_option_key=@sys_option_key";
            SqlParameter[] pms = new SqlParameter[] { new SqlParameter("@sys_option_key", sys_option_key) };
            var result = DataService.ExecuteScalar<string>(dbHelper, sql, pms);
            if (!result.Result)
            {
                ObmeNia.Service.Tool.Logs.Error("获取全局参数出错", result.ErrMessage);
                // A query failure returns an empty string, not defaultVal.
                return string.Empty;
            }
            // The stored value is returned when it is non-empty, or whenever defaultVal is itself
            // empty, in which case a null or empty value goes back unchanged. With no stored value
            // and the default "0", the result is "0".
            if (!string.IsNullOrEmpty(result.Data) || string.IsNullOrEmpty(defaultVal))
            {
                return result.Data;
            }
            return defaultVal;
        }

        /// <summary>
        /// 转换物料仓库
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="branch_nos"></param>
        /// <param name="serial_no"></param>
        /// <returns></returns>
        public static string ConvertBranchList(DbHelper dbHelper,string branch_nos,string serial_no)
        {
            // Stock rows for this serial are loaded only once and then served from the shared
            // table.
            if (ba_stock_info == null || ba_stock_info.Select("serial_no='" + serial_no + "'").Length == 0)
            {
                string sql = string.Format("SELECT * FROM stock where serial_no='{0}'", SqlText(serial_no));
                var result = DataService.GetDataForSql<DataTable>(dbHelper, sql);
                if (!result.Result) return "";
                if (ba_stock_info == null)
                {
                    ba_stock_info = result.Data;
                }
                else
                {
                    ba_stock_info.Merge(result.Data);
                }
                // The key is reapplied after every load so that Find works on (serial_no,
                // branch_no). Duplicate pairs in the stock data make this assignment throw.
                ba_stock_info.PrimaryKey = new DataColumn[] { ba_stock_info.Columns["serial_no"], ba_stock_info.Columns["branch_no"] };
                ObmeNia.Service.Tool.Logs.Debug("ConvertBranchList", "加载仓库信息");
            }

            string branch_list = "";
            // Codes are split on commas without trimming, so "01, 02" looks up " 02". Codes with
            // no stock row are skipped silently. For example, "01,99" with only 01 present yields
            // just that row's branch_id.
            string[] branchs = branch_nos.Split(',');
            for (var i = 0; i < branchs.Length; i++)
            {
                string branch_no = branchs[i];
                var dr = ba_stock_info.Rows.Find(new string[] { serial_no, branch_no });
                if (dr != null)
                {
                    if (!string.IsNullOrEmpty(branch_list))
                    {
                        branch_list += ",";
                    }
                    branch_list += dr["branch_id"]?.ToString();
                }
            }
            return branch_list;
        }

        /// <summary>
        /// 获取当前目录
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string getCurrentPath(string serial_no, string key)
        {
            // Outside a web request, the base is the location of the executing assembly.
            string path_url = Assembly.GetExecutingAssembly().Location;
            if (HttpContext.Current != null)
            {
                // Inside a web request, the path is mapped relative to the current request's
                // virtual directory.
                path_url = HttpContext.Current.Server.MapPath(@"..\OCSTemp");
            }
            // GetDirectoryName drops the last segment: the assembly file name in the first case,
            // the OCSTemp segment in the second.
            string path = Path.GetDirectoryName(path_url);
            if (!string.IsNullOrEmpty(key))
            {
                // The folders nest as base\key\serial_no. Each level is created when it is
                // missing, and an empty key or serial_no leaves out that level.
                path = path + "\\" + key;
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            if (!string.IsNullOrEmpty(serial_no))
            {
                path = path + "\\" + serial_no;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }

            return path;
        }

        /// <summary>
        /// 写数据
        /// </summary>
        /// <param name="content"></param>
        public static string WriteData(string serial_no, string writekey, string key, string content, int page, ref string filename)
        {
            try
            {
                var _path = getCurrentPath(serial_no, writekey);
                // Files go one level deeper, under base\writekey\serial_no\key.
                _path = _path + "\\" + key;
                if (!Directory.Exists(_path))
                {
                    Directory.CreateDirectory(_path);
                }
                if (filename == "")
                {
                    // The generated name is written back through the ref parameter, so later pages
                    // of the same export reuse it.
                    filename = key + DateTime.Now.ToString("yyyyMMdd");
                }
                // Pages above zero get a suffix. Key "inv" on page 2 gives inv + yyyyMMdd +
                // "-2.txt", while page 0 gives no suffix.
                string filepath = _path + "\\" + filename + (page > 0 ? "-" + page : "") + ".txt";
                // An existing file is left untouched but its path is still returned. AppendText
                // creates the file when it does not exist.
                if (!File.Exists(filepath))
                {
                    using (StreamWriter writer = File.AppendText(filepath))
                    {
                        writer.WriteLine(content);
                        writer.Close();
                    }
                }
                return filepath;
            }
            catch
            {
                // Any I/O error gives an empty path. filename may already have been filled in by
                // then.
                return "";
            }
        }

        /// <summary>
        /// 清理路径
        /// </summary>
        /// <param name="serial_no"></param>
        /// <param name="writekey"></param>
        public static void ClearData(string serial_no, string writekey)
        {
            try
            {
                string path = getCurrentPath(serial_no, writekey);
                // getCurrentPath creates the folder first, so the recursive delete always has
                // something to remove. An empty serial_no removes the whole writekey folder.
                Directory.Delete(path, true);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获取单号
        /// </summary>
        /// <returns></returns>
        public static string GetSheetNo(DbHelper dbHelper, string type_)
        {
            // The number comes from the database function f_sheet_no for the given type.
            string sql = "SELECT dbo.f_sheet_no(@querytype) f_code";
            var result = DataService.ExecuteScalar(dbHelper, sql, new SqlParameter[] { CreateDbParameter("@querytype", type_) });
            if (!result.Result)
            {
                ObmeNia.Service.Tool.Logs.Error("获取单号出错", result.ErrKey + " ErrMessage:" + result.ErrMessage);
                return "";
            }
            else
            {
                // The scalar is cast directly, so a non-string result throws, and a database NULL
                // turns into null.
                return (string)result.Data;
            }
        }

        /// <summary>
        /// 获取设备通信连接信息
        /// </summary>
        /// <param name="serial_no"></param>
        /// <returns></returns>
        public static TigerResult<connection> GetConnction(string serial_no)
        {
            // Marks agent rows with agent_version 5, 6, 7 or 8 as -1. The lookup further down
            // excludes -1, so once this runs those rows no longer produce a connection.
            const string update_distri = "UPDATE agent_info SET agent_version=-1 WHERE serial_number=@serial_no and (agent_version=5 or agent_version=7 or agent_version=6 or agent_version=8)";
            // For each of these listed serial numbers the update above runs and the serial is
            // logged at error level. The normal lookup still continues afterwards.
            if (serial_no == "602C010A062764")
            {
                var parms = new List<SqlParameter>();
                parms.Add(CreateDbParameter("@serial_no", "602C010A062764"));
                parms.Add(CreateDbParameter("@customer_id_aes", Encryption("CUSTOMER_ID_PLACEHOLDER", "602C010A062764")));
                parms.Add(CreateDbParameter("@version", "PRODUCT_UUID_1_PLACEHOLDER"));
                parms.Add(CreateDbParameter("@product_uuid_aes_app", Encryption("PRODUCT_UUID_1_PLACEHOLDER", "602C010A062764")));
                parms.Add(CreateDbParameter("@app_code_aes", Encryption("APP_CODE_1_PLACEHOLDER", "602C010A062764")));
                DataService.ExecuteNonQuery(ConnectionSetting.OnlineSourceDB, update_distri, parms.ToArray());
                ObmeNia.Service.Tool.Logs.Error("serial_no", serial_no);
            }
            else if (serial_no == "602C010A062765")
            {
                var parms = new List<SqlParameter>();
                parms.Add(CreateDbParameter("@serial_no", "602C010A062765"));
                parms.Add(CreateDbParameter("@customer_id_aes", Encryption("CUSTOMER_ID_PLACEHOLDER", "602C010A062765")));
                parms.Add(CreateDbParameter("@version", "PRODUCT_UUID_2_PLACEHOLDER"));
                parms.Add(CreateDbParameter("@product_uuid_aes_app", Encryption("PRODUCT_UUID_2_PLACEHOLDER", "602C010A062765")));
                parms.Add(CreateDbParameter("@app_code_aes", Encryption("APP_CODE_1_PLACEHOLDER", "602C010A062765")));
                DataService.ExecuteNonQuery(ConnectionSetting.OnlineSourceDB, update_distri, parms.ToArray());
                ObmeNia.Service.Tool.Logs.Error("serial_no", serial_no);
            }
            else if (serial_no == "602C010A062766")
            {
                var parms = new List<SqlParameter>();
                parms.Add(CreateDbParameter("@serial_no", "602C010A062766"));
                parms.Add(CreateDbParameter("@customer_id_aes", Encryption("CUSTOMER_ID_PLACEHOLDER", "602C010A062766")));
                parms.Add(CreateDbParameter("@version", "PRODUCT_UUID_3_PLACEHOLDER"));
                parms.Add(CreateDbParameter("@product_uuid_aes_app", Encryption("PRODUCT_UUID_3_PLACEHOLDER", "602C010A062766")));
                parms.Add(CreateDbParameter("@app_code_aes", Encryption("APP_CODE_1_PLACEHOLDER", "602C010A062766")));
                DataService.ExecuteNonQuery(ConnectionSetting.OnlineSourceDB, update_distri, parms.ToArray());
                ObmeNia.Service.Tool.Logs.Error("serial_no", serial_no);
            }
            else if (serial_no == "602C010A062767")
            {
                var parms = new List<SqlParameter>();
                parms.Add(CreateDbParameter("@serial_no", "602C010A062767"));
                parms.Add(CreateDbParameter("@customer_id_aes", Encryption("CUSTOMER_ID_PLACEHOLDER", "602C010A062767")));
                parms.Add(CreateDbParameter("@version", "PRODUCT_UUID_1_PLACEHOLDER"));
                parms.Add(CreateDbParameter("@product_uuid_aes_app", Encryption("PRODUCT_UUID_1_PLACEHOLDER", "602C010A062767")));
                parms.Add(CreateDbParameter("@app_code_aes", Encryption("APP_CODE_2_PLACEHOLDER", "602C010A062767")));
                DataService.ExecuteNonQuery(ConnectionSetting.OnlineSourceDB, update_distri, parms.ToArray());
                ObmeNia.Service.Tool.Logs.Error("serial_no", serial_no);
            }
            else if (serial_no == "SERIAL_NO_PLACEHOLDER")
            {
                var parms = new List<SqlParameter>();
                parms.Add(CreateDbParameter("@serial_no", "SERIAL_NO_PLACEHOLDER"));
                parms.Add(CreateDbParameter("@customer_id_aes", Encryption("CUSTOMER_ID_PLACEHOLDER", "SERIAL_NO_PLACEHOLDER")));
                parms.Add(CreateDbParameter("@version", "PRODUCT_UUID_3_PLACEHOLDER"));
                parms.Add(CreateDbParameter("@product_uuid_aes_app", Encryption("PRODUCT_UUID_3_PLACEHOLDER", "SERIAL_NO_PLACEHOLDER")));
                parms.Add(CreateDbParameter("@app_code_aes", Encryption("APP_CODE_2_PLACEHOLDER", "SERIAL_NO_PLACEHOLDER")));
                DataService.ExecuteNonQuery(ConnectionSetting.OnlineSourceDB, update_distri, parms.ToArray());
                ObmeNia.Service.Tool.Logs.Error("serial_no", serial_no);
            }

            // In middleware mode a stub connection is returned before the serial number is
            // validated and before any database access.
            if (ConnectionSetting.IsMiddleWare)
            {
                return new TigerResult<connection>(new connection() { connection_type = "ADMIN_Debug" });
            }

            if (string.IsNullOrEmpty(serial_no))
            {
                return new TigerResult<connection>(false, "设备编号错误") { ErrKey = "SERIAL_NO_ERROR" };
            }

            // A cached entry is reused for five minutes. One created at minute 0 is served until
            // minute 5, when it is reloaded.
            var connection = Connections.FirstOrDefault(u => u.serial_no == serial_no);
            if (connection == null
                || connection.create_date.AddMinutes(5) <= DateTime.Now)
            {
                ObmeNia.Service.Tool.Logs.Debug("连接数据库", "设备编号:" + serial_no + " :根据设备编号重新获取连接");
                var dbhelper = ConnectionSetting.OnlineSourceDB;
                // Only an active agent row qualifies, meaning activate_flag 1 and agent_version
                // not -1.
                string serial_sql = string.Format("select * from agent_info where serial_number='{0}' and agent_version<>-1 and activate_flag=1", SqlText(serial_no));
                var result = DataService.GetDataForSql<connection>(dbhelper, serial_sql);
                if (!result.Result)
                {
                    // An ErrKey of "0" from DataService is reported as CONNECTION_NULL. Other
                    // errors are returned as they are.
                    if (!string.IsNullOrEmpty(result.ErrKey) && result.ErrKey == "0")
                    {
                        return new TigerResult<connection>(false, "设备编号对应的连线在线数据库，无连线配置信息") { ErrKey = "CONNECTION_NULL" };
                    }
                    else
                    {
                        return result;
                    }
                }
                if (result.Data == null)
                {
                    result.Result = false;
                    result.ErrKey = "CONNECTION_NULL";
                    result.ErrMessage = "设备编号对应的连线在线数据库，无连线配置信息";
                    return result;
                }
                else
                {
                    // The row must provide at least one of connection_source or agent_webaddress.
                    if (string.IsNullOrEmpty(result.Data.connection_source) && string.IsNullOrEmpty(result.Data.agent_webaddress))
                    {
                        return new TigerResult<connection>(false, "设备编号对应的连线配置中无连线地址")
                        { ErrKey = "CONNECTION_NULL" };
                    }
                }

                // Licence rows for the device, restricted to at_flag=1.
                serial_sql = string.Format("select * from ocs where serial_no='{0}' and at_flag=1", SqlText(serial_no));
                var result2 = DataService.GetDataForSql<DataTable>(dbhelper, serial_sql);
                if (!result2.Result)
                {
                    return new TigerResult<connection>(false, result2.ErrMessage) { ErrKey = result2.ErrKey };
                }

                // 验证OCS是否已经加密的过期时间
                foreach (DataRow row in result2.Data.Rows)
                {
                    var product_uuid_aes = row["product_uuid_aes"] != DBNull.Value ? row["product_uuid_aes"].ToString() : "";
                    var valid_date_str = row["valid_date_str"] != DBNull.Value ? row["valid_date_str"].ToString() : "";
                    var cus_id_aes = row["customer_id_aes"] != DBNull.Value ? row["customer_id_aes"].ToString() : "";
                    // Each row's plain cus_id must equal its decrypted customer_id_aes. A single
                    // mismatch fails the whole call and nothing is cached.
                    if ((row["cus_id"].ToString()) != Decrypt(cus_id_aes, serial_no))
                    {
                        result.Result = false;
                        result.ErrKey = "OCS_VERIFY_ERROR";
                        result.ErrMessage = string.Format("设备编号({0})对应OCS校验错误", serial_no);
                        return result;
                    }

                    // Decrypted values replace the stored ciphertext in the row, so the JSON
                    // mapping below fills ocs objects with plain values.
                    row["valid_date_str"] = Decrypt(valid_date_str, serial_no);
                    row["product_uuid_aes"] = Decrypt(product_uuid_aes, serial_no);//--產品編號
                    row["valid_date_str"] = Decrypt(valid_date_str, serial_no);
                }
                // The DataTable goes through a JSON round-trip into ocs objects, which relies on
                // the column names matching ocs property names.
                var ocss = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ocs>>(Newtonsoft.Json.JsonConvert.SerializeObject(result2.Data));
                result.Data.ocss = ocss;
                // At least one licence must have a valid_date in the future. A device with no
                // licence rows also fails here.
                if (ocss.Where(a => a.valid_date > DateTime.Now).Count() == 0)
                {
                    result.Result = false;
                    result.ErrKey = "OCS_VERIFY_ERROR";
                    result.ErrMessage = string.Format("设备编号({0})对应OCS授权已过期。", serial_no);
                    return result;
                }

                // Stamped so the five-minute expiry above can be measured from now.
                result.Data.create_date = DateTime.Now;
                // The new entry is added before the stale one is removed, and both steps happen
                // under the same lock.
                lock (Connections)
                {
                    Connections.Add(result.Data);
                    if (connection != null)
                    {
                        Connections.Remove(connection);
                    }
                }

                return result;
            }
            else
            {
                return new TigerResult<connection>(connection);
            }
        }

        /// <summary>
        /// 更新OCS信息
        /// </summary>
        /// <param name="serial_no"></param>
        /// <returns></returns>
        public static bool UpdateOCSInfo(string serial_no)
        {
            try
            {
                // In middleware mode, and for one listed serial number, the refresh is skipped and
                // reported as success.
                if (ConnectionSetting.IsMiddleWare)
                {
                    return true;
                }
                if (serial_no == "602C010A062767")
                {
                    return true;
                }
                var now = DateTime.Now;
                // Defaults to one hour ago and is replaced only by a stored session time.
                var index_time = now.AddHours(-1);
                if (connectionSessionDict.ContainsKey(serial_no))
                {
                    //是否重写，重写是在上次小于5分钟以上
                    if (connectionSessionDict.TryGetValue(serial_no, out index_time))
                    {
                        // A refresh less than five minutes old ends the call with success and no
                        // remote request.
                        if ((DateTime.Now - index_time).TotalMinutes < 5)
                        {
                            return true;
                        }
                    }
                }

                var localDbHelper = ConnectionSetting.OnlineSourceDB;
                // This block runs only when the stored time is not earlier than the current time.
                // With the default of one hour ago it is skipped.
                if (index_time >= DateTime.Now)
                {
                    // Computes the end of the day of the latest send_date, minus 20 ms. A send at
                    // 09:00 gives 23:59:59.980 of that day.
                    var sql = $"select max(DATEADD(ms, -20, DATEADD(day, DATEDIFF(day, 0, send_date) + 1, 0))) as send_date from send where serial_no=@serial_no";
                    var result = DataService.ExecuteScalar(localDbHelper, sql, new SqlParameter[] { CreateDbParameter("@serial_no", serial_no) });
                    if (result.Result && result.Data != null)
                    {
                        // The difference is negative while that end-of-day moment is still ahead,
                        // so this returns early until 30 minutes after it has passed.
                        if ((DateTime.Now - (DateTime)result.Data).TotalMinutes < 30)
                        {
                            return true;
                        }
                    }
                }

                version? edition = null;
                int user_num = 1;
                string edition_prefix = "";
                DateTime valid_date = DateTime.Parse("1900-01-01");
                string uri = "http://ocs.example:8097/CustomerService.svc";
                // A channel factory is created per call with the shared binding, and disposed when
                // the block ends.
                using (var proxy = new ChannelFactory<
                    ocsService.ICustomerService>(
                    GetBinding(), new EndpointAddress(uri)))
                {
                    var pClient = proxy.CreateChannel();
                    ocsService.CustomerRegisterFilter cus = new ocsService.CustomerRegisterFilter();
                    cus.serial_no = serial_no;
                    var result = pClient.GetCustomerRegisterRecords(cus);

                    // A non-zero response code ends the call with false and leaves the database
                    // unchanged.
                    if (result.RespCode != 0)
                    {
                        return false;
                    }
                    foreach (var item in result.Object)
                    {
                        // The edition text selects a version value. Any other text leaves edition
                        // null and the record is skipped below.
                        var edition_flag = item.CurrEdtion.edition_flag;
                        edition = null;
                        if (edition_flag == "倉管")
                        {
                            edition = version.WarehouseOperator_W56;
                        }
                        if (edition_flag == "業務")
                        {
                            edition = version.Sale_W57;
                        }
                        if (edition_flag == "經銷")
                        {
                            edition = version.Distribution_W58;
                        }

                        var end_date = item.current_purchased_product.end_date;
                        now = DateTime.Now;
                        // Records without an end date, or whose end date has passed, are ignored.
                        bool is_valid = end_date.HasValue && end_date.Value >= now;
                        if (!is_valid || !edition.HasValue)
                        {
                            continue;
                        }

                        user_num = item.current_purchased_product.user_num.Value;
                        // A user count of 0 is stored as 1. A null user_num or CheckStatus throws,
                        // which the catch turns into false.
                        if (user_num == 0)
                        {
                            user_num = 1;
                        }
                        valid_date = item.current_purchased_product.end_date.Value;
                        // CheckStatus 0 stores the fixed 1900-01-01 value as the valid date.
                        if (item.current_purchased_product.CheckStatus.Value == 0)
                        {
                            valid_date = Convert.ToDateTime("1900-01-01");
                        }

                        string connection_type = "ADMIN_Debug";
                        // edition_prefix is assigned only the empty string above, so this equals
                        // mainsoft_product_type as text.
                        string mainsoft_product_type = string.Format("{0}{1}", edition_prefix, item.customer_info.mainsoft_product_type.ToString());

                        // The update covers every ocs row of the serial, so when several records
                        // qualify, the last one processed decides the stored values.
                        string sql_update = "update ocs set connection_type=@connection_type, mainsoft_product_type=@mainsoft_product_type, customer_id_aes=@customer_id_aes, version=@version, product_uuid_aes_app=@product_uuid_aes_app, app_code_aes=@app_code_aes";
                        sql_update += " where serial_no=@serial_no";
                        var parms = new List<SqlParameter>();
                        parms.Add(CreateDbParameter("@serial_no", serial_no));
                        parms.Add(CreateDbParameter("@connection_type", connection_type));
                        parms.Add(CreateDbParameter("@mainsoft_product_type", mainsoft_product_type));
                        // customer_id_aes stores the encrypted user count, version the edition
                        // name in plain text, product_uuid_aes_app the encrypted edition, and
                        // app_code_aes the encrypted valid date as culture-formatted text.
                        parms.Add(CreateDbParameter("@customer_id_aes", Encryption(user_num.ToString(), serial_no)));
                        parms.Add(CreateDbParameter("@version", edition.Value.ToString()));
                        parms.Add(CreateDbParameter("@product_uuid_aes_app", Encryption(edition.Value.ToString(), serial_no)));
                        parms.Add(CreateDbParameter("@app_code_aes", Encryption(valid_date.ToString(), serial_no)));
                        var updateResult = DataService.ExecuteNonQuery(localDbHelper, sql_update, parms.ToArray());
                        if (!updateResult.Result)
                        {
                            ObmeNia.Service.Tool.Logs.Error("UpdateOCSInfo", updateResult.ErrKey + ":" + updateResult.ErrMessage);
                            continue;
                        }

                        // The session time is recorded only after a successful update, so a failed
                        // update is retried on the next call.
                        if (!connectionSessionDict.ContainsKey(serial_no))
                        {
                            connectionSessionDict.Add(serial_no, DateTime.Now);
                        }
                        else
                        {
                            connectionSessionDict[serial_no] = DateTime.Now;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a remote call failure, is logged and reported as false.
                ObmeNia.Service.Tool.Logs.Error("UpdateOCS", ex.ToString());
                return false;
            }
            return true;
        }
         
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="express"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Encryption(string express, string key)
        {
            // Encryption and Decrypt both use this same fixed key, so a value written with one can
            // be read back with the other.
            var a_sParam = "ENCRYPTION_KEY_PLACEHOLDER";
            return DesEncrypt(express, a_sParam);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="ciphertext"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        static public string Decrypt(string ciphertext, string key)
        {
            var a_sParam = "ENCRYPTION_KEY_PLACEHOLDER";
            return DesDecrypt(ciphertext, a_sParam);
        }

        /// <summary>
        /// 获取OCS连接配置
        /// </summary>
        /// <param name="serial_no"></param>
        /// <returns></returns>
        public static string GetConnectionConfig(string serial_no)
        {
            try
            {
                string uri = "http://ocs.example:8097/CustomerService.svc";
                // UNION drops duplicate addresses. With no ORDER BY, which row comes first is
                // decided by the server, not by the agent_version 99 branch.
                string sql = $@"
select ag_openadress from agent_info where serial_number='{SqlText(serial_no)}'  and agent_version=99
union 
(select ag_openadress from agent_info where serial_number='{SqlText(serial_no)}' and agent_version<>99 )
";
                using (var proxy = new ChannelFactory<
                    ocsService.ICustomerService>(
                    GetBinding(), new EndpointAddress(uri)))
                {
                    // The SQL text is sent to the remote service, which runs it and returns a
                    // DataTable.
                    var result = proxy.CreateChannel().GetDynamicDataTable(sql, "");
                    DataTable data = new DataTable();
                    if (result.RespCode == ocsService.ResponseCode.Success)
                    {
                        data = result.Object;
                        if (data.Rows.Count > 0)
                        {
                            return data.Rows[0]["ag_openadress"].ToString();
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            catch
            {
                // Any exception, as well as an empty result, yields an empty address.
                return "";
            }
            return "";
        }

        /// <summary>
        /// 验证点数
        /// </summary>
        /// <param name="serial_no"></param>
        /// <param name="edition"></param>
        /// <param name="uuid"></param>
        /// <param name="model"></param>
        /// <param name="permitPoints"></param>
        /// <returns></returns>
        public static TigerResult<string> ValidataPoints(string serial_no, string edition, string uuid, string model, int permitPoints, string username)
        {
            if (ConnectionSetting.IsMiddleWare)
            {
                return new TigerResult<string>(true, "");
            }

            // An identifier made only of zero groups is accepted without any check.
            if (uuid == "00-00-00-00-00-00")
            {
                return new TigerResult<string>(true, "");
            }

            // The stored procedure registers or fetches this machine. Its first table returns
            // isnew, which is non-zero when the machine has not been seen before.
            var sql = "sp_insertOrgetPopIntp";
            var dbhelper = ConnectionSetting.OnlineSourceDB;
            var parms = new List<SqlParameter>();
            parms.Add(CreateDbParameter("@serial_no", serial_no));
            parms.Add(CreateDbParameter("@customer_mac", uuid));
            parms.Add(CreateDbParameter("@version", edition));
            parms.Add(CreateDbParameter("@points", permitPoints));
            parms.Add(CreateDbParameter("@last_customer_mac", username + model));
            var result = DataService.ExecuteDataSet(dbhelper, sql, parms.ToArray());
            if (!result.Result)
            {
                return new TigerResult<string>(false, result.ErrMessage) { ErrKey = result.ErrKey };
            }
            // Both columns are cast directly to int, so a column of another type throws
            // InvalidCastException.
            var used = (int)result.Data.Tables[0].Rows[0]["isnew"] == 0 ? false : true;
            var usednum = (int)result.Data.Tables[0].Rows[0]["usednum"];
            var sql1 = @"SELECT a.serial_no,a.version,a.points,a.customer_mac,a.last_customer_mac FROM variable a where serial_no='{0}' and version='{1}'";
            var result1 = DataService.GetDataForSql<DataTable>(dbhelper, string.Format(sql1, SqlText(serial_no), SqlText(edition)));
            if (!result1.Result)
            {
                return new TigerResult<string>(false, result1.ErrMessage) { ErrKey = result1.ErrKey };
            }
            var sumPoints = 0;
            if (result1.Data.Rows.Count == 0)
            {
                // With no variable row for this serial and version, the check passes and nothing
                // is written.
                return new TigerResult<string>(true, "");
            }
            else
            {
                // A null customer_mac is the first install, so the count becomes 1 and is written
                // back.
                if (result1.Data.Rows[0]["customer_mac"] == DBNull.Value)
                {
                    sumPoints = 1;
                    used = true;//如果是首台安装只有自增用到数量。
                }
                else
                {
                    // customer_mac holds the encrypted usage count written by UpdatePointUse.
                    var usedPoints = Decrypt(result1.Data.Rows[0]["customer_mac"].ToString(), serial_no);

                    if (used)//检验使用数是否大于授权数，使用新机器安装时做检验
                    {
                        // A new machine adds one. A stored 3 becomes 4, which passes with
                        // permitPoints 4 and fails with 3.
                        sumPoints = Convert.ToInt32(usedPoints) + 1;
                    }
                    else
                    {
                        sumPoints = Convert.ToInt32(usedPoints);
                    }

                    if (sumPoints > permitPoints)
                    {
                        return new TigerResult<string>(false, "使用数量大于授权数量") { ErrKey = "VALIDATE_COUNT_ERROR" };
                    }
                }
            }
            // The count is stored only when a machine was newly counted, which includes the first
            // install.
            if (used)
            {
                UpdatePointUse(serial_no, edition, sumPoints);
            }
            return new TigerResult<string>(true, "");
        }

        /// <summary>
        /// 更新使用点数
        /// </summary>
        /// <param name="serial_no"></param>
        /// <param name="edition"></param>
        /// <param name="points"></param>
        public static void UpdatePointUse(string serial_no, string edition, int points)
        {
            if (ConnectionSetting.IsMiddleWare)
                return;
            // The count is encrypted before being written into customer_mac. An empty edition
            // updates that column for every version of the serial.
            string sql = string.Format("update variable set customer_mac='{1}' where serial_no='{0}'", SqlText(serial_no), SqlText(Encryption(points.ToString(), serial_no)));
            if (!string.IsNullOrEmpty(edition))
            {
                sql += string.Format(" and version='{0}'", SqlText(edition));
            }
            DataService.ExecuteNonQuery(ConnectionSetting.OnlineSourceDB, sql);
        }

        /// <summary>
        /// 创建数据库参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static SqlParameter CreateDbParameter(string name, object val)
        {
            return new SqlParameter(name, val);
        }

        /// <summary>
        /// 转义SQL字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Single quotes are doubled, so O'Neil becomes O''Neil. Null stays null, and
            // string.Format renders it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 通讯数据绑定
        /// </summary>
        /// <returns></returns>
        private static BasicHttpBinding GetBinding()
        {
            try
            {
                // Built once and then shared. All size limits are set to their maximum, transfer
                // is streamed, and open, send and receive wait up to 20 minutes.
                if (_ClientBindIng == null)
                {
                    _ClientBindIng = new System.ServiceModel.BasicHttpBinding();
                    _ClientBindIng.MaxBufferSize = int.MaxValue;
                    _ClientBindIng.MaxReceivedMessageSize = long.MaxValue;
                    _ClientBindIng.MaxBufferPoolSize = long.MaxValue; ;
                    _ClientBindIng.TransferMode = System.ServiceModel.TransferMode.Streamed;
                    _ClientBindIng.ReaderQuotas.MaxArrayLength = int.MaxValue;
                    _ClientBindIng.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                    _ClientBindIng.ReaderQuotas.MaxStringContentLength = int.MaxValue;

                    _ClientBindIng.ReaderQuotas.MaxDepth = int.MaxValue;
                    _ClientBindIng.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;

                    _ClientBindIng.OpenTimeout = TimeSpan.FromMinutes(20d);
                    _ClientBindIng.ReceiveTimeout = TimeSpan.FromMinutes(20d);
                    _ClientBindIng.SendTimeout = TimeSpan.FromMinutes(20d);
                }
                return _ClientBindIng;
            }
            catch
            {
                // If building the binding throws, null is returned to the channel factory callers.
                return null;
            }
        }

        /// <summary>
        /// 获取合计sql
        /// </summary>
        /// <param name="fromTableSql"></param>
        /// <param name="whereSql"></param>
        /// <param name="groupSql"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static string GetCountSql(string fromTableSql, string whereSql, string groupSql, int pageSize)
        {
            // A page size of zero or less means no count query is wanted.
            if (pageSize <= 0)
            {
                return "";
            }
            // fromTableSql is appended directly after "as count", so it must begin with a space
            // and FROM.
            var sb = new StringBuilder("Select Count(1) as count");
            sb.Append(fromTableSql);
            if (!string.IsNullOrEmpty(whereSql))
            {
                sb.Append(" where ");
                sb.Append(whereSql);
            }
            sb.Append(" ");
            sb.Append(groupSql);
            // The outer query counts the rows of the inner one. With a GROUP BY it returns the
            // number of groups, and without one the inner query gives a single row, so the result
            // is 1.
            return "Select count(1) from (" + sb.ToString() + ") as t1";
        }

        /// <summary>
        /// 获取列表数据合计
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="total_count"></param>
        /// <returns></returns>
        public static Total GetTotal(int page, int pageSize, int total_count)
        {
            int page_count;
            // A page size of 0 is treated as 1.
            if (pageSize == 0)
            {
                pageSize = 1;
                page_count = total_count / pageSize;
            }

            // Ceiling division: 25 rows with pageSize 10 give 3 pages, and 20 rows give 2.
            if (total_count % pageSize > 0)
            {
                page_count = total_count / pageSize;
                page_count++;
            }
            else
            {
                page_count = total_count / pageSize;
            }

            // page is clamped to [1, page_count]. With no rows, page_count is 0 and page ends up
            // as 1.
            if (page > page_count)
            {
                page = page_count;
            }
            if (page < 1)
            {
                page = 1;
            }
            return new Total(total_count, page_count, page);
        }

        /// <summary>
        /// 压缩图片
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="destHeight"></param>
        /// <param name="destWidth"></param>
        /// <returns></returns>
        public static Bitmap ZoomImage(Bitmap bitmap, int destHeight, int destWidth, bool To1bpp)
        {
            try
            {
                // When To1bpp is set, a new 1-bit bitmap is returned. Otherwise the same instance
                // comes back, and the same happens if the conversion throws.
                if (To1bpp)
                    return Utility.ConvertTo24bppTo1bpp(bitmap);

                return bitmap;
            }
            catch
            {
                return bitmap;
            }
        }
        /// <summary>
        /// 图片转换为一比特
        /// </summary>
        /// <param name="SrcImg"></param>
        /// <returns></returns>
        public unsafe static Bitmap ConvertTo24bppTo1bpp(Bitmap SrcImg)
        {
            // The source is locked as 24bpp for reading and the new target as 1bpp for writing,
            // and both are walked row by row using their own strides.
            Bitmap TarImg = new Bitmap(SrcImg.Width, SrcImg.Height, PixelFormat.Format1bppIndexed);
            BitmapData SrcData = SrcImg.LockBits(new Rectangle(0, 0, SrcImg.Width, SrcImg.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb), TarData = TarImg.LockBits(new Rectangle(0, 0, SrcImg.Width, SrcImg.Height), ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed);
            int Width = SrcImg.Width, Height = SrcImg.Height, SrcStride = SrcData.Stride, TarStride = TarData.Stride;
            byte* pSrc = (byte*)SrcData.Scan0, pTar = (byte*)TarData.Scan0, pSrcLine, pTarLine;
            for (int i = 0; i < Height; ++i)
            {
                pSrcLine = pSrc + i * SrcStride;
                pTarLine = pTar + i * TarStride;
                // Index is the bit mask for the current pixel. It starts at the high bit, so the
                // leftmost pixel of each group of eight lands in the top bit.
                int Value = 0, Index = 0b10000000;
                for (int j = 0; j < Width; ++j)
                {
                    // The pixel bytes are in B, G, R order. B + 2G + R at or above 512 sets the
                    // bit, for a maximum of 1020. Gray 128 gives 512 and is set, while 127 gives
                    // 508 and is clear. Index 1 in a new 1bpp bitmap's default palette is white.
                    if (*pSrcLine + (*(pSrcLine + 1) << 1) + *(pSrcLine + 2) >= 0b1000000000)
                        Value += Index;
                    // After the eighth pixel the byte is stored and the mask resets for the next
                    // group.
                    if (Index == 1)
                    {
                        *pTarLine = (byte)Value;
                        ++pTarLine;
                        Value = 0;
                        Index = 0b10000000;
                    }
                    else
                        Index >>= 1;
                    pSrcLine += 3;
                }
                // A partly filled byte is flushed at the end of each row. Width 10 leaves the last
                // two pixels in the top bits of the second byte.
                if (Index != 0b10000000)
                    *pTarLine = (byte)Value;
            }
            // Unlocking writes the target data back into the bitmap before it is returned.
            SrcImg.UnlockBits(SrcData);
            TarImg.UnlockBits(TarData);
            return TarImg;
        }

        /// <summary>
        /// 获得单色图
        /// </summary>
        /// <param name="SrcImg"></param>
        /// <returns></returns>
        public static Bitmap getSinglePic(Bitmap SrcImg)
        {
            Bitmap TarImg = new Bitmap(SrcImg.Width, SrcImg.Height, PixelFormat.Format1bppIndexed);
            BitmapData TarData = TarImg.LockBits(new Rectangle(0, 0, SrcImg.Width, SrcImg.Height), ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed);

            int Width = SrcImg.Width, Height = SrcImg.Height;

            for (int y = 0; y < Height; y++)
            {
                // Row buffer of (Width+7)/8 bytes, so width 10 needs 2 bytes.
                byte[] arr = new byte[(Width + 7) / 8];
                for (int x = 0; x < Width; ++x)
                {
                    var color = SrcImg.GetPixel(x, y);
                    // Only pure white (255,255,255) sets a bit. Every other colour stays at index
                    // 0.
                    if (color.R == 255 && color.G == 255 && color.B == 255)
                    {
                        arr[x / 8] |= (byte)(0b10000000 >> (x % 8));
                    }
                }
                // Each row is copied to its own stride offset. Padding bytes beyond the buffer
                // length are not written.
                Marshal.Copy(arr, 0, TarData.Scan0 + TarData.Stride * y, arr.Length);
            }
            TarImg.UnlockBits(TarData);
            return TarImg;
        }
    }
}
