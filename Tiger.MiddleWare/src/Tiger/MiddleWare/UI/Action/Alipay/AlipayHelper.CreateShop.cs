/*
 * Reads connection settings for the Alipay offline-market service from the POS settings row and
 * uses them to create Alipay shops, upload shop images and record local mappings of shop codes.
 * GeToken parses the settings into _AlipayInfo and runs first, because the later calls send
 * _AlipayInfo.auth_token with each AlipayClient request. CreateAlipayShop sends a shop-create
 * request. LoadAlipayShopToServer pages through the shop IDs that GetAlipayShopID returns, checks
 * each one's review status with GetAlipayShopInfo, and writes a mapping row for each approved shop
 * through InsertShopID. Every method reports failure through its return value and the ref message
 * string rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 订餐
    /// </summary>
    partial class AlipayHelper
    {
        /// <summary>
        /// 获取令牌
        /// </summary>
        /// <returns></returns>
        public bool GeToken(ref string message)
        {
            try
            {
                // The settings row is loaded once and then cached on PosSet, so later calls reuse
                // it without another lookup.
                if (this.PosSet == null)
                    this.PosSet = _Global.GetOtherInfo(null, GlobalHelper._Global._MiddleWareArgs.POSCode, "SYS_POS_SET");
                String total = this.PosSet == null ? null : (string)this.PosSet["IFMemo1"];
                if (string.IsNullOrEmpty(total))
                    total = "";

                // Every occurrence of the POS code is stripped from the memo text, so only the
                // key:value segments are left to parse.
                total = total.Replace(GlobalHelper._Global._MiddleWareArgs.POSCode, "");
                if (string.IsNullOrEmpty(total))
                {
                    message = "返回数据：对接信息为空";
                    return false;
                }

                // The memo must hold exactly five ';'-separated segments. Text with four or six
                // segments is rejected here before any indexing happens.
                if (total.Split(';').Count() != 5)
                {
                    message = "支付宝信息错误--" + total;
                    return false;
                }

                // Each segment is read as "key:value" and only the part after the first ':' is
                // used. For "A:T;B:app1;C:m1;D:note;E:x" this yields online = true, appid "app1",
                // merchant "m1" and message "note". A segment with no ':' throws IndexOutOfRange,
                // which the catch turns into a false result.
                Boolean IsOnline = total.Split(';')[0].Split(':')[1].Contains("T");
                String appid = total.Split(';')[1].Split(':')[1];
                var AlipayMerchantID = total.Split(';')[2].Split(':')[1];
                // The fourth segment's value is written to message before the online check. It is
                // therefore returned on success as well as when the online flag lacks "T".
                message = total.Split(';')[3].Split(':')[1];
                if (!IsOnline)
                    return false;

                // Only the merchant and app IDs are stored. auth_token is not set here, so it must
                // already be present on _AlipayInfo before the create and upload calls.
                this._AlipayInfo.merchant_id = AlipayMerchantID;
                this._AlipayInfo.auth_app_id = appid;
                return true;
            }
            catch (Exception ex)
            {
                message = "获取Token（ex）：" + ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 新建门店
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        internal bool CreateAlipayShop(AlipayShopInfo shop, ref string shopID, ref string applyID, ref string message)
        {
            try
            {
                //create shop
                Aop.Api.Request.AlipayOfflineMarketShopCreateRequest request = new Aop.Api.Request.AlipayOfflineMarketShopCreateRequest();
                // The JSON body is built by plain string concatenation. Boolean fields are sent as
                // "T" or "F", and every other value is quoted as-is.
                request.BizContent = "{" +
        "    \"store_id\":\"" + shop.MerchantShopID + "\"," +
        "    \"category_id\":\"" + shop.CategoryID + "\"," +
        "    \"brand_name\":\"" + shop.BrandName + "\"," +
        "    \"brand_logo\":\"" + shop.BrandLogo + "\"," +
        "    \"main_shop_name\":\"" + shop.MainShopName + "\"," +
        "    \"branch_shop_name\":\"" + shop.BranchShopName + "\"," +
        "    \"province_code\":\"" + shop.ProvinceCode + "\"," +
        "    \"city_code\":\"" + shop.CityCode + "\"," +
        "    \"district_code\":\"" + shop.DistrictCode + "\"," +
        "    \"address\":\"" + shop.Address + "\"," +
        "    \"longitude\":\"" + shop.Longitude + "\"," +
        "    \"latitude\":\"" + shop.Latitude + "\"," +
        "    \"contact_number\":\"" + shop.ContactNumber + "\"," +
        "    \"notify_mobile\":\"" + shop.NotifyMobile + "\"," +
        "    \"main_image\":\"" + shop.MainImage + "\"," +
        "    \"audit_images\":\"" + shop.AuditImages + "\"," +
        "    \"business_time\":\"" + shop.BusinessTime + "\"," +
        "    \"wifi\":\"" + (shop.Wifi ? "T" : "F") + "\"," +
        "    \"parking\":\"" + (shop.Parking ? "T" : "F") + "\"," +
        "    \"value_added\":\"" + shop.ValueAdded + "\"," +
        "    \"avg_price\":\"" + shop.AvgPrice + "\"," +
        "    \"isv_uid\":\"<ISV_UID>\"," +
        "    \"licence\":\"" + shop.Licence + "\"," +
        "    \"licence_code\":\"" + shop.LicenceCode + "\"," +
        "    \"licence_name\":\"" + shop.LicenceName + "\"," +
        "    \"business_certificate\":\"" + shop.BusinessCertificate + "\"," +
        "    \"business_certificate_expires\":\"" + shop.BusinessCertificateExpires + "\"," +
        "    \"auth_letter\":\"" + shop.AuthLetter + "\"," +
        "    \"is_operating_online\":\"" + (shop.IsOperatingOnline ? "T" : "F") + "\"," +
        "    \"online_url\":\"" + shop.OnlineUrl + "\"," +
        "    \"operate_notify_url\":\"" + shop.OperateNotifyUrl + "\"," +
        "    \"implement_id\":\"" + shop.ImplementID + "\"," +
        "    \"no_smoking\":\"" + (shop.NoSmoking ? "T" : "F") + "\"," +
        "    \"box\":\"" + (shop.Box ? "T" : "F") + "\"," +
        "    \"request_id\":\"" + shop.RequestID + "\"," +
        "    \"other_authorization\":\"" + shop.OtherAuthorization + "\"," +
        "    \"licence_expires\":\"" + shop.LicenceExpires + "\"," +
        "    \"op_role\":\"" + shop.OpRole + "\"," +
        "    \"biz_version\":\"" + shop.BizVersion + "\"" +
        "  }";
                // Removing CRLF pairs also strips any line breaks inside field values such as the
                // address.
                request.BizContent = request.BizContent.Replace("\r\n", "");
                var response = AlipayClient.Execute(request, null, this._AlipayInfo.auth_token);
                string errmessage = response.Body;
                // Success is judged only by the text "good_request" appearing somewhere in the raw
                // response body.
                if (!errmessage.Contains("good_request"))
                {
                    message = "新建门店失败--body：" + response.Body + "\r\n subCode：" + response.SubCode + "\r\n subMsg：" + response.SubMsg;
                    return false;
                }
                // shopID and applyID are filled in before the flow record is inserted. The caller
                // therefore receives them even when InsertAlipayFlowID fails and the method
                // returns false.
                shopID = response.ShopId;
                applyID = response.ApplyId;
                return InsertAlipayFlowID(shop.MerchantShopID, applyID, ref message);
            }
            catch (Exception ex)
            {
                message = "CreateAlipayShop()：" + ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 将门店上载到服务器
        /// </summary>
        internal void LoadAlipayShopToServer()
        {
            try
            {
                // GetAlipayShopID refills branchNo, shopID and total on each pass. total stays ""
                // until the first successful call.
                List<string> branchNo = new List<string>();
                String total = "";
                String shopID = "";
                Int32 index = 0;
                string message = "";

                //判断是否还有门店存在
                do
                {
                    // index starts at 1 for the first request. For example, with total "3", pages
                    // 1, 2 and 3 are read, and at index 4 the check below ends the loop. A
                    // non-numeric total makes int.Parse throw, and the outer catch logs that
                    // error.
                    index++;
                    if (!string.IsNullOrEmpty(total) && index > int.Parse(total))
                        break;

                    // A failed page request ends the whole sync. Shops already written from
                    // earlier pages stay written.
                    if (!this.GetAlipayShopID(index, ref branchNo, ref shopID, ref total, ref message))
                    {
                        _Global.Log(LogFileType.fileOnly, LogInfoType.Error, "获取支付宝门店编码--失败--" + this._AlipayInfo.auth_app_id + "--" + message);
                        break;
                    }

                    if (branchNo != null && branchNo.Count != 0)
                    {
                        foreach (string no in branchNo)
                        {
                            AlipayShopInfo shop = null;

                            // A failed lookup of one shop's details breaks out of this page's
                            // foreach only. The do loop then moves on to the next index.
                            if (!GetAlipayShopInfo(no, out shop, ref message))
                            {
                                _Global.Log(LogFileType.fileOnly, LogInfoType.Error, "获取支付宝门店信息--失败--" + this._AlipayInfo.auth_app_id + "--" + no + "--" + message);
                                break;
                            }

                            // Only branches whose progress status is exactly "success" get a
                            // mapping row. A null or empty status skips the branch the same way as
                            // any other status.
                            if (string.IsNullOrEmpty(shop.ProgressStatus) || shop.ProgressStatus != "success")
                            {
                                _Global.Log(LogFileType.fileOnly, LogInfoType.Error, "支付宝门店审核未通过--" + this._AlipayInfo.auth_app_id + "--" + no + "--");
                                continue;
                            }

                            // Each branch value goes in as the first argument and the shop's
                            // MerchantShopID as the second. InsertShopID puts the first into
                            // ModelCode and the second into ProdCode. A failure is logged, and the
                            // loop carries on with the next branch.
                            if (!InsertShopID(no, shop.MerchantShopID, ref message))
                            {
                                _Global.Log(LogFileType.fileOnly, LogInfoType.Error, "新增支付宝门店编码--失败--" + this._AlipayInfo.auth_app_id + "--" + shop.MerchantShopID + "--" + no + "--原因：" + message);
                            }
                        }
                    }
                    else
                    {
                        // An empty or null page ends the loop, even if total says more pages
                        // remain. The do-while condition also stops the loop when total is "0".
                        break;
                    }

                } while (!total.Equals("0"));

            }
            catch (Exception ex)
            {
                _Global.Log(LogFileType.fileOnly, LogInfoType.Error, "LoadAlipayShopToServer()--" + this._AlipayInfo.auth_app_id + "--" + ex.ToString());
            }
        }

        /// <summary>
        /// 添加门店编码
        /// </summary>
        /// <param name="shopID"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        internal bool InsertShopID(string shopID, string branchNo, ref string message)
        {
            IDbTransaction trans;
            try
            {
                // Single quotes are doubled because both values are placed directly inside quoted
                // SQL literals. Null becomes an empty string.
                string safeShopID = (shopID ?? "").Replace("'", "''");
                string safeBranchNo = (branchNo ?? "").Replace("'", "''");
                StringBuilder insSql = new StringBuilder();
                // The If Not Exists guard checks the same ProdCode and ModelCode pair, so
                // repeating a sync does not add a duplicate row for that pair.
                insSql.Append(string.Format("If Not Exists(Select 1 From Pb_Branch_Model Where ProdCode='{0}'", safeBranchNo));
                insSql.Append(string.Format(" And ModelCode='{0}') ", safeShopID));
                insSql.Append("Insert Into Pb_Branch_Model(ProdCode,ModelCode,ModelName,TemplFileName,TemplDataName,TemplSort,RecUser,RecDate)");
                // The format arguments are swapped on purpose: {1} (the branchNo argument) fills
                // ProdCode and {0} (the shopID argument) fills ModelCode. This matches the columns
                // in the Exists check above.
                insSql.Append(string.Format("Values('{1}','{0}','电商点餐模式','' , '',99,'','') ", safeShopID, safeBranchNo));

                // The statement runs inside its own transaction and is committed straight away.
                // Any exception goes to the catch, which only sets message.
                trans = _Global.BeginTransaction();
                _Global.ExecuteNonQuery(trans, insSql.ToString(), null);
                trans.Commit();

                return true;
            }
            catch (Exception ex)
            {
                message = "InsertShopID()：" + ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="img"></param>
        /// <returns></returns>
        public bool UpLoadImage(string filePath, out AlipayBranchImageInfo img, ref string message)
        {
            img = null;
            try
            {
                // Without an auth token, the method returns before it touches the file or makes
                // any network call.
                if (string.IsNullOrEmpty(_AlipayInfo.auth_token))
                {
                    message = "支付宝授权令牌为空！";
                    return false;
                }
                Aop.Api.Request.AlipayOfflineMaterialImageUploadRequest request = new Aop.Api.Request.AlipayOfflineMaterialImageUploadRequest();

                FileInfo file = new FileInfo(filePath);
                // The extension is used without its dot, so "logo.png" gives ImageType "png". A
                // file with no extension makes Remove throw, and the catch reports that error.
                request.ImageType = file.Extension.Remove(0, 1);
                // Replace removes every occurrence of the extension text, not only the trailing
                // one. "a.png.png" gives ImageName "a".
                request.ImageName = file.Name.Replace(file.Extension, "");
                request.ImageContent = new Aop.Api.Util.FileItem(filePath);
                Aop.Api.Response.AlipayOfflineMaterialImageUploadResponse response = AlipayClient.Execute(request, null, this._AlipayInfo.auth_token);
                string errmessage = response.Body;
                // The same "good_request" body test as shop creation decides success. Only then is
                // an image record built.
                if (errmessage.Contains("good_request"))
                {

                    AlipayBranchImageInfo alipayImg = new AlipayBranchImageInfo();
                    alipayImg.ImageId = response.ImageId;
                    alipayImg.FileName = file.Name;
                    alipayImg.FilePath = filePath;
                    img = alipayImg;
                    // Each successful upload is added to the shared Images list. Callers can
                    // collect the image IDs there as well as through the out parameter.
                    Images.Add(img);
                }
                else
                {
                    message = "body：" + response.Body + "\r\n subCode：" + response.SubCode + "\r\n subMsg：" + response.SubMsg;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                message = "UpLoadImage()：" + ex.ToString();
                return false;
            }
        }
    }
}
