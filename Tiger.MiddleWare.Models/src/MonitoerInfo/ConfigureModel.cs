namespace Tiger.MiddleWare.Models.MonitoerInfo
{
    /// <summary>
    /// 商场配置-配置项
    /// </summary>
    [System.Serializable()]
    public class omc_option
    {
        /// <summary>
        /// 配置键名
        /// </summary>
        public string option_key { get; set; }

        /// <summary>
        /// 配置中文名
        /// </summary>
        public string option_name { get; set; }

        /// <summary>
        /// 配置值
        /// </summary>
        public string option_val { get; set; }

        /// <summary>
        /// 配置值说明
        /// </summary>
        public string val_desc { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string update_time { get; set; }

        /// <summary>
        /// 最后修改时间的时间戳
        /// </summary>
        public string timestamp { get; set; }
    }



    /// <summary>
    /// 商场配置-商场配置项
    /// </summary>
    [System.Serializable()]
    public class omc_template
    {
        /// <summary>
        /// 商场编号
        /// </summary>
        public int com_no { get; set; }

        /// <summary>
        /// 模板键名
        /// </summary>
        public string template_key { get; set; }

        /// <summary>
        /// 模板中文名
        /// </summary>
        public string template_name { get; set; }

        /// <summary>
        /// 模板值
        /// </summary>
        public string template_val { get; set; }

        /// <summary>
        /// 模板类型
        /// </summary>
        public int template_type { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string update_time { get; set; }

        /// <summary>
        /// 最后修改时间的时间戳
        /// </summary>
        public string timestamp { get; set; }
    }



    /// <summary>
    /// 商场配置-模板中使用到的项目
    /// </summary>
    [System.Serializable()]
    public class omc_template_item
    {
        /// <summary>
        /// 行号
        /// </summary>
        public int row_no { get; set; }

        /// <summary>
        /// 项目代码
        /// </summary>
        public string item_no { get; set; }

        /// <summary>
        /// 项目名
        /// </summary>
        public string item_name { get; set; }
    }

    /// <summary>
    /// 商场配置-模板中使用到的项目
    /// </summary>
    [System.Serializable()]
    public class omc_template_item_full
    {
        /// <summary>
        /// 项目代码
        /// </summary>
        public string item_no { get; set; }

        /// <summary>
        /// 项目子代码
        /// </summary>
        public string item_subno { get; set; }

        /// <summary>
        /// 项目名
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 所属分类
        /// </summary>
        public string class_name { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public System.DateTime update_time { get; set; }


    }

    /// <summary>
    /// 分页结果
    /// </summary>
    [System.Serializable()]
    public class PageResult
    {
        /// <summary>
        ///  数据
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        ///  总条数
        /// </summary>
        public int TotalCount { get; set; }
    }


    /// <summary>
    /// 模板中使用到的项目分类
    /// </summary>
    [System.Serializable()]
    public class ItemClass
    {
        /// <summary>
        /// 分类编号
        /// </summary>
        public string class_no { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string class_name { get; set; }
    }


    /// <summary>
    /// 屏幕属性
    /// </summary>
    [System.Serializable()]
    public class ScreenProperty
    {
        /// <summary>
        /// 商場編號
        /// </summary>
        public int com_no { get; set; }

        /// <summary>
        /// 屏幕編號
        /// </summary>
        public string screen_no { get; set; }

        /// <summary>
        /// 店面編號
        /// </summary>
        public string booth_no { get; set; }

        /// <summary>
        /// 商戶名稱
        /// </summary>
        public string merchant_name { get; set; }

        /// <summary>
        /// 營業執照編號
        /// </summary>
        public System.Nullable<int> business_license_image_no { get; set; }
        
        /// <summary>
        /// 頭像編號
        /// </summary>
        public System.Nullable<int> head_image_no { get; set; }
        
        /// <summary>
        /// 星级
        /// </summary>
        public int business_star { get; set; }
        
        /// <summary>
        /// 商戶標題
        /// </summary>
        public string booth_title { get; set; }

    }
}
