/*
 * Hands out database helpers for client requests. When IsMiddleWare is false, GetClientChannel
 * keeps one DBChannelContainer per serial number in a shared dictionary. It creates each container
 * on first use under a lock, and runs DoCheckAndUpdateDB on it at creation and again on every
 * later lookup. When IsMiddleWare is true, every caller gets the single lazily built
 * OnlineSourceDB, so OnlineConnctionString must be set before that property is first read.
 * ReportSqlitebDB is separate and builds a fresh SQLite helper on each access.
 */
using Globals;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Tiger.DataAccessEx;
using ObmeNia.Service.Models;

namespace ObmeNia.Service.Utility
{
    public static partial class ConnectionSetting
    {
        static DbHelper mainDbHelper;
        /// <summary>
        /// Cache of channels keyed by serial_no. Entries are only added here, never removed, so a
        /// serial number keeps its first helper.
        /// </summary>
        static Dictionary<String, DBChannelContainer> dbChannelContainer;
        /// <summary>
        /// Guards the creation of new entries in dbChannelContainer.
        /// </summary>
        static Object sync_obj = null;

        public static Dictionary<String, DBChannelContainer> DbChannelContainer
        {
            get { return ConnectionSetting.dbChannelContainer; }
        }

        static ConnectionSetting()
        {
            dbChannelContainer = new Dictionary<string, DBChannelContainer>();

            mainDbHelper = null;

            sync_obj = new object();
        }

        public static DbHelper OnlineSourceDB
        {
            get
            {
                // The helper is built only while mainDbHelper is null, so changing
                // OnlineConnctionString later does not affect a helper already created.
                if (mainDbHelper == null)
                {
                    mainDbHelper = DbHelper.GetHelper(OnlineConnctionString);
                }
                return mainDbHelper;
            }
        }

        public static Boolean IsMiddleWare{get;set;}
        public static String OnlineConnctionString { get; set; }
        public static DbHelper GetClientChannel(connection conAgrs)
        {
            Boolean middleWare = ConnectionSetting.IsMiddleWare;
      
            if (!middleWare)
            {
                // 读取流水账，如果没有则创建
                string serial_no = conAgrs.serial_no;
                string conString = conAgrs.connection_source;
                string connecttyp = conAgrs.connection_type;

                // Fast path without the lock: a known serial number reuses its container, but its
                // checks still run on every call, so any flag left false is tried again.
                if (dbChannelContainer.ContainsKey(conAgrs.serial_no))
                {
                    DoCheckAndUpdateDB(dbChannelContainer[serial_no]);
                    return dbChannelContainer[serial_no].Channel;
                }
                lock (sync_obj)
                {
                    // Re-checked inside the lock so that two requests racing on a new serial
                    // number cannot both add it; the second one falls through to the lookup below.
                    if (!dbChannelContainer.ContainsKey(conAgrs.serial_no))
                    {
                    
                        DbHelper channel = null;
                        DBChannelContainer newChannel = null;

                        // A connection_type of "1" builds a direct helper from connection_source.
                        // Any other value, including null, goes through GetAgentHelper with the
                        // agent address, user and serial number.
                        if (connecttyp == "1")
                        {
                            channel = DbHelper.GetHelper(conString);
                        }
                        else
                        {
                            channel = DbHelper.GetAgentHelper(conAgrs.agent_webaddress, conAgrs.agent_user,conAgrs.serial_no);
                        }

                        newChannel = new DBChannelContainer(channel, conAgrs.serial_no, connecttyp);
                        // The checks run before the container is added, so if one throws, nothing
                        // is cached and the next request starts again with a new helper.
                        DoCheckAndUpdateDB(newChannel);
                        // 加入流水账
                        dbChannelContainer.Add(serial_no, newChannel);
                        return newChannel.Channel;
                    }
                }
                return dbChannelContainer[serial_no].Channel;
            }
            else
            {
                return ConnectionSetting.OnlineSourceDB;
            }
        }

        /// <summary>
        /// For each flag in CheckDic that is still false, calls the matching CheckAndUpdateDB
        /// routine. Every key read here must be set in the DBChannelContainer constructor, or the
        /// indexer throws KeyNotFoundException.
        /// </summary>
        private static void DoCheckAndUpdateDB(object channelContainer)
        {
            DBChannelContainer container = (DBChannelContainer)channelContainer;

            //检查数据库初始化
            if (!container.CheckDic[CheckDBType.checkDBInit])
            {
                CheckAndUpdateDB.CheckAndUpdateDBInit(container);
            }
            //uf_auto_gen_item_no
            if (!container.CheckDic[CheckDBType.uf_auto_gen_item_no])
            {
                CheckAndUpdateDB.CheckAndUpdateFuncAutoGenItemNo(container);
            }
            if (!container.CheckDic[CheckDBType.app_menu])
            {
                CheckAndUpdateDB.CheckAndUpdateMenu(container);
            }
            if (!container.CheckDic[CheckDBType.Pr_Serv_po_plan_create])
            {
                CheckAndUpdateDB.CheckAndUpdatePr_Serv_po_plan_create(container);
            }
            if (!container.CheckDic[CheckDBType.Pr_Serv_po_plan_collect])
            {
                CheckAndUpdateDB.CheckAndUpdatePr_Serv_po_plan_collect(container);
            }
            //pr_app_mrp_import_data
            if (!container.CheckDic[CheckDBType.pr_app_mrp_import_data])
            {
                CheckAndUpdateDB.Check_pr_app_mrp_import_data(container);
            }
            if (!container.CheckDic[CheckDBType.pr_app_get_sheet_list])
            {
                CheckAndUpdateDB.Check_pr_app_get_sheet_list(container);
            }
            if (!container.CheckDic[CheckDBType.pr_app_get_sheet_info])
            {
                CheckAndUpdateDB.Check_pr_app_get_sheet_info(container);
            }
            if (!container.CheckDic[CheckDBType.pr_app_sheet_approve])
            {
                CheckAndUpdateDB.Check_pr_app_sheet_approve(container);
            }
            if (!container.CheckDic[CheckDBType.pr_app_sheet_delete])
            {
                CheckAndUpdateDB.Check_pr_app_sheet_delete(container);
            }
            if (!container.CheckDic[CheckDBType.uf_realtime_stock])
            {
                CheckAndUpdateDB.Check_uf_realtime_stock(container);
            }
            if (!container.CheckDic[CheckDBType.uf_get_paydate])
            {
                CheckAndUpdateDB.Check_uf_get_paydate(container);
            }
        }


        public static DbHelper ReportSqlitebDB
        {
            get {
                
                // Each read of this property creates a new helper, with CreateModelDynamic turned
                // off before it is returned.
                DbHelper helper = DbHelper.GetSqliteHelper("TigerDB.sqlite");
                helper.CreateModelDynamic = false;

                return helper;
                }
        }
    }
}
