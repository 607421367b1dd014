/*
 * Builds a print command for an item image and returns it as a serialized JSON result. Without an
 * image name, the bitmap and its name come from the first tag image that imge_tag_create_request
 * returns for the item, branch, tag and page width. Otherwise, the named image is loaded through
 * print_image_request with the key "print". Either way, the bitmap is passed to PrintPic and then
 * disposed.
 */
using Globals.Result;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Drawing;
using System.Net.Mime;
using ObmeNia.Service.InterFace;
using ZXing;

namespace ObmeNia.Service.Request
{
    public class print_image2_request : base_request, IRequest
    {
        public string item_no { get; set; }
        public string branch_no { get; set; }
        //纸张宽度(单位)
        public string page_width { get; set; }
        public string tag_name { get; set; }
        public string img_name { get; set; }
        public string printer_mode { get; set; }

        public string Execute()
        {
            Bitmap img;
            // A null or empty img_name selects the tag path, which also fills img_name so the
            // print command carries a file name.
            if (string.IsNullOrEmpty(img_name))
            {
                var getkey = new imge_tag_create_request();
                getkey.serial_no = this.serial_no;
                getkey.branch_no = this.branch_no;
                getkey.item_no = this.item_no;
                getkey.tag_name = this.tag_name;
                getkey.page_width = this.page_width;
                getkey.printer_mode = this.printer_mode;
                getkey.uuid = this.uuid;
                getkey.SetDbHelper();
                var tt = getkey.RealizeforTagname(false);
                // A null or empty list ends the call with a failed result whose ErrKey reports
                // that the item number does not exist.
                if (tt == null || tt.Count == 0)
                {
                    return JsonConvert.SerializeObject(new TigerResult<string>(false, "fail") { ErrKey = "指定品号不存在" });
                }
                else
                {
                    img = tt[0].img;
                    img_name = tt[0].img_name;
                }
            }
            else
            {
                print_image_request img_req = new print_image_request();
                img_req.filename = img_name;
                img_req.serial_no = this.serial_no;
                img_req.key = "print";
                img_req.printer_mode = this.printer_mode;
                img_req.uuid = this.uuid;
                img = img_req.GetImg();
            }

            print_image_request paf = new print_image_request();
            paf.printer_mode = this.printer_mode;
            paf.serial_no = this.serial_no;
            paf.filename = img_name;
            var bb = paf.PrintPic(img);
            // Disposal follows PrintPic, which still needs the bitmap.
            img.Dispose();
            return JsonConvert.SerializeObject(new TigerResult<print_image_request.image_command>(bb));
        }

        public string RequestName()
        {
            return "print_image2";
        }
    }
}
