/*
 * Gives callers that hold Alipay SDK requests, responses and AlipayShopInfo models only as object
 * a set of static one-member accessors, each marked NoInlining so the JIT keeps it as its own
 * call. Apart from GetNow, every method casts its arguments to fixed types and reads or writes a
 * single member. A wrong argument type therefore throws InvalidCastException, and a null model,
 * request, response, order or list throws NullReferenceException. Values travel as object: a
 * GetDetail method reads one field of a shop detail query response, and the matching Set method
 * stores it into an AlipayShopInfo. A few general helpers parse, join and compare strings or read
 * the clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Tiger.MiddleWare.Models;
using Aop.Api.Response;
using Tiger.Utility;
using Aop.Api.Request;
using Aop.Api.Domain;
using Aop.Api.Util;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    internal partial class AlipayHelper
    {
        #region 门店信息读取

        /// <summary>
        /// Model reads in this region expect an AlipayShopInfo and return the property unchanged;
        /// string values come back typed as object, so a caller must cast again before using string
        /// members.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOnlineImage(object info)
        {
            // A property never assigned is returned as null, not as an empty string.
            return ((AlipayShopInfo)info).online_image;
        }

        /// <summary>
        /// Returns operate_notify_url exactly as stored; SetOperateNotifyUrl further down is the
        /// writer for the same property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOperateNotifyUrl(object info)
        {
            return ((AlipayShopInfo)info).operate_notify_url;
        }

        /// <summary>
        /// Reads implement_id; SetImplementId in the detail region fills this property from a
        /// detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImplementId(object info)
        {
            return ((AlipayShopInfo)info).implement_id;
        }

        /// <summary>
        /// Returns the bool itself rather than a boxed object, so the result can drive a condition
        /// directly; a new model holds false here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetNoSmoking(object info)
        {
            return ((AlipayShopInfo)info).no_smoking;
        }

        /// <summary>
        /// Like GetNoSmoking, box is returned unboxed; SetBox in the detail region writes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetBox(object info)
        {
            return ((AlipayShopInfo)info).box;
        }

        /// <summary>
        /// request_id has no setter in this file, so the value is whatever the model was given when
        /// it was built or parsed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRequestId(object info)
        {
            return ((AlipayShopInfo)info).request_id;
        }

        /// <summary>
        /// pay_type is a string property on the model, handed back as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPayType(object info)
        {
            return ((AlipayShopInfo)info).pay_type;
        }

        /// <summary>
        /// other_authorization is returned as object; the model stores it as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOtherAuthorization(object info)
        {
            return ((AlipayShopInfo)info).other_authorization;
        }

        /// <summary>
        /// Reads creator; SetCreator in the detail region writes this same property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCreator(object info)
        {
            return ((AlipayShopInfo)info).creator;
        }

        /// <summary>
        /// licence_expires is a string on the model and is not parsed, so whatever date format the
        /// source supplied comes back as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLicenceExpires(object info)
        {
            return ((AlipayShopInfo)info).licence_expires;
        }

        /// <summary>
        /// isv_uid is returned as object without any check on its content.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIsvUid(object info)
        {
            return ((AlipayShopInfo)info).isv_uid;
        }

        #endregion

        #region 新建门店

        /// <summary>
        /// bizContent must be a string or null; passing a JObject fails the cast, so JSON has to be
        /// turned into text first, for example with ToString().
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShopCreateBizContent(object request, object bizContent)
        {
            ((AlipayOfflineMarketShopCreateRequest)request).BizContent = (string)bizContent;
        }

        /// <summary>
        /// Returns the request's BizContent text, which is whatever was set last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetShopCreateBizContent(object request)
        {
            return ((AlipayOfflineMarketShopCreateRequest)request).BizContent;
        }

        /// <summary>
        /// ShopId of a create response; AlipayShopCreate puts the same field into its success
        /// summary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetShopCreateShopId(object response)
        {
            return ((AlipayOfflineMarketShopCreateResponse)response).ShopId;
        }

        /// <summary>
        /// ApplyId of a create response, the other field that summary carries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetShopCreateApplyId(object response)
        {
            return ((AlipayOfflineMarketShopCreateResponse)response).ApplyId;
        }

        #endregion

        #region 通用

        /// <summary>
        /// int.Parse uses the current culture: null throws ArgumentNullException, "12a" throws
        /// FormatException, "2147483648" throws OverflowException, and " 42 " parses to 42 because
        /// surrounding white space is allowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object value)
        {
            return int.Parse((string)value);
        }

        /// <summary>
        /// string.Concat treats null parts as empty, so ("a", null, "b", "c") gives "abc"; a
        /// non-string argument fails its cast before anything is joined.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// The cast names List&lt;string&gt; exactly, so an array or any other collection type
        /// throws InvalidCastException instead of giving a count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringListCount(object list)
        {
            return ((List<string>)list).Count;
        }

        /// <summary>
        /// String inequality compares values ordinally and case-sensitively: "A" against "a" gives
        /// true, null against null gives false, and null against "" gives true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object left, object right)
        {
            return (string)left != (string)right;
        }

        /// <summary>
        /// DateTime.Now reads the machine clock in local time, so the result has Kind Local.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// decimal.Parse follows the current culture, so "1,5" and "1.5" can give different results
        /// on differently configured machines; null throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ParseDecimal(object value)
        {
            return decimal.Parse((string)value);
        }

        #endregion

        #region 进件请求结果列表

        /// <summary>
        /// Sets BizContent of the apply order batch query; the same string-only rule applies as for
        /// the create request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetApplyorderBatchqueryBizContent(object request, object bizContent)
        {
            ((AlipayOfflineMarketApplyorderBatchqueryRequest)request).BizContent = (string)bizContent;
        }

        /// <summary>
        /// Counts a List&lt;BizOrderQueryResponse&gt;, the element type AlipayShopResult
        /// deserializes its order list into.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetOrderListCount(object list)
        {
            return ((List<BizOrderQueryResponse>)list).Count;
        }

        /// <summary>
        /// The order accessors below each read or write one string property of a
        /// BizOrderQueryResponse; getters return it as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOrderStatus(object order)
        {
            return ((BizOrderQueryResponse)order).Status;
        }

        /// <summary>
        /// BizId is returned as stored, null when the response carried none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOrderBizId(object order)
        {
            return ((BizOrderQueryResponse)order).BizId;
        }

        /// <summary>
        /// ResultDesc is read without any change to its text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOrderResultDesc(object order)
        {
            return ((BizOrderQueryResponse)order).ResultDesc;
        }

        /// <summary>
        /// BizType can be read here and replaced with SetOrderBizType below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOrderBizType(object order)
        {
            return ((BizOrderQueryResponse)order).BizType;
        }

        /// <summary>
        /// Setters cast value to string, so null clears the field and a non-string value throws
        /// before the order changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderBizType(object order, object value)
        {
            ((BizOrderQueryResponse)order).BizType = (string)value;
        }

        /// <summary>
        /// Action is returned as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOrderAction(object order)
        {
            return ((BizOrderQueryResponse)order).Action;
        }

        /// <summary>
        /// Writes Action through the same string cast as the other order setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderAction(object order, object value)
        {
            ((BizOrderQueryResponse)order).Action = (string)value;
        }

        /// <summary>
        /// ActionMode is returned as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOrderActionMode(object order)
        {
            return ((BizOrderQueryResponse)order).ActionMode;
        }

        /// <summary>
        /// Replaces ActionMode on the given order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderActionMode(object order, object value)
        {
            ((BizOrderQueryResponse)order).ActionMode = (string)value;
        }

        /// <summary>
        /// Status is written here and read by GetOrderStatus above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderStatus(object order, object value)
        {
            ((BizOrderQueryResponse)order).Status = (string)value;
        }

        /// <summary>
        /// SubStatus is read as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOrderSubStatus(object order)
        {
            return ((BizOrderQueryResponse)order).SubStatus;
        }

        /// <summary>
        /// Replaces SubStatus on the given order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOrderSubStatus(object order, object value)
        {
            ((BizOrderQueryResponse)order).SubStatus = (string)value;
        }

        /// <summary>
        /// Returns the response's TotalPageNo as long; AlipayShopResult copies the same field into
        /// its JSON summary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetApplyorderTotalPageNo(object response)
        {
            return ((AlipayOfflineMarketApplyorderBatchqueryResponse)response).TotalPageNo;
        }

        #endregion

        #region 标准行业类型

        /// <summary>
        /// Category setters fill one AlipayBranchItemTypeInfo field each; each value passes through
        /// a string cast, so null is accepted and other types throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTypeId(object item, object value)
        {
            ((AlipayBranchItemTypeInfo)item).TypeID = (string)value;
        }

        /// <summary>
        /// Writes the first of three category level fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOneItemType(object item, object value)
        {
            ((AlipayBranchItemTypeInfo)item).OneItemType = (string)value;
        }

        /// <summary>
        /// Writes the second category level field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTwoItemType(object item, object value)
        {
            ((AlipayBranchItemTypeInfo)item).TwoItemType = (string)value;
        }

        /// <summary>
        /// Writes the third category level field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetThreeItemType(object item, object value)
        {
            ((AlipayBranchItemTypeInfo)item).ThreeItemType = (string)value;
        }

        /// <summary>
        /// Desc holds the category's description text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTypeDesc(object item, object value)
        {
            ((AlipayBranchItemTypeInfo)item).Desc = (string)value;
        }

        /// <summary>
        /// Counts a List&lt;AlipayBranchItemTypeInfo&gt;, the element type AlipayShopType
        /// deserializes its category list into.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTypeListCount(object list)
        {
            return ((List<AlipayBranchItemTypeInfo>)list).Count;
        }

        /// <summary>
        /// Sets BizContent of the shop batch query, the request AlipayShopType sends with
        /// currentPageno and pageSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShopBatchqueryBizContent(object request, object bizContent)
        {
            ((AlipayOfflineMarketShopBatchqueryRequest)request).BizContent = (string)bizContent;
        }

        /// <summary>
        /// CurrentPageno of the batch query response, returned as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetShopBatchqueryCurrentPageno(object response)
        {
            return ((AlipayOfflineMarketShopBatchqueryResponse)response).CurrentPageno;
        }

        /// <summary>
        /// The batch query response spells it TotalPageno with a lowercase n, unlike TotalPageNo on
        /// the apply order response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetShopBatchqueryTotalPageno(object response)
        {
            return ((AlipayOfflineMarketShopBatchqueryResponse)response).TotalPageno;
        }

        #endregion

        #region 门店详情查询

        /// <summary>
        /// Sets BizContent of the detail query; AlipayShopQuery sends JSON holding only store_id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShopQuerydetailBizContent(object request, object bizContent)
        {
            ((AlipayOfflineMarketShopQuerydetailRequest)request).BizContent = (string)bizContent;
        }

        /// <summary>
        /// From here each GetDetail method reads one field of a detail response as object, and the
        /// Set method after it stores that value into an AlipayShopInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailAddress(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).Address;
        }

        /// <summary>
        /// String setters cast value, so a response field that is not a string must be converted
        /// before it is passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAddress(object info, object value)
        {
            ((AlipayShopInfo)info).address = (string)value;
        }

        /// <summary>
        /// AuditImages is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailAuditImages(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).AuditImages;
        }

        /// <summary>
        /// audit_images takes the value as one string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAuditImages(object info, object value)
        {
            ((AlipayShopInfo)info).audit_images = (string)value;
        }

        /// <summary>
        /// AuthLetter is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailAuthLetter(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).AuthLetter;
        }

        /// <summary>
        /// Writes auth_letter on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAuthLetter(object info, object value)
        {
            ((AlipayShopInfo)info).auth_letter = (string)value;
        }

        /// <summary>
        /// AvgPrice is returned boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailAvgPrice(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).AvgPrice;
        }

        /// <summary>
        /// Takes decimal rather than object, so the value from GetDetailAvgPrice must be converted
        /// first; for text, ParseDecimal("35.5") gives 35.5m.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAvgPrice(object info, decimal value)
        {
            ((AlipayShopInfo)info).avg_price = value;
        }

        /// <summary>
        /// Box is returned boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailBox(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).Box;
        }

        /// <summary>
        /// Takes bool, so the object from GetDetailBox has to be converted to bool before this
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBox(object info, bool value)
        {
            ((AlipayShopInfo)info).box = value;
        }

        /// <summary>
        /// BranchShopName is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailBranchShopName(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).BranchShopName;
        }

        /// <summary>
        /// Writes branch_shop_name on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBranchShopName(object info, object value)
        {
            ((AlipayShopInfo)info).branch_shop_name = (string)value;
        }

        /// <summary>
        /// BrandLogo is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailBrandLogo(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).BrandLogo;
        }

        /// <summary>
        /// Writes brand_logo on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBrandLogo(object info, object value)
        {
            ((AlipayShopInfo)info).brand_logo = (string)value;
        }

        /// <summary>
        /// BrandName is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailBrandName(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).BrandName;
        }

        /// <summary>
        /// Writes brand_name on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBrandName(object info, object value)
        {
            ((AlipayShopInfo)info).brand_name = (string)value;
        }

        /// <summary>
        /// BusinessCertificate is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailBusinessCertificate(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).BusinessCertificate;
        }

        /// <summary>
        /// Writes business_certificate on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBusinessCertificate(object info, object value)
        {
            ((AlipayShopInfo)info).business_certificate = (string)value;
        }

        /// <summary>
        /// BusinessCertificateExpires is read without date parsing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailBusinessCertificateExpires(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).BusinessCertificateExpires;
        }

        /// <summary>
        /// Stored as a string, so no date checks happen here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBusinessCertificateExpires(object info, object value)
        {
            ((AlipayShopInfo)info).business_certificate_expires = (string)value;
        }

        /// <summary>
        /// BusinessTime is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailBusinessTime(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).BusinessTime;
        }

        /// <summary>
        /// Writes business_time on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBusinessTime(object info, object value)
        {
            ((AlipayShopInfo)info).business_time = (string)value;
        }

        /// <summary>
        /// CategoryId is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailCategoryId(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).CategoryId;
        }

        /// <summary>
        /// Writes category_id on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCategoryId(object info, object value)
        {
            ((AlipayShopInfo)info).category_id = (string)value;
        }

        /// <summary>
        /// CityCode is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailCityCode(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).CityCode;
        }

        /// <summary>
        /// Writes city_code on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCityCode(object info, object value)
        {
            ((AlipayShopInfo)info).city_code = (string)value;
        }

        /// <summary>
        /// ContactNumber is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailContactNumber(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).ContactNumber;
        }

        /// <summary>
        /// Writes contact_number on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContactNumber(object info, object value)
        {
            ((AlipayShopInfo)info).contact_number = (string)value;
        }

        /// <summary>
        /// Reads CreateChannel; SetCreator, which follows, writes the model's creator property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailCreateChannel(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).CreateChannel;
        }

        /// <summary>
        /// Writes creator on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCreator(object info, object value)
        {
            ((AlipayShopInfo)info).creator = (string)value;
        }

        /// <summary>
        /// DistrictCode is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailDistrictCode(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).DistrictCode;
        }

        /// <summary>
        /// Writes district_code on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDistrictCode(object info, object value)
        {
            ((AlipayShopInfo)info).district_code = (string)value;
        }

        /// <summary>
        /// ImplementId is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailImplementId(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).ImplementId;
        }

        /// <summary>
        /// Writes implement_id, the property GetImplementId reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImplementId(object info, object value)
        {
            ((AlipayShopInfo)info).implement_id = (string)value;
        }

        /// <summary>
        /// IsOperatingOnline is returned boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailIsOperatingOnline(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).IsOperatingOnline;
        }

        /// <summary>
        /// Takes bool, so the boxed response value must be converted before this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsOperatingOnline(object info, bool value)
        {
            ((AlipayShopInfo)info).is_operating_online = value;
        }

        /// <summary>
        /// Latitude is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailLatitude(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).Latitude;
        }

        /// <summary>
        /// Coordinates stay strings on the model; no numeric parsing or range check happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLatitude(object info, object value)
        {
            ((AlipayShopInfo)info).latitude = (string)value;
        }

        /// <summary>
        /// Licence is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailLicence(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).Licence;
        }

        /// <summary>
        /// Writes licence on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLicence(object info, object value)
        {
            ((AlipayShopInfo)info).licence = (string)value;
        }

        /// <summary>
        /// LicenceCode is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailLicenceCode(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).LicenceCode;
        }

        /// <summary>
        /// Writes licence_code on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLicenceCode(object info, object value)
        {
            ((AlipayShopInfo)info).licence_code = (string)value;
        }

        /// <summary>
        /// LicenceExpires is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailLicenceExpires(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).LicenceExpires;
        }

        /// <summary>
        /// Writes licence_expires, the property GetLicenceExpires reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLicenceExpires(object info, object value)
        {
            ((AlipayShopInfo)info).licence_expires = (string)value;
        }

        /// <summary>
        /// LicenceName is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailLicenceName(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).LicenceName;
        }

        /// <summary>
        /// Writes licence_name on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLicenceName(object info, object value)
        {
            ((AlipayShopInfo)info).licence_name = (string)value;
        }

        /// <summary>
        /// Longitude is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailLongitude(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).Longitude;
        }

        /// <summary>
        /// Stored as a string, like latitude.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLongitude(object info, object value)
        {
            ((AlipayShopInfo)info).longitude = (string)value;
        }

        /// <summary>
        /// MainImage is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailMainImage(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).MainImage;
        }

        /// <summary>
        /// Writes main_image on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMainImage(object info, object value)
        {
            ((AlipayShopInfo)info).main_image = (string)value;
        }

        /// <summary>
        /// MainShopName is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailMainShopName(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).MainShopName;
        }

        /// <summary>
        /// Writes main_shop_name on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMainShopName(object info, object value)
        {
            ((AlipayShopInfo)info).main_shop_name = (string)value;
        }

        /// <summary>
        /// NoSmoking is returned boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailNoSmoking(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).NoSmoking;
        }

        /// <summary>
        /// Takes bool; the object from GetDetailNoSmoking needs converting before this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNoSmoking(object info, bool value)
        {
            ((AlipayShopInfo)info).no_smoking = value;
        }

        /// <summary>
        /// NotifyMobile is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailNotifyMobile(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).NotifyMobile;
        }

        /// <summary>
        /// Writes notify_mobile on the model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNotifyMobile(object info, object value)
        {
            ((AlipayShopInfo)info).notify_mobile = (string)value;
        }

        /// <summary>
        /// OnlineImage is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailOnlineImage(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).OnlineImage;
        }

        /// <summary>
        /// Writes online_image, the property GetOnlineImage reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOnlineImage(object info, object value)
        {
            ((AlipayShopInfo)info).online_image = (string)value;
        }

        /// <summary>
        /// OperateNotifyUrl is read from the detail response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailOperateNotifyUrl(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).OperateNotifyUrl;
        }

        /// <summary>
        /// Writes operate_notify_url, the property GetOperateNotifyUrl reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOperateNotifyUrl(object info, object value)
        {
            ((AlipayShopInfo)info).operate_notify_url = (string)value;
        }

        /// <summary>
        /// OtherAuthImages is returned as object, like the other detail reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDetailOtherAuthImages(object response)
        {
            return ((AlipayOfflineMarketShopQuerydetailResponse)response).OtherAuthImages;
        }

        #endregion
    }
}
