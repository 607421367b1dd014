/*
 * Builds the option list for the ba.enum request and returns it as JSON, choosing the source by
 * enum_type. Cases 1, 2 and the default fill fixed lists that fall through to a shared wrapper,
 * which also sets Total. Cases 3 to 7 and 20 query a table through DataService.GetDataForSql and
 * return straight from the switch, so their results never receive that Total. Case 20 also adjusts
 * the query result before returning it.
 */
namespace ObmeNia.Service.Request
{
    using Globals.Result;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using ObmeNia.Service.InterFace;
    using ObmeNia.Service.Models;
    using ObmeNia.Service.Utility;

    public class ba_enum_request : base_request, IRequest
    {
        public int enum_type { get; set; }

        public string Execute()
        {
            List<BaEnum> list = new List<BaEnum>();
            // Any enum_type not listed, including the int default 0, takes the default branch.
            switch (enum_type)
            {
                case 1:
                    list.Add(new BaEnum { value = null, text = "全部" });
                    list.Add(new BaEnum { value = "", text = "请选择" });
                    list.Add(new BaEnum { value = "1", text = "有" });
                    list.Add(new BaEnum { value = "_null", text = "所有" });
                    list.Add(new BaEnum { value = "1", text = null });
                    list.Add(new BaEnum { value = "_null", text = null });
                    break;
                case 2:
                    list.Add(new BaEnum { value = "", text = null });
                    list.Add(new BaEnum { value = "1", text = null });
                    list.Add(new BaEnum { value = "_null", text = null });
                    break;
                case 3:
                    return JsonConvert.SerializeObject(DataService.GetDataForSql<List<BaEnum>>(dbHelper, string.Format(@"select t.item_code, t.sup_name from BASE_SUP3 t")));
                case 4:
                    return JsonConvert.SerializeObject(DataService.GetDataForSql<List<BaEnum>>(dbHelper, string.Format(@"select t.vendor_item_id,t.vendor_short_name_ch from  BASE_VENDOR_ITEM t")));
                case 5:
                    return JsonConvert.SerializeObject(DataService.GetDataForSql<List<BaEnum>>(dbHelper, string.Format(@"select t.item_code, t.item_name from BASE_PROJECT2 t")));
                case 6:
                    return JsonConvert.SerializeObject(DataService.GetDataForSql<List<BaEnum>>(dbHelper, string.Format(@"select t.fee_code, t.fee_name from BASE_FEE t")));
                case 7:
                    TigerResult<List<BaEnum>> data = DataService.GetDataForSql<List<BaEnum>>(dbHelper, string.Format(@"select t.branch_No , t.branch_name from BRANCH2 t"));
                    // The query result is returned as it is unless it failed with ErrKey "1". In
                    // that case list is still empty here, so an empty successful result is
                    // returned instead.
                    if (data.Result || data.ErrKey != "1")
                    {
                        return JsonConvert.SerializeObject(data);
                    }
                    return JsonConvert.SerializeObject(new TigerResult<List<BaEnum>>(list));
                case 20:
                    TigerResult<List<BaEnum>> result = DataService.GetDataForSql<List<BaEnum>>(dbHelper, string.Format(@"select t.prov_short_name from BAPROVINCE t"));
                    // A failure with ErrKey "1" gives a list holding only the blank-valued
                    // placeholder entry. Any other failure continues below and is turned into a
                    // success.
                    if (!result.Result && result.ErrKey == "1")
                    {
                        list.Add(new BaEnum { value = "", text = "无" });
                        return JsonConvert.SerializeObject(new TigerResult<List<BaEnum>>(list));
                    }
                    if (result.Data == null)
                    {
                        result.Data = new List<BaEnum>();
                    }
                    // Result is forced to true so the caller always receives a list headed by the
                    // placeholder.
                    if (!result.Result)
                    {
                        result.Result = true;
                    }
                    // Values are renumbered by position after the placeholder is inserted. For
                    // example, two provinces give values "0" for the placeholder, then "1" and
                    // "2", replacing whatever the query put in value.
                    result.Data.Insert(0, new BaEnum { value = "", text = "无" });
                    int count = 0;
                    foreach (BaEnum item in result.Data)
                    {
                        item.value = count.ToString();
                        count++;
                    }
                    return JsonConvert.SerializeObject(result);
                default:
                    list.Add(new BaEnum { value = "", text = "请选择" });
                    list.Add(new BaEnum { value = "1", text = "有" });
                    list.Add(new BaEnum { value = "_null", text = "所有" });
                    list.Add(new BaEnum { value = null, text = "全部" });
                    break;
            }
            // Only cases 1, 2 and the default reach this point. Total is built from the list count
            // and 1, 1, so the default list of four entries gives Total(4, 1, 1).
            TigerResult<List<BaEnum>> enumResult = new TigerResult<List<BaEnum>>(list);
            enumResult.Total = new Total(list.Count, 1, 1);
            return JsonConvert.SerializeObject(enumResult);
        }

        public string RequestName()
        {
            return "ba.enum";
        }
    }
}
