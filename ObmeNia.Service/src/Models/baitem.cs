using System.Runtime.Serialization;

namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 商品
    /// </summary>
    public class BaItem
    {
        /// <summary>
        ///  商品编号 
        /// </summary>
        [DataMember] public string item_no { get; set; } 
        /// <summary>
        ///  商品名称 
        /// </summary>
        [DataMember] public string item_name { get; set; } 
        /// <summary>
        ///  品号编号 
        /// </summary>
        [DataMember] public string item_subno { get; set; } 

        /// <summary>
        ///  拼音码 
        /// </summary>
        [DataMember] public string pym { get; set; } 

        /// <summary>
        ///  计量单位编号 
        /// </summary>
        [DataMember] public string unit_no { get; set; } 

        /// <summary>
        ///  计量单位名称 
        /// </summary>
        [DataMember] public string unit_name { get; set; } 

        /// <summary>
        ///  供应商编号 
        /// </summary>
        [DataMember] public string sup_no { get; set; } 

        /// <summary>
        ///  供应商名称 
        /// </summary>
        [DataMember] public string sup_name { get; set; } 

        /// <summary>
        ///  品类编号 
        /// </summary>
        [DataMember] public string class_no { get; set; } 

        /// <summary>
        ///  属性绑定标识:0-单品,1-尺码属性,2-颜色属性 
        /// </summary>
        [DataMember] public string bind_flag { get; set; } 

        /// <summary>
        ///  所属主商品编号 
        /// </summary>
        [DataMember] public string item_son_no { get; set; } 

        /// <summary>
        ///  规格 
        /// </summary>
        [DataMember] public string item_size { get; set; } 

        /// <summary>
        /// 入库规格
        /// </summary>
        [DataMember] public string in_stock_size { get; set; }  

        /// <summary>
        ///   库存单位名称
        /// </summary>
        [DataMember] public string stock_unit_name { get; set; } 

        /// <summary>
        ///  进货单价(本位币) 
        /// </summary>
        [DataMember] public decimal in_price { get; set; }

        /// <summary>
        ///  零售价 
        /// </summary>
        [DataMember] public decimal base_price { get; set; } 

        /// <summary>
        ///  批发价 
        /// </summary>
        [DataMember] public decimal sale_price { get; set; } 

        /// <summary>
        ///  库存系数 
        /// </summary>
        [DataMember] public decimal in_stock_factor { get; set; } 

        /// <summary>
        ///  库存标志:1-库存计量,0-称重计量 
        /// </summary>
        [DataMember] public string stock_flag { get; set; }

        /// <summary>
        ///  柜台编号 
        /// </summary>
        [DataMember] public string counter_no { get; set; } 
        /// <summary>
        /// 柜台名称
        /// </summary>
        public string counter_name { get; set; } 

        /// <summary>
        ///  部门编号 
        /// </summary>
        [DataMember] public string depart_no { get; set; }

        /// <summary>
        ///  品牌编号 
        /// </summary>
        [DataMember] public string brand_no { get; set; } 

        /// <summary>
        ///  货架编号 
        /// </summary>
        [DataMember] public string shelf_no { get; set; } 

        /// <summary>
        ///  称重换算系数,称重商品时有效 
        /// </summary>
        [DataMember] public decimal weight_qty { get; set; }

        /// <summary>
        /// 称重换算系数标记
        /// </summary>
        [DataMember] public string weight_qty_flag { get; set; }

        /// <summary>
        ///  物流代码 
        /// </summary>
        [DataMember] public string lf_code { get; set; } 

        /// <summary>
        ///  备注 
        /// </summary>
        [DataMember] public string remarks { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        [DataMember] public decimal stock_qty { get; set; }

        /// <summary>
        /// The class has no DataContract attribute, so DataContractSerializer ignores the
        /// DataMember marks and serializes every public read/write property, counter_name included.
        /// Keep this public parameterless constructor, because that member-less contract needs it,
        /// and adding another constructor would otherwise remove the implicit one. Price, factor
        /// and quantity fields are decimal and default to 0 when not set, so 0 cannot be told apart
        /// from missing.
        /// </summary>
        public BaItem() : base()
        {
        }
    }
}
