/*
 * Builds one price-tag image per item from a tag template stored in the database, saves each image
 * as a PNG and returns the results as JSON. Execute fills in a default template name and page
 * width, then calls RealizeforTagname, which loads the template header and element rows, stores
 * the template's size, rotation and barcode flag on the instance and normalizes each element
 * through EleHandle. RealizeforTagname then hands off to Realize, which queries the item and
 * promotion data, renders and resizes a bitmap for each item row, and saves it through SaveImg.
 * Realize and getSize read the instance state that RealizeforTagname writes, so they depend on it
 * running first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Globals.Result;
using Newtonsoft.Json;
using ObmeNia.Service.Tool;
using System.Data;
using System.Drawing;
using ObmeNia.Service.Utility;
using System.IO;
using System.Web;
using Globals;

namespace ObmeNia.Service.Request
{
    public class imge_tag_create_request : base_request, ObmeNia.Service.InterFace.IRequest
    {

        /// <summary>
        /// One entry per rendered item; img_name holds only the saved file name, and either img64
        /// or img is filled depending on the getimg64 flag.
        /// </summary>
        public class tmp_item_price_tag
        {
            public string item_no { set; get; }
            public string item_name { set; get; }
            public string img_name { set; get; }
            public int page_width { set; get; }
            public string img64 { set; get; }
            public Bitmap img { set; get; }
        }

        /// <summary>
        /// JSON list of PriceEle that Realize deserializes only when Elss is empty;
        /// RealizeforTagname always replaces Elss from the template first.
        /// </summary>
        public string content { set; get; }

        public string item_no { set; get; }
        public string barcode { set; get; }

        public string branch_no { set; get; }
        /// <summary>
        /// Overwritten from the template's stored size, and getSize uses them as the base for its
        /// scale rate.
        /// </summary>
        public int width { set; get; }
        public int height { set; get; }

        public int print_rotate { set; get; }
        public string tag_name { set; get; }

        /// <summary>
        /// "32" or "58" picks the pixel width in getSize; with the default template name it is also
        /// appended to the name that is looked up.
        /// </summary>
        public string page_width { set; get; }

        public string printer_mode { set; get; }

        public List<PriceEle> Elss;

        /// <summary>
        /// Set from a "mw_barcode=..." entry in the template's fremark column and passed on to the
        /// renderer.
        /// </summary>
        public bool mw_barcode { set; get; }

        public string Execute()
        {
            string json_out = null;
            try
            {
                List<tmp_item_price_tag> ret_list = null;
                //获取标签设计
                if (string.IsNullOrEmpty(tag_name))
                {
                    tag_name = "32自定义";
                }
                if (string.IsNullOrEmpty(page_width))
                {
                    page_width = "32";
                }

                ret_list = RealizeforTagname(true);

                // RealizeforTagname returns null when either template table comes back empty,
                // which is reported as a failed result rather than an exception.
                if (ret_list == null)
                {
                    json_out = JsonConvert.SerializeObject(new TigerResult<string>(false, $"没有获取到打印标签模板数据"));

                }
                else
                {
                    TigerResult<List<tmp_item_price_tag>> result = new TigerResult<List<tmp_item_price_tag>>(ret_list);
                    result.Total = new Total(ret_list.Count, 1, 1);
                    json_out = JsonConvert.SerializeObject(result);
                }


            }
            catch (Exception ex)
            {
                // Any exception from the template lookup, the item query or saving the image ends
                // up here as a failed result with a fixed ErrKey.
                TigerResult<string> result = new TigerResult<string>(false, ex.Message);
                result.ErrKey = "imge_tag_create_request_1";
                json_out = JsonConvert.SerializeObject(result);
            }
            return json_out;

        }

        public List<tmp_item_price_tag> Realize(bool getimg64, int width_, int height_, int page_width_)
        {
            if (string.IsNullOrEmpty(printer_mode))
            {
                printer_mode = "GetBT";
            }
            if (Elss == null || Elss.Count == 0)
            {
                Elss = JsonConvert.DeserializeObject<List<PriceEle>>(content);
            }
            List<tmp_item_price_tag> list_out = new List<tmp_item_price_tag>();

            ObmeNia.Service.Tool.PriceTag2Image PriceTag = new ObmeNia.Service.Tool.PriceTag2Image();
            //获取数据类
            PriceTag.elss = Elss;
            PriceTag.print_rotate = print_rotate;
            PriceTag.mw_barcode = mw_barcode;
            q_item_request item_request = new q_item_request()
            {
                accurate = "true",
                item_no = item_no,
                search = barcode,
                branch_no = this.branch_no,
                serial_no = this.serial_no,
                oper_id = this.oper_id,
                uuid = this.uuid,
            };
            item_request.SetDbHelper();

            //商品数据
            var result_head = item_request.Realize<System.Data.DataTable>("true");

            q_pm_spec_price_request q_pm_spec_price_request = new q_pm_spec_price_request()
            {
                item_no = item_no,
                barcode = barcode,
                branch_no = this.branch_no,
                serial_no = this.serial_no,
                oper_id = this.oper_id,
                uuid = this.uuid,
            };
            q_pm_spec_price_request.SetDbHelper();

            //促销信息
            var result_pm = q_pm_spec_price_request.Realize();

            PriceTag.SourceData = new Dictionary<string, DataRow>();
            // An item query that fails or returns no rows throws, so the caller gets an error
            // instead of an empty list.
            if (result_head.Result && result_head.Data.Rows.Count > 0)
            {
                foreach (DataRow data_one in result_head.Data.Rows)
                {
                    // Cleared for each item so that a promotion row matched for the previous item
                    // does not carry over to this one.
                    PriceTag.SourceData.Clear();
                    PriceTag.SourceData.Add("Head", data_one);

                    string item_no = data_one["fitem_no"].ToString();

                    //价格促销比较            
                    if (result_pm.Result)
                    {
                        // Only the first promotion row whose fpitem_no equals this item's fitem_no
                        // is given to the renderer under the key "pm".
                        DataRow[] rows_one = result_pm.Data.Select(string.Format("fpitem_no='{0}'", item_no));
                        if (rows_one.Count() > 0)
                        {
                            PriceTag.SourceData.Add("pm", rows_one[0]);
                        }
                    }

                    //尺寸处理   
                    double rate;
                    var size = getSize(out rate);
                    PriceTag.rate = rate;
                    PriceTag.price_tag_size = new Size(size.Width, size.Height);

                    // The renderer draws at price_tag_size; its result is then passed to
                    // Utility.ZoomImage with the same height and width, and the returned bitmap
                    // replaces it.
                    Bitmap bitmap = PriceTag.ToImage();
                    bool noCompress = true;
                    //尺寸修正
                    bitmap = Utility.Utility.ZoomImage(bitmap, size.Height, size.Width, noCompress);


                    //填充数据
                    var tmp = new tmp_item_price_tag()
                    {
                        item_no = data_one["fitem_no"].ToString(),
                        item_name = data_one["fitem_name"].ToString(),
                        page_width = page_width_
                    };
                    // The image is written to disk in both modes; getimg64 only decides whether
                    // the base64 text or the Bitmap object goes into the result.
                    tmp.img_name = SaveImg(bitmap);
                    if (getimg64)
                    {
                        tmp.img64 = Globals.TigerConver.ImageToBase64String(bitmap);
                    }
                    else
                    {
                        tmp.img = bitmap;
                    }

                    list_out.Add(tmp);

                }


            }
            else
            {
                throw (new Exception("商品信息获取失败"));
            }




            return list_out;
        }

        /// <summary>
        /// 根据标签名称取标签信息
        /// </summary>
        /// <returns></returns>
        public List<tmp_item_price_tag> RealizeforTagname(bool getimg64)
        {
            //标签模板取得
            string get_print_name_mode = @"SELECT ftag_name,fremark,fbackground,
                                          fw || CHR(88) || fh AS fsize, (SELECT fitemdefineid FROM CA_loginTable WHERE fserial_no = '{1}') , A.fprint_rotate from
                                          MITAG_PRINT_RECORD_A A WHERE Ftag_name = '{0}';

                                          SELECT ftag_name,fposition,fele_type,fele_name,   
                                            (CAST(fx AS INT)+CAST(fsize AS INT)) || ','  || CAST(fy AS INT) AS fposition2, ' ' AS fdatatype,     
                                            fhead,ffield,ffields,ffoot,fstatus,
                                            fx AS x,fy AS y,
                                            (case when length(fx)>0 and length(fy)>0 then fx||'|'||fy else '' end) AS position_new,fcontent,
                                            fbarcode_type,fbarcode_height,
                                            (case when fhead='价格第一面' then '1' when fhead='价格第二面' then '2' when fhead='价格第三面' then '3' when fhead='价格第五面' then '5' else '4' end) AS fhead_row,ffont_size,ffont_height, 
                                            ffont_name,CAST(fwidth AS int) as fwidth,ffont_place,fmemo,case when CAST(fele_type AS INT)=8 then fsize else '' end AS fbarcode_size, fcontent_type,CAST(flinewidth AS INT) AS flinewidth  
                                            from MITAG_PRINT_RECORD_B WHERE ftag_name = '{0}';";

            // Argument {0} fills the ftag_name filter in both statements, so header and element
            // rows come from the same template name.
            if (tag_name == "32自定义")
            {
                get_print_name_mode = string.Format(get_print_name_mode, EscapeSql(tag_name + page_width), EscapeSql(tag_name));
            }
            else
            {
                get_print_name_mode = string.Format(get_print_name_mode, EscapeSql(tag_name), EscapeSql(tag_name));

            }



            // No parameters are bound; values are placed into the SQL text through string.Format,
            // which is why they pass through EscapeSql.
            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                
            };

            var get_print_name_mode_result = DataService.ExecuteDataSet(dbHelper, get_print_name_mode, parameters);
            // Both the header table and the element table need at least one row; otherwise the
            // method falls through and returns null.
            if (get_print_name_mode_result.Result && get_print_name_mode_result.Data.Tables.Count >= 2 && get_print_name_mode_result.Data.Tables[0].Rows.Count > 0 && get_print_name_mode_result.Data.Tables[1].Rows.Count > 0)
            {
                tag_name = get_print_name_mode_result.Data.Tables[0].Rows[0]["ftag_name"].ToString();
                // fremark is lowercased and split on ';', so an entry such as "MW_Barcode=TRUE"
                // becomes "mw_barcode=true" and sets mw_barcode to true.
                var remarks = get_print_name_mode_result.Data.Tables[0].Rows[0]["fremark"].ToString().ToLower().Split(';');
                foreach (var r in remarks)
                {
                    if (r.Contains("mw_barcode"))
                    {
                        mw_barcode = r.Split('=')[1].Trim() == "true" ? true : false;
                    }
                }
                var size = get_print_name_mode_result.Data.Tables[0].Rows[0]["fsize"].ToString();
                // fsize is width and height joined by 'X'; for "400X300", width = 400*37/100+3 =
                // 151 and height = 300*37/100+3 = 114, using integer division.
                var w_h = size.Split(new char[] { 'X' });

                //尺寸修正
                width = Convert.ToInt32(w_h[0]) * 37 / 100 + 3;
                height = Convert.ToInt32(w_h[1]) * 37 / 100 + 3;
                print_rotate = Convert.ToInt32(get_print_name_mode_result.Data.Tables[0].Rows[0]["fprint_rotate"].ToString());
                // Records the template size divided by 10 under this serial_no and tag name, e.g.
                // "400X300" gives Width 40 and Height 30.
                PrintTemplateSizeMap.AddOrUpdate(serial_no, 
                     tag_name,
                     new SizeMap() { Height = Convert.ToInt32(w_h[1]) / 10, Width = Convert.ToInt32(w_h[0]) / 10 });


                // Select skips rows already marked deleted, so each pass deletes the next element
                // row with fele_type -1, and the loop stops when none are left.
                while (get_print_name_mode_result.Data.Tables[1]
                    .Select("fele_type = '-1' and ftag_name = '" + tag_name + "'")
                    .Count() > 0)
                {
                    get_print_name_mode_result.Data.Tables[1]
                    .Select("fele_type = '-1' and ftag_name = '" + tag_name + "'")[0].Delete();
                }
                // AcceptChanges removes the deleted rows from the table, so the serialization
                // below does not include them.
                get_print_name_mode_result.Data.Tables[1].AcceptChanges();

                // The DataTable is serialized to JSON and read back so that each element row
                // becomes a PriceEle by matching column names.
                string cc = JsonConvert.SerializeObject(get_print_name_mode_result.Data.Tables[1]);

                Elss = JsonConvert.DeserializeObject<List<PriceEle>>(cc);


                //标签信息预处理
                foreach (var ele in Elss)
                {
                    // Only elements with a nonzero ele_type are normalized; rows with no type or
                    // type 0 are passed on to the renderer unchanged.
                    if (ele.ele_type != null && ele.ele_type != 0)
                    {
                        EleHandle(ele);
                    }
                }


                // The page width passed on is the template width divided by 10, e.g. 400 gives 40.
                return Realize(getimg64, width, height, Convert.ToInt32(size.Split(new char[] { 'X' })[0]) / 10);

            }


            return null;
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside the quoted SQL literal it is
            // formatted into.
            return value == null ? null : value.Replace("'", "''");
        }



        /// <summary>
        /// 元素信息预处理，转化为文字
        /// </summary>
        /// <param name="ele"></param>
        /// <returns></returns>
        private PriceEle EleHandle(PriceEle ele)
        {
            // For types 2, 3 and 4 that have a member set, any stored text is cleared.
            if (!string.IsNullOrEmpty(ele.member))
            {
                if (ele.ele_type == 2 || ele.ele_type == 3 || ele.ele_type == 4)
                {
                    ele.text = "";
                }
            }

            // Rebuilds size as "WxH" and position as "x|y" from the numeric fields, e.g. width 20,
            // height 8, x 5, y 3 gives "20X8" and "5|3".
            ele.size = string.Format("{0}X{1}", ele.width, ele.height);
            ele.position = string.Format("{0}|{1}", ele.x, ele.y);

            if (ele.font_size < 0)
            {
                ele.font_size = -ele.font_size;
            }

            // For type 6 the element height becomes the line width, and position2 is the end point
            // at the same y, e.g. x 5, width 20 gives "25|3".
            if (ele.ele_type == 6)
            {
                ele.linewidth = ele.height.Value;
                ele.position2 = string.Format("{0}|{1}", ele.x + ele.width, ele.y);
            }

            if (!string.IsNullOrEmpty(ele.founts))
            {
                string format = "";
                if (ele.font_border == "true")
                {
                    format = "270";
                }
                // founts fills both scale factors; for founts "1.5" and font_border "true" the
                // result is "{ Align: 1, FontScaleX: 1.5, FontScaleY: 1.5, NoWrap: True, Rotation:
                // 270 }", and NoWrap becomes False only when font_border is "单行".
                ele.font = string.Format(@"{{ Align: 1, FontScaleX: {0}, FontScaleY: {0}, NoWrap: {2}, Rotation: {3} }}",
                    ele.founts, ele.font_size, ele.font_border != "单行", format
                    );
            }

            return ele;
        }




        /// <summary>
        /// 保存图片
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        private string SaveImg(Bitmap img)
        {
            // The base directory is the folder of the executing assembly, or the folder part of
            // the mapped photo path when there is a web request context.
            string file = System.Reflection.Assembly.GetExecutingAssembly().Location;
            if (HttpContext.Current != null)
            {
                file = HttpContext.Current.Server.MapPath(Globals.PathResource.tiger_photo_path);
            }
            string dir = System.IO.Path.GetDirectoryName(file);

            dir = dir + @"\priceTag";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            string tag_root = dir;
            dir = dir + @"\" + serial_no;
            // serial_no comes from the request, so the combined path is resolved and must stay
            // inside priceTag before any folder is created from it.
            if (!IsUnderDirectory(tag_root, dir))
            {
                throw (new Exception("图片保存路径无效"));
            }
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            dir = dir + @"\tag";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // The file name is the current tick count plus ".png", and only this name, not the
            // full path, is returned.
            DateTime dt = DateTime.Now;
            long index = dt.Ticks;
            string file_name = index.ToString() + ".png";

            img.Save(dir + @"\" + file_name);
            return file_name;
        }

        /// <summary>
        /// Both paths are resolved to full form and trailing separators are removed; the check
        /// requires equality or a prefix followed by a separator, so "C:\a\priceTagX" does not
        /// count as being under "C:\a\priceTag", and "priceTag\..\x" is rejected once it is
        /// resolved.
        /// </summary>
        private static bool IsUnderDirectory(string baseDir, string path)
        {
            string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return fullPath.Equals(basePath, StringComparison.OrdinalIgnoreCase)
                || fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        public string RequestName()
        {
            return "条码图片生成";
        }

        /// <summary>
        /// Output pixel width is 575 for page width "32", 384 for "58" and 500 otherwise; the
        /// initial height of 250 is always replaced by the scaled value.
        /// </summary>
        private Size getSize(out double rate)
        {
            int width = 500, height = 250;
            if (page_width == "32")
            {
                width = 575;
            }
            else if (page_width == "58")
            {
                width = 384;
            }
            // With a template of 151 by 114 at page width "32", rate = 575/151 ≈ 3.808, and the
            // height is rounded to 434.
            rate = width * 1.0 / this.width;
            height = Convert.ToInt32(rate * this.height);
            return new Size(width, height);
        }
    }
}
