/*
 * Serves the supplier list query: DoQuerySup builds a filter that drops rows with status 2 and,
 * when search is given, matches it against supplier number or name, then fetches BaSup rows using
 * pageSize and page; Execute returns that result as JSON. Query errors are logged and turned into
 * a failed result keyed with the same code RequestName returns. ConverGroup separately buckets a
 * supplier list by pinyin initial into q_group_sup objects, each pairing a key with its suppliers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Globals.Result;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 供应商列表的查询
    /// </summary>
    public class q_supplier_request : base_achieve_request, IRequest
    {
         public string search { set; get; }
        

         public string Execute()
         {
             
             return JsonConvert.SerializeObject(DoQuerySup());

         }

         public TigerResult<List<BaSup>> DoQuerySup()
         {
             string colList = @"sup_no,sup_name,p_linkman,p_telephone,phone,email,address,pay_mode,cost_rate,
            is_export,online_payment,currency,sup_file,tax_rate,status,create_date,modifier_date,sup_pym,remark,is_drp,sup_type,sup_user,sup_mobile,is_back";
             string filters = @" a.status <>2 ";
             if (!string.IsNullOrEmpty(search))
                 filters += string.Format(" and (sup_no like '%{0}%' or sup_name like '%{0}%')", search.Replace("'", "''"));
             // Splitting this on '&' yields four entries, and only the last one carries a value.
             string args = "rows=&page=&filters=&colList=" + colList;
             string sortName = "";
             string sortOrder = "desc";
             string tables = @" Ba_Sup a";
             try
             {
                 return DataService.GetDataForSql<List<BaSup>>(dbHelper, tables, filters, sortName, sortOrder, colList, args.Split('&'), pageSize, page);
             }
             catch (Exception e)
             {

                 Logs.Error("q_supplier_request", e.Message);

                 return new TigerResult<List<BaSup>>(false, e.Message) { ErrKey = "500002" };
             }
         }

        /// <summary>
        /// 按拼音首字母组合用户对象
        /// </summary>
        public List<q_group_sup> ConverGroup(List<BaSup> _list)
        {
            var q = from t in _list
                    group t by new
                    {
                        // The key is "#" when is_back is "1" or sup_pym is empty, and otherwise
                        // the first character, so sup_pym "zs" groups under "z"; groups come out
                        // in the order their first member appears.
                        f = t.is_back == "1" ? "#" : (string.IsNullOrEmpty(t.sup_pym) ? "#" : t.sup_pym.Substring(0, 1))
                    } into g
                    select new
                    {
                        key = g.Key,
                        sups = g.ToArray()
                    };
            var ret = new List<q_group_sup>();
            foreach (var u in q)
            {
                ret.Add(new q_group_sup(u.key.f, u.sups));
            }
            return ret;
        }

        /// <summary>
        /// 请求名称
        /// </summary>
        public string RequestName()
        {
            return "500002";
        }

    }
    
    public class q_group_sup
    {
        public string pym { set; get; }
        public BaSup[] sups { set; get; }

        public q_group_sup(string _pym, BaSup[] _sups)
        {
            pym = _pym;
            sups = _sups;
        }
    }
}
