using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;


namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// This class has no [DataContract], so a data contract serializer treats every public
    /// read-write property as a member and uses the property name as the key. Renaming, removing or
    /// re-casing any property here changes the record's field names, and a field written under
    /// another name is not filled in. The int and decimal members cannot hold null: a missing field
    /// leaves them at 0, so a zero price or quantity may mean either a real zero or an absent
    /// value. operDate is a plain string, so the time is carried as text and no date format is
    /// checked here.
    /// </summary>
    public class W82MINOTOSaleFlow
    {
        /// <summary>
        /// 店号
        /// </summary>
        public int comNo { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string flowNo { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        public string branchNo { get; set; }
        /// <summary>
        /// 商品条码
        /// </summary>
        public string itemNo { get; set; }
        /// <summary>
        /// 商品子条码
        /// </summary>
        public string itemSubno { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string itemName { get; set; }
        /// <summary>
        /// 商品分类管理编码
        /// </summary>
        public string classNo { get; set; }
        /// <summary>
        /// 商品分类名称全称
        /// </summary>
        public string className { get; set; }
        /// <summary>
        /// 商品分类大类名称
        /// </summary>
        public string classNameLv1 { get; set; }
        /// <summary>
        /// 商品分类中类名称
        /// </summary>
        public string classNameLv2 { get; set; }
        /// <summary>
        /// 商品分类小类名称
        /// </summary>
        public string classNameLv3 { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string brandNo { get; set; }
        /// <summary>
        /// 当前品牌名称
        /// </summary>
        public string brandName { get; set; }
        /// <summary>
        /// 品牌档案管理编码
        /// </summary>
        public string unitNo { get; set; }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string unitName { get; set; }
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string supNo { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string supName { get; set; }
        /// <summary>
        /// 进价
        /// </summary>
        public decimal inPrice { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal basePrice { get; set; }
        /// <summary>
        /// 会员价
        /// </summary>
        public decimal vipPrice { get; set;  }
        /// <summary>
        /// 现价
        /// </summary>
        public decimal salePrice { get; set;  }
        /// <summary>
        /// 品号
        /// </summary>
        public string itemSize { get; set; }
        /// <summary>
        /// 促销价
        /// </summary>
        public decimal sourcePrice { get; set;  }
        /// <summary>
        /// 促销后现价
        /// </summary>
        public decimal currSalePrice { get; set;  }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal saleQty { get; set;  }
        /// <summary>
        /// 销售码洋
        /// </summary>
        public decimal saleAmt { get; set;  }
        /// <summary>
        /// 销售方式
        /// </summary>
        public string saleWay { get; set; }
        /// <summary>
        /// 收银员号
        /// </summary>
        public string operId { get; set; }
        /// <summary>
        /// 收银员姓名
        /// </summary>
        public string operName { get; set; }
        /// <summary>
        /// 交易时间
        /// </summary>
        public string operDate { get; set; }
        /// <summary>
        /// 特价标识
        /// </summary>
        public string specFlag { get; set; }
        /// <summary>
        ///单据明细行号
        /// </summary>
        public int flowId {get; set;}
        /// <summary>
        /// 品号名称
        /// </summary>
        public string itemSubname { get; set; }
        /// <summary>
        /// 入库单位
        /// </summary>
        public string inStockUnit { get; set; }
        /// <summary>
        /// 入库单位名
        /// </summary>
        public string inStockUnitName { get; set; }
        /// <summary>
        /// 入库品号
        /// </summary>
        public string inStockSize { get; set; }
        /// <summary>
        /// 入库度量
        /// </summary>
        public decimal inStockFactor { get; set; }
        /// <summary>
        /// 商品产区
        /// </summary>
        public string productArea { get; set; }
        /// <summary>
        /// 营业员
        /// </summary>
        public string saleMan { get; set; }
        /// <summary>
        /// 营业员名
        /// </summary>
        public string saleManName { get; set; }
        /// <summary>
        /// 专柜号
        /// </summary>
        public string counterNo { get; set; }
        /// <summary>
        /// 专柜名
        /// </summary>
        public string counterName { get; set; }
        /// <summary>
        /// 原因号
        /// </summary>
        public string reasonNo { get; set; }
        /// <summary>
        /// 原因描述
        /// </summary>
        public string reasonInfo { get; set; }
        /// <summary>
        /// 商品描述信息
        /// </summary>
        public string itemRemark { get; set; }
    }

    /// <summary>
    /// Because this class carries [DataContract], a data contract serializer writes and reads only
    /// the members marked [DataMember]; any new property left unmarked is silently skipped. The
    /// member names are matched to JSON keys exactly and case-sensitively, so "state" and "message"
    /// must keep their lowercase spelling. If a reply lacks a key, the member keeps its default:
    /// state is false and message is null. A reply without "state" therefore reads as a failure,
    /// and code reading message must allow for null.
    /// </summary>
    [DataContract]
    public class W82MINOTOSavOrderInfo
    {
        /// <summary>
        /// 执行结果
        /// </summary>
        [DataMember]
        public Boolean state { get; set; }
        /// <summary>
        /// 错误编号及描述信息
        /// </summary>
        [DataMember]
        public string message { get; set; }
    }

}
