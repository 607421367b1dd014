/*
 * Bundles one client connection's DbHelper with its serial number, its connection type and a
 * dictionary of check flags. Every property has a private setter and is assigned only in the
 * constructor. The dictionary returned by CheckDic stays mutable, so callers can change its flags
 * in place.
 */
using System;
using System.Collections.Generic;
using Tiger.DataAccessEx;

namespace ObmeNia.Service.Utility
{
    /// <summary>
    /// 数据库流连接，这是每次客户端发起一个请求，绑定一个连接。
    /// </summary>
    public class DBChannelContainer
    {
        String serial_no;

        public String SerialNo
        {
            get { return serial_no; }
            private set { serial_no = value; }
        }

        String connection_type;

        public String Connection_type
        {
            get { return connection_type; }
            private set { connection_type = value; }
        }
  
        DbHelper channel;
        Dictionary<CheckDBType, Boolean> checkDic;

        public DbHelper Channel
        {
            get { return channel; }
            private set { channel = value; }
        }

        public Dictionary<CheckDBType, Boolean> CheckDic
        {
            get { return checkDic; }
            private set { checkDic = value; }
        }

        public DBChannelContainer(DbHelper dbHelper, String serial_no, String connection_type)
        {
            // Every CheckDBType that ConnectionSetting.DoCheckAndUpdateDB reads needs an entry
            // here, because it indexes CheckDic directly. Starting each flag at false means the
            // first DoCheckAndUpdateDB call on a new container invokes every check.
            CheckDic = new Dictionary<CheckDBType, bool>();
            // 查看数据库有没有被初始化过
            CheckDic[CheckDBType.checkDBInit] = false;
            // 查看规则生成表达式被检查过没有
            CheckDic[CheckDBType.uf_auto_gen_item_no] = false;
            //pr_app_get_sheet_info
             CheckDic[CheckDBType.pr_app_get_sheet_info] = false;
             //pr_app_get_sheet_list
              CheckDic[CheckDBType.pr_app_get_sheet_list] = false;
              //Pr_Serv_ta_allot_end
               CheckDic[CheckDBType.Pr_Serv_ta_allot_end] = false;
              CheckDic[CheckDBType.Pr_Serv_po_plan_create] = false;

              // 检查生成计划初始化
              CheckDic[CheckDBType.Pr_Serv_po_plan_collect] = false;

              CheckDic[CheckDBType.pr_app_mrp_import_data] = false;



              CheckDic[CheckDBType.app_menu] = false;

              

              CheckDic[CheckDBType.pr_app_sheet_approve] = false;

              CheckDic[CheckDBType.pr_app_sheet_delete] = false;

              CheckDic[CheckDBType.uf_realtime_stock] = false;


              CheckDic[CheckDBType.uf_get_paydate] = false;

              SerialNo = serial_no;

              Connection_type = connection_type;

              // The helper is stored as given. GetClientChannel returns this same instance for
              // every later request with this serial number.
              Channel = dbHelper;
        }
    }

 
}
