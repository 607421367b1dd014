/*
 * Holds a fixed catalogue of MySQL schema-change statements, each tagged with an ExecuteIndex and
 * the product editions it applies to, for a database update step to read. A static constructor
 * builds one shared instance, and its constructor fills the list in a set sequence. Callers reach
 * that instance through Instance and read the entries through SqlList. Nothing here runs the SQL
 * or filters by edition, so the catalogue is data only.
 */
using System.Collections.Generic;
using Tiger.Utility;
using Tiger.Utility.DBUpdate;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Service.DBUpdate
{
    public class SqlDefinitions
    {

        private static SqlDefinitions _instance;
        /// <summary>
        /// The static constructor runs before Instance is first read, so Instance is never null
        /// when it is read.
        /// </summary>
        static SqlDefinitions()
        {
            _instance = new SqlDefinitions();
        }

        private List<UpdateSqlInfo> _sqllist;
        /// <summary>
        /// SqlList hands out the live list itself, not a copy, so any caller's Add or Remove
        /// changes what every later reader of Instance sees.
        /// </summary>
        public List<UpdateSqlInfo> SqlList { get { return _sqllist; } }

        public static SqlDefinitions Instance { get { return _instance; } }


        /// <summary>
        /// Being public, this constructor can also build a separate catalogue with its own list,
        /// and edits to that copy do not reach Instance.
        /// </summary>
        public SqlDefinitions()
        {
            _sqllist = new List<UpdateSqlInfo>();

            // Entries are appended in source order, which does not follow ExecuteIndex: the
            // indices run 1, 1, 10, 9, 9, 9, 5, 4, 9, 9, 9. A consumer that needs index order has
            // to sort, and several entries share index 9.
            _sqllist.Add(new UpdateSqlInfo()
            {
                ExecuteIndex = 1,
                SupportSystems = new ProductType[] { ProductType.MiroVia_Client_RetailCard_New },
                UpdateSQL = "ALTER TABLE  `RetrieveLossLog` ADD COLUMN `IsUploadSuccess` smallint default NULL COMMENT '是否已上传\r\n0未上传\r\n1已上传';"
            });
            // One string carries three ALTER statements joined by concatenation, so whatever runs
            // UpdateSQL has to accept several statements in one command. The backtick quoting and
            // the COMMENT clauses are MySQL syntax.
            _sqllist.Add(new UpdateSqlInfo()
            {
                ExecuteIndex = 1,
                SupportSystems = new ProductType[]{ 
                    ProductType.Menu,
                    ProductType.MiroVia_Client_RetailCard, 
                    ProductType.MiroVia_Client_RetailCard_New, 
                    ProductType.MiroVia_Client_Ticket, 
                    ProductType.MenuTravel,
                    ProductType.LegendEVRENIX_Client_RetailCrad,
                    ProductType.LegendEVRENIX_Client_TVBox,
                    ProductType.LegendEVRENIX_Client_Ticket,
                    ProductType.LegendEVRENIX_Client_Menu,
                    Tiger.Utility.Product.ProductType.Obdarel_Client_Vod_RetailCard
                },
                UpdateSQL = "ALTER TABLE  `RetrieveLossLog` ADD COLUMN `UploadTime` datetime default NULL COMMENT '卡片数据上传时间';" +
                "ALTER TABLE  `RetrieveLossLog` ADD COLUMN `UploadSrc` varchar(50) default NULL COMMENT '卡片数据上传来源 ';" +
                                "ALTER TABLE  `retrievelossLog` MODIFY COLUMN `CreateTime` datetime DEFAULT NULL COMMENT '记录创建时间';"
            });
            // A plain CREATE INDEX with no existence check, so on a database that already has this
            // index name MySQL rejects the statement.
            _sqllist.Add(new UpdateSqlInfo()
            {
                ExecuteIndex = 10,
                SupportSystems = new ProductType[] { ProductType.All },
                UpdateSQL = "create index IDX_CINEMAHALLSCHEDULECARD_BATCHCODE on CinemaHallScheduleCard (BatchCode);"
            });
            // Adds the same two RetrieveLossLog columns as the second entry, here under
            // ExecuteIndex 9 for ProductType.All. Where those columns already exist, MySQL raises
            // a duplicate-column error for ADD COLUMN.
            _sqllist.Add(new UpdateSqlInfo()
            {
                ExecuteIndex = 9,
                SupportSystems = new ProductType[] { ProductType.All },
                UpdateSQL = "ALTER TABLE  `RetrieveLossLog` ADD COLUMN `UploadTime` datetime default NULL COMMENT '卡片数据上传时间';" +
                "ALTER TABLE  `RetrieveLossLog` ADD COLUMN `UploadSrc` varchar(50) default NULL COMMENT '卡片数据上传来源 ';"
            });
            _sqllist.Add(new UpdateSqlInfo()
            {
                ExecuteIndex = 9,
                SupportSystems = new ProductType[] { ProductType.All },
                UpdateSQL = "ALTER TABLE  `ChannelCinemaUser` ADD COLUMN `IsChannel` tinyint(1) default 0 COMMENT '是否是渠道的区域账号(true.是  false.否)';"
            });
            // AFTER places the new column right after CanRetrieveUnCloseDayLossCard, so that
            // column must already exist. NOT NULL DEFAULT -1 fills every existing row with -1.
            _sqllist.Add(new UpdateSqlInfo()
            {
                ExecuteIndex = 9,
                SupportSystems = new ProductType[] { ProductType.All },
                UpdateSQL = "ALTER TABLE CinemaConfig ADD COLUMN CanRetrieveAboutToExpireLossCard SMALLINT(6) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT -1 COMMENT '临期提前补卡重做' AFTER `CanRetrieveUnCloseDayLossCard`;"
            });
            // This editions list names MiroVia_Client_Ticket and MiroVia_Client_RetailCard_New
            // twice each. A membership test is not affected, but a count or a loop over the list
            // is.
            _sqllist.Add(new UpdateSqlInfo()
            {
                ExecuteIndex = 5,
                SupportSystems = new ProductType[] {
                    ProductType.Menu,
                    ProductType.MiroVia_Client_RetailCard,
                    ProductType.MiroVia_Client_Ticket,
                    ProductType.Obdarel_Client_Vod_RetailCard,
                    ProductType.LegendEVRENIX_Client_TVBox,
                    ProductType.LegendEVRENIX_Client_RetailCrad,
                    ProductType.LegendEVRENIX_Client_Menu,
                    ProductType.MiroVia_Client_RetailCard_New,
                    ProductType.MiroVia_Client_Ticket_New,
                    ProductType.MenuTravel,
                    ProductType.Privavia_Alrovia_ClientRetail,
                    ProductType.Privavia_Alrovia_ClientMenu,
                    ProductType.Privavia_Alrovia_ClientTravel,
                    ProductType.Privavia_Alrovia_ClientTicket,
                    ProductType.Privavia_Alrovia_ClientVod,
                    ProductType.Privavia_LegendClient_Ticket,
                    ProductType.Privavia_LegendClient_Vod,
                    ProductType.Privavia_MolClient_Ticket,
                    ProductType.Privavia_MolClient_Vod,
                    ProductType.Privavia_HangZhouStore_ClientRetail,
                    ProductType.Obdarel_Client_Ticket,
                    ProductType.Obdarel_Client_Ticket_New,
                    ProductType.Obdarel_Client_Vod,
                    ProductType.MiroVia_Client_Ticket,
                    ProductType.MiroVia_Client_RetailCard_New
                },
                UpdateSQL = "ALTER TABLE CinemaConfig ADD COLUMN RetrieveLossMaxCount int(10) DEFAULT 1 COMMENT '补卡次数'"
            });
            // ShowOrderchannel is added with no NOT NULL or DEFAULT clause, so existing rows get
            // NULL.
            _sqllist.Add(new UpdateSqlInfo()
            {
                ExecuteIndex = 4,
                SupportSystems = new ProductType[] { ProductType.All },
                UpdateSQL = @"Alter TABLE CinemaConfig ADD COLUMN ShowOrderchannel varchar(950);"
            });
            // The three SalesCinemaUser columns are added by separate entries rather than one
            // joined string, each with the same index and the same edition list.
            _sqllist.Add(new UpdateSqlInfo()
            {
                ExecuteIndex = 9,
                SupportSystems = new ProductType[] { ProductType.All },
                UpdateSQL = @"Alter TABLE SalesCinemaUser ADD COLUMN RecePhone VARCHAR(20);"
            });
            _sqllist.Add(new UpdateSqlInfo()
            {
                ExecuteIndex = 9,
                SupportSystems = new ProductType[] { ProductType.All },
                UpdateSQL = @"Alter TABLE SalesCinemaUser ADD COLUMN ReceCode VARCHAR(20);"
            });
            _sqllist.Add(new UpdateSqlInfo()
            {
                ExecuteIndex = 9,
                SupportSystems = new ProductType[] { ProductType.All },
                UpdateSQL = @"Alter TABLE SalesCinemaUser ADD COLUMN ReceNo VARCHAR(20);"
            });
        }
    }
}
