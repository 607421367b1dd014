/*
 * Saves a base64-encoded image from a request into an Upload folder for serial_no, nested by cdir
 * and oper_id when given, and returns a JSON object with code and Message. Execute checks img64,
 * then has PathCombine build and create the folder. It picks a timestamped file name and uses
 * IsUnder to confirm the final file stays inside that folder before decoding and saving. For cdir
 * "logo" the caller's filename is kept and any existing file is replaced. For "address_book" the
 * saved image bytes are also passed to user_clock_request.SaveImg under the request's id.
 */
using ObmeNia.Service.InterFace;
using Tiger.Common.Utility;

namespace ObmeNia.Service.Request
{
    public class imge_64_request : base_request, IRequest
    {
        /// <summary>
        /// 目录
        /// </summary>
        public string cdir { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string filename { get; set; }

        /// <summary>
        /// 图片64
        /// </summary>
        public string img64 { get; set; }

        /// <summary>
        /// 传递过来的ID
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 分店编码
        /// </summary>
        public string branch_no { get; set; }

        public string Execute()
        {
            string path, new_filename;
            System.DateTime nowtime;

            if (string.IsNullOrEmpty(img64))
            {
                return new { code = -1, Message = "请求失败！参数有误。" }.JsonString();
            }

            path = PathCombine();
            if (path == null)
            {
                return new { code = -1, Message = "请求失败！参数有误。" }.JsonString();
            }
            nowtime = System.DateTime.Now;
            // The default name is the current time down to milliseconds (17 digits) plus ".jpg".
            new_filename = nowtime.ToString("yyyyMMddHHmmssfff") + ".jpg";
            // With an extension, the stamp goes between stem and extension, so "photo.png" becomes
            // "photo" plus the stamp plus ".png"; names with no dot keep the plain stamp name.
            if (!string.IsNullOrEmpty(filename) && filename.LastIndexOf(".") >= 0)
            {
                var name = filename.Substring(0, filename.LastIndexOf("."));
                nowtime = System.DateTime.Now;
                new_filename = name + nowtime.ToString("yyyyMMddHHmmssfff") + filename.Substring(filename.LastIndexOf("."));
            }

            // Logo uploads overwrite by name: the existing file is removed and filename is reused
            // without a stamp, after checking it cannot resolve outside path.
            if (cdir == "logo")
            {
                var filePath = System.IO.Path.Combine(path, filename);
                if (!IsUnder(path, filePath, false))
                {
                    return new { code = -1, Message = "请求失败！参数有误。" }.JsonString();
                }
                if (System.IO.File.Exists(filePath) == true)
                {
                    System.IO.File.Delete(filePath);
                }
                new_filename = filename;
            }

            var savePath = System.IO.Path.Combine(path, new_filename);
            // This second check also covers stamped names, because the stem of filename may
            // contain separators or "..".
            if (!IsUnder(path, savePath, false))
            {
                return new { code = -1, Message = "请求失败！参数有误。" }.JsonString();
            }

            // Only the PNG data-URL prefix is stripped before decoding.
            var img = img64.Replace("data:image/png;base64,", "");
            var saveImage = Globals.TigerConver.Base64StringToImage(img);
            saveImage.Save(savePath);

            var code = 0;
            var Message = "请求成功";
            if (cdir == "address_book") //头像特殊处理
            {
                // The avatar copy reuses the caller's uuid, serial_no and oper_id for the
                // user_clock_request call.
                var client = new user_clock_request();
                client.uuid = uuid;
                client.serial_no = serial_no;
                client.oper_id = oper_id;
                client.SaveImg(id, Globals.TigerConver.ImageToBytes(saveImage));
            }
            return new { code, Message }.JsonString();
        }

        public string RequestName()
        {
            return "img64图片保存";
        }

        /// <summary>
        /// Starts from the serial_no Upload root, then appends cdir and oper_id in that order,
        /// creating each folder. It returns null when a segment such as ".." resolves outside the
        /// root.
        /// </summary>
        private string PathCombine()
        {
            var path = ObmeNia.Service.Utility.Utility.getCurrentPath(serial_no, "Upload");
            var root = path;
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            if (!string.IsNullOrEmpty(cdir))
            {
                path = path + "/" + cdir;
                if (!IsUnder(root, path, true))
                {
                    return null;
                }
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
            }

            if (!string.IsNullOrEmpty(oper_id))
            {
                path = path + "/" + oper_id;
                if (!IsUnder(root, path, true))
                {
                    return null;
                }
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
            }
            return path;
        }

        /// <summary>
        /// Compares full paths with trailing separators trimmed, ignoring case. The target must
        /// begin with base plus a separator, so "/up/a" is under "/up" but "/upload" is not.
        /// allowSame lets equal paths pass, for example a segment of ".".
        /// </summary>
        private static bool IsUnder(string basePath, string target, bool allowSame)
        {
            var baseFull = System.IO.Path.GetFullPath(basePath).TrimEnd('\\', '/');
            var targetFull = System.IO.Path.GetFullPath(target).TrimEnd('\\', '/');
            if (allowSame && string.Equals(baseFull, targetFull, System.StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return targetFull.StartsWith(baseFull + System.IO.Path.DirectorySeparatorChar, System.StringComparison.OrdinalIgnoreCase);
        }

    }
}
