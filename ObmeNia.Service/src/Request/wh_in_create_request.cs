/*
 * Validates a JSON warehouse-in sheet and hands it to import_data_request for saving, returning a
 * serialized TigerResult in every case. Execute deserializes jsondata into a SheetInfo and
 * requires a supplier number and at least one detail line, each with a price and real_qty. A valid
 * sheet is saved with the branch from the sheet and the oper_id, serial_no and uuid inherited from
 * base_request. Validation failures, exceptions and an empty save result all come back as a failed
 * result with ErrKey set.
 */
using System;
using System.Linq;

using Newtonsoft.Json;
using ObmeNia.Service.Models;

namespace ObmeNia.Service.Request
{
    public class wh_in_create_request : base_request, InterFace.IRequest
    {
        /// <summary>
        /// Must be set before Execute is called.
        /// </summary>
        public string jsondata { get; set; }
        public string Execute()
        {
            string myReturnValue = "";

            try
            {
                // A JSON null yields a null sheet, which is rejected below. Malformed JSON throws
                // and is reported by the catch block.
                SheetInfo sheet = JsonConvert.DeserializeObject<SheetInfo>(jsondata);

                if (sheet == null)
                {
                    Globals.Result.TigerResult<string> Message = new Globals.Result.TigerResult<string>(false, "##");
                    Message.ErrKey = "MessageKey";
                    return JsonConvert.SerializeObject(Message);
                }

                if (string.IsNullOrEmpty(sheet.supcust_no))
                {
                    Globals.Result.TigerResult<string> Message2 = new Globals.Result.TigerResult<string>(false, "##");
                    Message2.ErrKey = "MessageKey";
                    return JsonConvert.SerializeObject(Message2);
                }

                if (sheet.Details == null || sheet.Details.Count() == 0)
                {
                    Globals.Result.TigerResult<string> Message2 = new Globals.Result.TigerResult<string>(false, "##");
                    Message2.ErrKey = "MessageKey";
                    return JsonConvert.SerializeObject(Message2);
                }

                // The first detail line missing either field stops the loop, so nothing is saved
                // when any line is incomplete.
                foreach (SheetDetail d in sheet.Details)
                {
                    if (string.IsNullOrEmpty(d.price))
                    {
                        Globals.Result.TigerResult<string> Message2 = new Globals.Result.TigerResult<string>(false, "##");
                        Message2.ErrKey = "MessageKey";
                        return JsonConvert.SerializeObject(Message2);
                    }
                    if (string.IsNullOrEmpty(d.real_qty))
                    {
                        Globals.Result.TigerResult<string> Message2 = new Globals.Result.TigerResult<string>(false, "##");
                        Message2.ErrKey = "MessageKey";
                        return JsonConvert.SerializeObject(Message2);
                    }
                }

                // These values are set before Save so the save runs under this request's operator
                // and branch context.
                import_data_request import_data_request = new import_data_request();
                import_data_request.branch_no = sheet.branch_no;
                import_data_request.oper_id = oper_id;
                import_data_request.serial_no = serial_no;
                import_data_request.uuid = uuid;
                myReturnValue = import_data_request.Save(sheet);
            }
            catch (Exception ex)
            {
                // Exceptions from deserialization or Save become a failed result carrying the
                // exception message.
                Globals.Result.TigerResult<string> MessageEx = new Globals.Result.TigerResult<string>(false, ex.Message);
                MessageEx.ErrKey = "MessageKey";
                return JsonConvert.SerializeObject(MessageEx);
            }

            // An empty string from Save counts as failure. Any non-empty string is returned as the
            // success payload.
            if (string.IsNullOrEmpty(myReturnValue))
            {
                Globals.Result.TigerResult<string> MessageC = new Globals.Result.TigerResult<string>(false, "##" + myReturnValue + "##");
                MessageC.ErrKey = "MessageKey";
                return JsonConvert.SerializeObject(MessageC);
            }
            else
            {
                Globals.Result.TigerResult<string> Message = new Globals.Result.TigerResult<string>(true, myReturnValue);
                return JsonConvert.SerializeObject(Message);
            }
        }

        public string RequestName()
        {
            return "WH_IN_CREATE";
        }
    }
}
