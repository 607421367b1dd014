/*
 * Looks up the stored image for one item number and returns its raw bytes, or null when the query
 * reports failure or throws.
 */
using System;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class q_item_image_request : base_request, ObmeNia.Service.InterFace.IRequestExtend
    {
        /// <summary>
        /// 品号
        /// </summary>
        public string item_no { get; set; }
        public byte[] Execute()
        {
            try
            {
                string sql = "select IMG_PROD from data_queryimgcopy where prod_no=@prod_no";
                // The item number goes in as a parameter, and a null item_no is sent as DBNull so
                // the query receives SQL NULL.
                Globals.Result.TigerResult<object> result = DataService.ExecuteScalar(this.dbHelper, sql, new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("@prod_no", (object)item_no ?? DBNull.Value) });
                if (result.Result)
                {
                    return (byte[])result.Data;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Callers get null for both a failed lookup and an exception, so the log is the
                // only place an error shows up.
                Logs.Error("q_item_image_request", ex.Message);
                return null;
            }
        }

        public string RequestName()
        {
            return "item_image";
        }
    }
}
