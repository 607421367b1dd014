/*
 * Builds printer command data for one image and returns it as a JSON result. The image is either a
 * named file or a price tag generated for an item at a branch. When img_name is set, a helper
 * print_image_request loads the bitmap. Otherwise a tag-creation request renders tags, and the
 * first tag supplies both the bitmap and its name. The bitmap is then turned into ESC, TSPL or
 * CPCL commands according to command_type, and it is disposed before the result is serialized.
 */
using System;
using System.Linq;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;
using Newtonsoft.Json;

namespace ObmeNia.Service.Request
{
    public class print_image3_request : base_request, IRequest
    {

        public print_image3_request()
            : base()
        {
           
        }

        public string item_no { get; set; }
        public string branch_no { get; set; }
        public string page_width { get; set; }
        public string tag_name { get; set; }
        public string img_name { get; set; }
        public string printer_mode { get; set; }
        public string command_type { get; set; }

        public string Execute()
        { 


            System.Drawing.Bitmap img = null;
            print_image_request printImageRequest;
            print_image_request.image_command command = null;

            // A non-empty img_name takes precedence, so item_no, branch_no and tag_name are not
            // used in this branch.
            if (!string.IsNullOrEmpty(img_name))
            {
                print_image_request imgRequest = new print_image_request();
                imgRequest.filename = img_name;
                imgRequest.serial_no = serial_no;
                imgRequest.key = "TigerUpgrade";
                imgRequest.printer_mode = printer_mode;
                imgRequest.uuid = uuid;
                img = imgRequest.GetImg();
            }
            else
            {
                imge_tag_create_request create_request = new imge_tag_create_request();
                create_request.serial_no = serial_no;
                create_request.branch_no = branch_no;
                create_request.item_no = item_no;
                create_request.tag_name = tag_name;
                create_request.page_width = page_width;
                create_request.printer_mode = printer_mode;
                create_request.uuid = uuid;

                // Prepares the tag request's database helper before RealizeforTagname is called on
                // it.
                create_request.SetDbHelper();

                var tmp_item_price_tags = create_request.RealizeforTagname(false);

                // A null or empty tag list ends the request with a failed result keyed Error002,
                // and no printer commands are built.
                if (tmp_item_price_tags==null||tmp_item_price_tags.Count <= 0)
                {
                    Globals.Result.TigerResult<string> tigerResult1 = new Globals.Result.TigerResult<string>(false);
                    tigerResult1.ErrKey = "Error002";
                    return JsonConvert.SerializeObject(tigerResult1);
                }
                else
                { 
                    img = tmp_item_price_tags[0].img;
                    // img_name is overwritten with the generated tag's name, so the print request
                    // below receives a filename in either branch.
                    img_name = tmp_item_price_tags[0].img_name;
                }
            }

            printImageRequest = new print_image_request();
            printImageRequest.printer_mode = printer_mode;
            printImageRequest.serial_no = serial_no;
            printImageRequest.filename = img_name;

            string m_command_type = command_type;
            if (m_command_type == "esc")
            {
                command = printImageRequest.ESCPrintPic(img);
            }
            else if (m_command_type == "tspl")
            {
                command = printImageRequest.TSPLPrintPic(img, tag_name);
            }
            else if (m_command_type == "cpcl")
            {
                command = printImageRequest.CPCLPrintPic(img);
            }
            else
            {
                // An unrecognised or null command_type still returns a successful result, holding
                // an empty command object.
                command = new print_image_request.image_command();
            }

            // The bitmap is disposed only after conversion, because each command builder above
            // reads it. Only the command data goes into the response.
            img.Dispose();

            return JsonConvert.SerializeObject(new Globals.Result.TigerResult<print_image_request.image_command>(command));
        }

        public string RequestName()
        {
            return "print_image3";
        }
    }
}
