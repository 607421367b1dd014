/*
 * Voids an inbound warehouse sheet: the sheet number fills the WHSheetHandler.HandleFinaDeleteById
 * SQL template, DataService.ExecuteNonQuery runs it on the inherited dbHelper, and the result is
 * returned as JSON. Any exception is logged and returned as a formatted error string.
 */
using Newtonsoft.Json;
using System;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.SqlScript;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class wh_in_delete_request : base_request, IRequest
    {
        public string sheet_no { get; set; }
        /// <summary>
        /// 作废入库单
        /// </summary>
        public string Execute()
        {
            try
            {
                // A null sheet number becomes empty, and single quotes are doubled before
                // formatting, so O'K is written as O''K.
                var sql = string.Format(WHSheetHandler.HandleFinaDeleteById, (sheet_no ?? string.Empty).Replace("'", "''"));
                return JsonConvert.SerializeObject(DataService.ExecuteNonQuery(dbHelper, sql));
            }
            catch (Exception ex)
            {
                Logs.Error("Apply_delete_Request Exception", ex.Message);
                return string.Format(ApiResult.UnLogicTemplate, ApiResult.DBException, string.Format(ApiResult.DBExceptionTemplate, ex.Message), ApiResult.MetohdNameNoExist);
            }
        }

        public string RequestName()
        {
            return RequestNameHandle.WhInDelete;
        }
    }
}
