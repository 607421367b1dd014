using System;
using System.Xml;
using Tiger.MiddleWare.Models;
using Aop.Api.Response;
using Aop.Api.Request;
using Aop.Api.Domain;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 支付宝商户门店基础信息  AlipayShopInfo
    /// </summary>
    [Serializable]
    public partial class AlipayShopInfo
    {
        /// <summary>
        /// 主键ID  alipay_shop_infoID
        /// </summary>        
        public int alipay_shop_infoID { get; set; }

        /// <summary>
        /// 商户自定义的门店ID，只允许包含英文、数字、"-"、"_"，每家商户该字段的值唯一 external_id
        /// </summary>        
        public string external_id { get; set; }

        /// <summary>
        /// 门店内部编号，商户可以用于标识门店的编号（如商户内部系统定义的门店编号）store_id
        /// </summary>        
        public string store_id { get; set; }

        /// <summary>
        /// 行业标示码 category_id
        /// </summary>        
        public string category_id { get; set; }

        /// <summary>
        /// 门店名称 main_shop_name
        /// </summary>        
        public string main_shop_name { get; set; }

        /// <summary>
        /// 分店名称 branch_shop_name
        /// </summary>        
        public string branch_shop_name { get; set; }

        /// <summary>
        /// 经度 longitude
        /// </summary>        
        public string longitude { get; set; }

        /// <summary>
        /// 纬度 latitude
        /// </summary>        
        public string latitude { get; set; }

        /// <summary>
        /// 经营场所省份编码 province_code
        /// </summary>        
        public string province_code { get; set; }

        /// <summary>
        /// 经营场所市区编码 city_code
        /// </summary>        
        public string city_code { get; set; }

        /// <summary>
        /// 经营场所区县编码 district_code
        /// </summary>        
        public string district_code { get; set; }

        /// <summary>
        /// 经营场所详细地址 address
        /// </summary>        
        public string address { get; set; }

        /// <summary>
        /// 门店是否营业 is_operating_online
        /// </summary>        
        public bool is_operating_online { get; set; }

        /// <summary>
        /// 联系人手机号 notify_mobile
        /// </summary>        
        public string notify_mobile { get; set; }

        /// <summary>
        /// 联系人电话 contact_number
        /// </summary>        
        public string contact_number { get; set; }

        /// <summary>
        /// 人均消费 avg_price
        /// </summary>        
        public decimal avg_price { get; set; }

        /// <summary>
        /// 新建门店操作渠道，可能的值包括 ISV_PORTAL(ISV门户) ISV_WMS(ISV商家平台) ISV_OTHER(ISV其他渠道) ANT_WMS(蚂蚁商家平台) ANT_CSS(监管客服系统) ANT_OTHER(蚂蚁其他渠道) create_channel
        /// </summary>        
        public string create_channel { get; set; }

        /// <summary>
        /// 门店创建者 creator
        /// </summary>        
        public string creator { get; set; }

        /// <summary>
        /// 门店对应的支付宝用户ID isv_uid
        /// </summary>        
        public string isv_uid { get; set; }

        /// <summary>
        /// 营业执照编码 licence_code
        /// </summary>        
        public string licence_code { get; set; }

        /// <summary>
        /// 营业执照上的个体户或企业名称 licence_name
        /// </summary>        
        public string licence_name { get; set; }

        /// <summary>
        /// 营业执照有效期 licence_expires
        /// </summary>        
        public string licence_expires { get; set; }

        /// <summary>
        /// 行业资质（留空） Licence
        /// </summary>        
        public string licence { get; set; }

        /// <summary>
        /// 授权函（留空） auth_letter
        /// </summary>        
        public string auth_letter { get; set; }

        /// <summary>
        /// 所属品牌名称 brand_name
        /// </summary>        
        public string brand_name { get; set; }

        /// <summary>
        /// 品牌logo brand_logo
        /// </summary>        
        public string brand_logo { get; set; }

        /// <summary>
        /// 许可证 business_certificate
        /// </summary>        
        public string business_certificate { get; set; }

        /// <summary>
        /// 许可证有效期 business_certificate_expires
        /// </summary>        
        public string business_certificate_expires { get; set; }

        /// <summary>
        /// 营业时间 business_time
        /// </summary>        
        public string business_time { get; set; }

        /// <summary>
        /// 是否禁烟 no_smoking
        /// </summary>        
        public bool no_smoking { get; set; }

        /// <summary>
        /// 是否有包间 box
        /// </summary>        
        public bool box { get; set; }

        /// <summary>
        /// 许可证编号 implement_id
        /// </summary>        
        public string implement_id { get; set; }

        /// <summary>
        /// 门店审核图片ID串，最多3张，用逗号分隔 audit_images
        /// </summary>        
        public string audit_images { get; set; }

        /// <summary>
        /// 营业执照图片 online_image
        /// </summary>        
        public string online_image { get; set; }

        /// <summary>
        /// 门脸照片 main_image
        /// </summary>        
        public string main_image { get; set; }

        /// <summary>
        /// 请求ID request_id
        /// </summary>        
        public string request_id { get; set; }

        /// <summary>
        /// 其它授权图片 other_authorization
        /// </summary>        
        public string other_authorization { get; set; }

        /// <summary>
        /// 支持的支付类型 pay_type
        /// </summary>        
        public string pay_type { get; set; }

        /// <summary>
        /// 操作回调地址 operate_notify_url
        /// </summary>        
        public string operate_notify_url { get; set; }

        /// <summary>
        /// 文件地址 filePath
        /// </summary>        
        public string filePath { get; set; }

        /// <summary>
	/// 状态
	/// </summary>
        public string Status { get; set; }



        /// <summary>
        /// 解析XML格式数据到Model中
        /// </summary>
        public AlipayShopInfo ParseModel(XmlNode node)
        {
            // Every element read below must be present: a missing child makes the indexer return
            // null, and the .InnerText access then throws NullReferenceException. A non-numeric ID
            // makes Convert.ToInt32 throw FormatException.
            this.alipay_shop_infoID = Convert.ToInt32(node["alipay_shop_infoID"].InnerText);
            this.external_id = node["external_id"].InnerText;
            this.store_id = node["store_id"].InnerText;
            this.category_id = node["category_id"].InnerText;
            this.main_shop_name = node["main_shop_name"].InnerText;
            this.branch_shop_name = node["branch_shop_name"].InnerText;
            this.longitude = node["longitude"].InnerText;
            this.latitude = node["latitude"].InnerText;
            this.province_code = node["province_code"].InnerText;
            this.city_code = node["city_code"].InnerText;
            this.district_code = node["district_code"].InnerText;
            this.address = node["address"].InnerText;
            // Convert.ToBoolean accepts only "True" or "False" (any case, spaces trimmed). Values
            // such as "1" or "0" throw FormatException.
            this.is_operating_online = Convert.ToBoolean(node["is_operating_online"].InnerText);
            this.notify_mobile = node["notify_mobile"].InnerText;
            // Convert.ToDecimal parses with the current culture. "12.5" reads as 12.5 where '.' is
            // the decimal separator, but can fail or misread where ',' is.
            this.avg_price = Convert.ToDecimal(node["avg_price"].InnerText);
            this.create_channel = node["create_channel"].InnerText;
            this.creator = node["creator"].InnerText;
            this.isv_uid = node["isv_uid"].InnerText;
            this.licence_code = node["licence_code"].InnerText;
            this.licence_name = node["licence_name"].InnerText;
            this.licence_expires = node["licence_expires"].InnerText;
            // The XML element is looked up as "Licence" with a capital L while the property is
            // lower-case. XmlNode lookup is case-sensitive, so the source must use that exact
            // spelling.
            this.licence = node["Licence"].InnerText;
            this.auth_letter = node["auth_letter"].InnerText;
            this.brand_name = node["brand_name"].InnerText;
            this.business_certificate = node["business_certificate"].InnerText;
            this.business_certificate_expires = node["business_certificate_expires"].InnerText;
            this.business_time = node["business_time"].InnerText;
            // Same bool rule as is_operating_online: only "True" or "False" text parses.
            this.no_smoking = Convert.ToBoolean(node["no_smoking"].InnerText);
            this.box = Convert.ToBoolean(node["box"].InnerText);
            this.implement_id = node["implement_id"].InnerText;
            this.audit_images = node["audit_images"].InnerText;
            this.online_image = node["online_image"].InnerText;
            this.main_image = node["main_image"].InnerText;
            this.request_id = node["request_id"].InnerText;
            this.other_authorization = node["other_authorization"].InnerText;
            this.pay_type = node["pay_type"].InnerText;
            this.operate_notify_url = node["operate_notify_url"].InnerText;
            this.filePath = node["filePath"].InnerText;

            // Returns the same instance, already filled, so the call can be chained after
            // construction.
            return this;
        }


    }
}
