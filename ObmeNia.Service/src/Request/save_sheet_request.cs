/*
 * Turns the JSON in jsondata into a SheetInfo and checks the header fields that its sheet type
 * requires. It also requires at least one detail line, then passes the sheet to
 * import_data_request.Save. The outcome is wrapped in a TigerResult and returned as serialized
 * JSON. Exceptions are caught and turned into failure results, so every path returns a JSON
 * string.
 */
using ObmeNia.Service.InterFace;
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Linq;
using ObmeNia.Service.Models;
using Globals;

namespace ObmeNia.Service.Request
{
    public class save_sheet_request : base_request, IRequest
    {
        /// <summary>
        /// Must hold a serialized SheetInfo; if it deserializes to null, Execute returns the
        /// INP000157 failure.
        /// </summary>
        public string jsondata { get; set; }
        public string Execute()
        {
            string rlt,requireno="";
            // Every flag starts false, so a sheet type not named in the switch below needs no
            // header fields, only detail lines.
            bool supcustRequire=false,branchRequire=false,dBranchRequire=false,workDateRequire=false,validDateRequire=false;
            try
            {
                SheetInfo info = JsonConvert.DeserializeObject<SheetInfo>(this.jsondata);
                if (info == null)
                {
                    TigerResult<string> ixdenexResult = new TigerResult<string>(false, "INP000157");
                    ixdenexResult.ErrKey = "TIG000001";
                    rlt = JsonConvert.SerializeObject(ixdenexResult);
                    return rlt;
                }

                // For example, IO needs branch_no, d_branch_no and work_date, but not supcust_no
                // or valid_date.
                switch (info.sheet_type)
                {
                    case SheetType.PO:
                    case SheetType.PI:
                    case SheetType.RO:
                    case SheetType.SS:
                    case SheetType.SO:
                    case SheetType.RI:
                        supcustRequire = true;
                        branchRequire = true;
                        workDateRequire = true;
                        validDateRequire = true;
                        break;
                    case SheetType.IO:
                        branchRequire = true;
                        dBranchRequire = true;
                        workDateRequire = true;
                        break;
                    case SheetType.AP:
                        branchRequire = true;
                        workDateRequire = true;
                        break;
                }

                // One shared message covers any missing required field without naming which one.
                if ((supcustRequire && string.IsNullOrEmpty(info.supcust_no))
                    || (branchRequire && string.IsNullOrEmpty(info.branch_no))
                    || (workDateRequire && string.IsNullOrEmpty(info.work_date))
                    || (validDateRequire && string.IsNullOrEmpty(info.valid_date))
                    || (dBranchRequire && string.IsNullOrEmpty(info.d_branch_no)))
                {
                    TigerResult<string> ixdenexResult = new TigerResult<string>(false, "单据必填项不能为空");
                    ixdenexResult.ErrKey = "TIG000001";
                    rlt = JsonConvert.SerializeObject(ixdenexResult);
                }
                else if (info.Details == null || info.Details.Count() == 0)
                {
                    TigerResult<string> ixdenexResult = new TigerResult<string>(false, "BRN000136");
                    ixdenexResult.ErrKey = "TIG000001";
                    rlt = JsonConvert.SerializeObject(ixdenexResult);
                }
                else
                {
                    // The branch comes from the sheet, while the operator, serial number and uuid
                    // are copied from this request's base fields.
                    import_data_request request = new import_data_request();
                    request.branch_no = info.branch_no;
                    request.oper_id = this.oper_id;
                    request.serial_no = this.serial_no;
                    request.uuid = this.uuid;
                    requireno = request.Save(info);
                    // A null or empty number from Save is reported as a failure that needs
                    // approval.
                    if(string.IsNullOrEmpty(requireno))
                    {
                        TigerResult<string> ixdenexResult = new TigerResult<string>(false, "业务审批提醒！新增的单据：" + requireno + "有异常需要审批.");
                        ixdenexResult.ErrKey = "TIG000001";
                        rlt = JsonConvert.SerializeObject(ixdenexResult);
                    }
                    else
                    {
                        // On success, the new sheet number is both the message and the Data.
                        TigerResult<string> ixdenexResult = new TigerResult<string>(true, requireno);
                        ixdenexResult.Data = requireno;
                        rlt = JsonConvert.SerializeObject(ixdenexResult);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including malformed JSON in jsondata, becomes a failure carrying
                // the exception's message.
                TigerResult<string> ixdenexResult = new TigerResult<string>(false, ex.Message);
                ixdenexResult.ErrKey = "TIG000001";
                rlt = JsonConvert.SerializeObject(ixdenexResult);
            }

            return rlt;
        }
        /// <summary>
        /// Returns a fixed name that identifies this request type through IRequest.
        /// </summary>
        public string RequestName()
        {
            return "save_sheet_request";
        }

    }

}
