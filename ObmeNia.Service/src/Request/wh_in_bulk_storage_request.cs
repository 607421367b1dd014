/*
 * Creates an inbound storage sheet from a JSON payload. Execute deserializes jsondata into a
 * SheetInfo and rejects it when it is null, has no details, or has a detail without a price or
 * real quantity. A valid sheet is marked as PPI and passed to import_data_request.Save along with
 * the caller's branch, operator, serial and uuid. Every outcome, exceptions included, is returned
 * as a serialized TigerResult, and each failure carries ApiResult.DBException as its ErrKey.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Linq;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.SqlScript;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 2019年10月10日 入库单新增接口
    /// </summary>
    public class wh_in_bulk_storage_request : base_request, IRequest
    {
        /// <summary>
        /// 营业网点工号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// json格式数据
        /// </summary>
        public string jsondata { get; set; }

        public string Execute()
        {
            // Each path below sets result exactly once, so the single return at the end reports
            // whichever path ran.
            string result = string.Empty;

            try
            {
                // A JSON literal null gives a null sheet, which is handled next. A null jsondata
                // or malformed JSON throws and ends in the catch block.
                SheetInfo sheet = JsonConvert.DeserializeObject<SheetInfo>(jsondata);


                if (sheet == null)
                {
                    TigerResult<string> res = new TigerResult<string>(false, ApiResult.ApiPostError);
                    res.ErrKey = ApiResult.DBException;
                    result = JsonConvert.SerializeObject(res);
                }
                else
                {
                    //判断是否存在箱号与散件
                    if (sheet.Details == null || sheet.Details.Count() == 0)
                    {
                        TigerResult<string> res = new TigerResult<string>(false, ApiResult.SheetDetailValue);
                        res.ErrKey = ApiResult.DBException;
                        result = JsonConvert.SerializeObject(res);
                    }
                    else
                    {
                        SheetDetail[] details = sheet.Details;
                        // Stays true only if every detail passes both checks, and it gates the
                        // save below.
                        bool valid = true;

                        // Checking stops at the first failing detail, so result names only that
                        // detail's item_subno. For example, if the second of three details has no
                        // price, the third is never checked.
                        for (int i = 0; i < details.Length; i++)
                        {
                            SheetDetail detail = details[i];

                            //价格
                            if (string.IsNullOrEmpty(detail.price))
                            {
                                TigerResult<string> res = new TigerResult<string>(false, string.Format(ApiResult.ItemSubValue, detail.item_subno));
                                res.ErrKey = ApiResult.DBException;
                                result = JsonConvert.SerializeObject(res);
                                valid = false;
                                break;
                            }

                            // A detail reaches this check only after its price passed, so a detail
                            // missing both values is reported for price.
                            if (string.IsNullOrEmpty(detail.real_qty))
                            {
                                TigerResult<string> res = new TigerResult<string>(false, string.Format(ApiResult.RealQtyValue, detail.item_subno));
                                res.ErrKey = ApiResult.DBException;
                                result = JsonConvert.SerializeObject(res);
                                valid = false;
                                break;
                            }
                        }

                        if (valid)
                        {
                            //设置数据类型
                            sheet.sheet_type = SheetType.PPI;

                            // A separate request object performs the save, so it receives this
                            // request's branch and its inherited operator, serial and uuid.
                            import_data_request res = new import_data_request();

                            res.branch_no = branch_no;
                            res.oper_id = oper_id;
                            res.serial_no = serial_no;
                            res.uuid = uuid;


                            string sheetnos = res.Save(sheet);

                            // Save reports failure with a null or empty string, so the message
                            // below has nothing between its begin and end parts.
                            if (string.IsNullOrEmpty(sheetnos))
                            {
                                TigerResult<string> err = new TigerResult<string>(false, string.Concat(ApiResult.SheetSaveFailBegin, sheetnos, ApiResult.SheetSaveFailEnd));
                                err.ErrKey = ApiResult.DBException;
                                result = JsonConvert.SerializeObject(err);
                            }
                            else
                            {
                                result = JsonConvert.SerializeObject(new TigerResult<string>(true, sheetnos));
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The raw exception message becomes the error text, and nothing is logged on this
                // path.
                TigerResult<string> res = new TigerResult<string>(false, ex.Message);
                res.ErrKey = ApiResult.DBException;
                result = JsonConvert.SerializeObject(res);
            }

            return result;
        }

        public string RequestName()
        {
            return RequestNameHandle.WhInBatch;
        }
    }
}
