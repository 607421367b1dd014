using System.Collections.Generic;
using Newtonsoft.Json;
using TigerData.ClientModels;
using Tiger.NewHandler.Tools;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 手持APP单据: the sheets come from the sheet server at the address of the system option
    /// sheet_url, which answers with a ResultInfo.
    /// </summary>
    public static class SheetBLL
    {
        /// <summary>
        /// 单据列表
        /// </summary>
        public static ResultInfo GetList(string demandType, string categorNo, int isStore, string keyword, string sortName, string sortOrder, string beginTime, string endTime, int pageId, string branchNo, int pageSize)
        {
            return Call("GetList", new { demandType, categorNo, isStore, keyword, sortName, sortOrder, beginTime, endTime, pageId, branchNo, pageSize });
        }

        /// <summary>
        /// 单据详情
        /// </summary>
        public static ResultInfo GetSheetInfo(string sheetCode, string demandType)
        {
            return Call("GetSheetInfo", new { sheetCode, demandType });
        }

        /// <summary>
        /// 单据货号查询
        /// </summary>
        public static ResultInfo AppQueryItemNo(string sheetCode, string scanCode, List<DemandSheetItem> itemList, string demandType)
        {
            return Call("AppQueryItemNo", new { sheetCode, scanCode, itemList, demandType });
        }

        /// <summary>
        /// 手持APP最新版本
        /// </summary>
        public static ResultInfo GetAppLastVersion(string json)
        {
            return Call("GetAppLastVersion", new { json });
        }

        private static ResultInfo Call(string action, object request)
        {
            string message = "";
            string reply = HandlerRequest.Post("sheet_url", action, request, ref message);
            return reply == null ? new ResultInfo(false, message) : JsonConvert.DeserializeObject<ResultInfo>(reply);
        }
    }
}
