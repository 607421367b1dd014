/*
 * Looks up an image file for a request and returns its relative path as JSON. Execute calls
 * address, which builds a folder from the configured image root, key and optionally oper_id. If no
 * filename was given, address picks one from that folder. It then checks that the folder and file
 * stay inside their parents and exist, returning either a relative path or an empty string.
 * address also overwrites oper_id and filename on the object.
 */
using System.IO;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;
using System;
using Newtonsoft.Json;


namespace ObmeNia.Service.Request
{
    public class imge_query_request: base_request,IRequest
    {
        /**
          * 根据客户编号获取图片地址
          */

        /// <summary>
        /// 应用key
        /// </summary>
        public string key { get; set; }
               
        /// <summary>
        /// 网点编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 文件名称
        /// </summary>
        public string filename { get; set; }

        /// <summary>
        /// 获取档案图片地址
        /// </summary>
        /// <returns></returns>
        public string address() {
            string ip_address = "";

            string[] imgs;
            // An empty oper_id becomes "123", and that value means no operator subfolder, both on
            // disk and in the returned path.
            if (string.IsNullOrEmpty(oper_id))
            {
                oper_id = "123";
            }

            string image_root = Utility.Utility.getCurrentPath(serial_no, "IMAGE_FOLDER");
            ip_address = image_root + @"/" + key;
            if (oper_id != "123")
            {
                ip_address = ip_address + @"/" + oper_id;
            }

            // Rejects a key or oper_id that resolves outside the image root, such as one
            // containing "..", as well as a folder that does not exist.
            if (!IsUnderFolder(image_root, ip_address) || !Directory.Exists(ip_address))
            {
                return "";
            }

            // The first listed file ending in one of these suffixes is chosen. If none matches,
            // filename stays empty, the path below ends in a separator and File.Exists fails, so
            // the result is empty.
            if (string.IsNullOrEmpty(filename)) {

                var fileArray = Directory.GetFiles(ip_address);
                imgs = fileArray;

                for (int i = 0; i < imgs.Length; i++)
                {
                    
                    string file_Name = imgs[i].ToString();
                    // 简单判断就可以了。
                    if (file_Name.EndsWith("据公证批量打印.jpg")
                        || file_Name.EndsWith("3-标准据公证文件批量打印_公证据请求书.jpg")
                        || file_Name.EndsWith("IMAGE_SUFFIX_3")
                        || file_Name.EndsWith("IMAGE_SUFFIX_4")
                        || file_Name.EndsWith("IMAGE_SUFFIX_5"))
                    {
                        // Only the part after the last folder separator is kept.
                        filename = Path.GetFileName(file_Name);
                        break;
                    }
                }

                if (imgs.Length == 0)
                {
                    return "";
                }
            }

            string file_path = ip_address + @"/" + filename;
            if (IsUnderFolder(ip_address, file_path) && File.Exists(file_path))
            {
                if (oper_id != "123")
                {
                    return key + @"/" + serial_no + @"/" + oper_id +
                                @"/" + filename;
                }
                return key + @"/" + serial_no + @"/" + filename;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Both paths are made absolute with a trailing separator before a case-insensitive prefix
        /// test, so "/img2" does not count as under "/img". Any exception yields false.
        /// </summary>
        private static bool IsUnderFolder(string folder, string path)
        {
            try
            {
                string sep = Path.DirectorySeparatorChar.ToString();
                string root = Path.GetFullPath(folder + @"/");
                if (!root.EndsWith(sep))
                {
                    root += sep;
                }
                string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + sep;
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
      
              
        public string Execute()
        {
            // Even an empty result is wrapped in TigerResult and serialized.
            return JsonConvert.SerializeObject(new Globals.Result.TigerResult<string>(address()));
         }


        public string RequestName()
        {
            return "imge_query_request";
        }
    }
}
