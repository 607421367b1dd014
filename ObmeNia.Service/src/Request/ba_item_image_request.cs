/*
 * Handles image requests for one item, where direction picks one of four actions: store a base64
 * PNG, delete one image slot, read one slot back, or read the four image columns of the item's
 * row. Execute trims and checks item_no, builds SQL from Language templates with the slot index
 * formatted into the text and the item number passed as @ItemNo, and runs it through DataService
 * on the helper prepared by SetDbHelper. Every path returns a JSON-serialized TigerResult. Any
 * exception inside the try is logged and returned as a failed result that carries the exception
 * message.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;

namespace ObmeNia.Service.Request
{
    public class ba_item_image_request : base_request, IRequest
    {
        #region Public

        public string item_no { get; set; }

        /// <summary>
        /// Image slot number, formatted straight into the SQL text for directions 0, 1 and 2;
        /// direction 3 ignores it.
        /// </summary>
        public int index { get; set; }

        public string image64 { get; set; }

        /// <summary>
        /// Selects the action: 0 uploads, 1 deletes, 2 reads one slot, 3 reads all four slots; any
        /// other value returns MSG_0016.
        /// </summary>
        public int direction { get; set; }

        public string Execute()
        {
            string result = string.Empty;

            // Called before the try block, so an exception thrown here is not caught by the
            // handler below.
            SetDbHelper();
            try
            {
                if (!string.IsNullOrEmpty(this.item_no))
                {
                    // A value made only of spaces passes the emptiness check and is trimmed to an
                    // empty string, which is then sent as @ItemNo.
                    this.item_no = this.item_no.Trim();
                }
                else
                {
                    // A null or empty item number returns MSG_0015 before any SQL is built.
                    TigerResult<string> _resultObj = new TigerResult<string>(false, "MSG_0015");
                    _resultObj.ErrKey = "";
                    result = JsonConvert.SerializeObject(_resultObj);
                    return result;
                }

                string sql = string.Empty;
                List<SqlParameter> sqlParams = new List<SqlParameter>();
                byte[] buffer;

                switch (direction)
                {
                    case 0:
                        // Upload
                        if (string.IsNullOrEmpty(this.image64))
                        {
                            TigerResult<string> _resultObj = new TigerResult<string>(false, "MSG_0017");
                            _resultObj.ErrKey = "";
                            result = JsonConvert.SerializeObject(_resultObj);
                            // Breaking out of the switch leaves result holding this error JSON,
                            // which is returned at the end.
                            break;
                        }

                        // Only the PNG data-URL prefix is removed. Any other prefix, or any text
                        // that is not valid base64, makes FromBase64String throw, and the catch
                        // block turns that into a failed result.
                        buffer = Convert.FromBase64String(this.image64.Replace("data:image/png;base64,", ""));
                        if (buffer == null)
                        {
                            TigerResult<string> _resultObj = new TigerResult<string>(false, "MSG_0018");
                            _resultObj.ErrKey = "";
                            result = JsonConvert.SerializeObject(_resultObj);
                            break;
                        }

                        // The index fills both placeholders of the template, so index 2 puts 2 in
                        // each position.
                        sql = string.Format(Language.SQL_0722, index, index);

                        sqlParams.Add(Utility.Utility.CreateDbParameter("@ItemNo", item_no));
                        sqlParams.Add(Utility.Utility.CreateDbParameter("@Image", buffer));

                        // The TigerResult from ExecuteNonQuery is serialized unchanged, so the
                        // caller sees its success flag and message directly.
                        result = JsonConvert.SerializeObject(DataService.ExecuteNonQuery(this.dbHelper, sql, sqlParams.ToArray()));
                        break;
                    case 1:
                        // Delete
                        sql = string.Format(Language.SQL_0729, index);

                        sqlParams.Add(Utility.Utility.CreateDbParameter("@ItemNo", item_no));

                        result = JsonConvert.SerializeObject(DataService.ExecuteNonQuery(this.dbHelper, sql, sqlParams.ToArray()));
                        break;
                    case 2:
                        // Get one image
                        sql = string.Format(Language.SQL_0727, index);

                        sqlParams.Add(Utility.Utility.CreateDbParameter("@ItemNo", item_no));

                        TigerResult<byte[]> resultScalar = DataService.ExecuteScalar<byte[]>(this.dbHelper, sql, sqlParams.ToArray());
                        if (resultScalar.Result)
                        {
                            if (resultScalar.Data != null)
                            {
                                string image_string = Convert.ToBase64String(resultScalar.Data);
                                // The PNG prefix is added back, so the returned string has the
                                // same form as the upload input, and the requested index is echoed
                                // with it.
                                result = JsonConvert.SerializeObject(new TigerResult<item_image>(true, "") { ErrKey = "", Result = true, Data = new item_image() { index = index, image64 = "data:image/png;base64," + image_string } });
                            }
                            else
                            {
                                // A successful query with no stored bytes counts as success with
                                // an empty string as data, not as an error.
                                result = JsonConvert.SerializeObject(new TigerResult<string>(true, "") { ErrKey = "", Result = true, Data = "" });
                            }
                        }
                        else
                        {
                            result = JsonConvert.SerializeObject(new TigerResult<string>(false, resultScalar.ErrMessage) { ErrKey = "" });
                        }
                        break;
                    case 3:
                        // Get Image Active On Listing
                        sql = Language.SQL_0761;

                        sqlParams.Add(Utility.Utility.CreateDbParameter("@ItemNo", item_no));

                        TigerResult<DataSet> resultSql = DataService.ExecuteDataSet(this.dbHelper, sql, sqlParams.ToArray());
                        if (resultSql.Result)
                        {
                            if (resultSql.Data != null && resultSql.Data.Tables.Count > 0 && resultSql.Data.Tables[0].Rows.Count > 0)
                            {
                                List<item_image> image_list = new List<item_image>();

                                // The first four columns of the first row are read by position,
                                // and the as cast turns a DBNull cell into null. Column position
                                // alone decides the index (1 to 4) given to each image.
                                var image_byte = resultSql.Data.Tables[0].Rows[0][0] as byte[];
                                var image_byte2 = resultSql.Data.Tables[0].Rows[0][1] as byte[];
                                var image_byte3 = resultSql.Data.Tables[0].Rows[0][2] as byte[];
                                var image_byte4 = resultSql.Data.Tables[0].Rows[0][3] as byte[];

                                if (image_byte != null)
                                {
                                    image_list.Add(new item_image() { index = 1, image64 = "data:image/png;base64," + Convert.ToBase64String(image_byte) });
                                }
                                if (image_byte2 != null)
                                {
                                    image_list.Add(new item_image() { index = 2, image64 = "data:image/png;base64," + Convert.ToBase64String(image_byte2) });
                                }
                                if (image_byte3 != null)
                                {
                                    image_list.Add(new item_image() { index = 3, image64 = "data:image/png;base64," + Convert.ToBase64String(image_byte3) });
                                }
                                if (image_byte4 != null)
                                {
                                    image_list.Add(new item_image() { index = 4, image64 = "data:image/png;base64," + Convert.ToBase64String(image_byte4) });
                                }
                                // Only non-null columns are listed, so if just columns 1 and 3
                                // hold bytes, the list has two entries with index 1 and index 3.
                                result = JsonConvert.SerializeObject(new TigerResult<List<item_image>>(true, "") { ErrKey = "", Result = true, Data = image_list });
                            }
                            else
                            {
                                // When no row comes back, the result is still a success, with Data
                                // null rather than an empty list.
                                result = JsonConvert.SerializeObject(new TigerResult<List<item_image>>(true, "") { ErrKey = "", Result = true, Data = null });
                            }
                        }
                        else
                        {
                            // On failure only the flag and the error message are meaningful; the
                            // item_image type parameter has no effect on that output.
                            result = JsonConvert.SerializeObject(new TigerResult<item_image>(false, resultSql.ErrMessage) { ErrKey = "" });
                        }
                        break;
                    default:
                        {
                            TigerResult<string> _resultObj = new TigerResult<string>(false, "MSG_0016");
                            _resultObj.ErrKey = "";
                            result = JsonConvert.SerializeObject(_resultObj);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The log key is built from the declaring type name and the method name, followed
                // by the exception message.
                Logs.Error(MethodBase.GetCurrentMethod().DeclaringType.Name + "/" + MethodBase.GetCurrentMethod().Name, ex.Message);
                result = JsonConvert.SerializeObject(new TigerResult<string>(false, ex.Message) { ErrKey = "" });
            }

            return result;
        }

        public string RequestName()
        {
            return "imagelist/uploadimage";
        }

        /// <summary>
        /// Shape of one image in responses: the slot index and its data-URL string.
        /// </summary>
        public class item_image
        {
            public Int32 index { get; set; }

            public String image64 { get; set; }
        }

        #endregion
    }
}
