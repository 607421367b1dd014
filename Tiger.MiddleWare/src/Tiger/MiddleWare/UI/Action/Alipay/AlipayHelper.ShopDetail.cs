/*
 * Fetches the detail of the Alipay offline-market shop tied to the configured PID and maps it onto
 * a one-element list of AlipayShopInfo. A matching category name can be added to that entry. The
 * category-tree request is built early but is sent only if the detail query succeeded and
 * itemTypeID is not blank. A failure code throws SoaException, and any other unsuccessful or null
 * reply returns null.
 */
using Aop.Api;
using Aop.Api.Domain;
using Aop.Api.Request;
using Aop.Api.Response;
using Aop.Api.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
	/// <summary>
	/// 支付宝操作类
	/// </summary>
	internal partial class AlipayHelper
	{
		/// <summary>
		/// 查询门店详细信息
		/// </summary>
		/// <param name="infos">配置信息</param>
		/// <param name="itemTypeID">类目ID</param>
		/// <returns>门店详细信息</returns>
		internal static List<AlipayShopInfo> QueryShopDetailInfo(AlipayInfos infos, string itemTypeID)
		{
			IAopClient aop = infos.GetAopClient();
			AlipayOfflineMarketShopQuerydetailRequest req = new AlipayOfflineMarketShopQuerydetailRequest();
			// The request body is a JSON object with only the pid key; for example, PID "P1"
			// yields {"pid":"P1"}.
			req.BizContent = "{" +
				"\"pid\":\"" + infos.PID + "\"" +
				"}";
			AlipayOfflineMarketShopQuerydetailResponse res = aop.Execute(req);
			BranchListResponse response = null;
			AlipayOfflineMarketCategoryCategorytreeRequest t = new AlipayOfflineMarketCategoryCategorytreeRequest();

			// Only a success code builds the list; the fail code throws below, and any other code
			// or a null reply leaves response null.
			if (res != null && res.Code == BaseResponse.Code_Success)
			{
				response = new BranchListResponse { Total = 1, List = new List<AlipayShopInfo>() };
				// IsOnline, Parking and Wifi become true only for exactly "T". branch_id is a
				// fresh GUID on every call, so repeated queries of one shop get different ids.
				AlipayShopInfo x = new AlipayShopInfo
				{
					alipay_shop_id = res.AlipayShopId,
					is_flush = res.IsFlush,
					scene = res.Scene,
					shop_admin = res.ShopAdmin,
					shop_system = res.ShopSystem,
					shop_name = res.ShopName,
					shop_status = res.ShopStatus,
					audit_status = res.AuditStatus,
					create_time = res.CreateTime,
					last_modify_time = res.LastModifyTime,
					main_shop_id = res.MainShopId,
					main_shop_name = res.MainShopName,
					pid = res.Pid,
					city_code = res.CityCode,
					cityname = res.Cityname,
					country_code = res.CountryCode,
					address = res.Address,
					address_img_url = res.AddressImgUrl,
					area_code = res.AreaCode,
					areaname = res.Areaname,
					auth_letter_img_url = res.AuthLetterImgUrl,
					idcard_back = res.IdcardBack,
					idcard_front = res.IdcardFront,
					licence = res.Licence,
					licence_name = res.LicenceName,
					symbol = res.Symbol,
					telephone = res.Telephone,
					city_id = res.CityId,
					store_id = res.StoreId,
					is_online = res.IsOnline == "T",
					other_authorization = res.OtherAuthorization,
					parking = res.Parking == "T",
					pay_type = res.PayType,
					province_code = res.ProvinceCode,
					isv_uid = res.IsvUid,
					value_added = res.ValueAdded,
					wifi = res.Wifi == "T",
					branch_id = Guid.NewGuid().ToString(),
					version = "3.0",
					app_id = Config.APPID,
					StateInfo = AlipayDataStateInfo.Normal
				};
				response.List.Add(x);
			}
			else if (res != null && res.Code == BaseResponse.Code_Fail)
			{
				// The fail code is rethrown as SoaException B000303 carrying Alipay's message.
				throw new SoaException("B000303", res.Msg);
			}

			if (response == null)
			{
				return null;
			}

			// A blank itemTypeID skips the second gateway call entirely.
			if (string.IsNullOrWhiteSpace(itemTypeID))
			{
				return response.List;
			}

			AlipayOfflineMarketCategoryCategorytreeResponse s = aop.Execute(t);
			// A failed category query does not throw; the shop is returned without goods_id.
			if (s != null && s.Code == BaseResponse.Code_Success)
			{
				AlipayCategoryResponseInfo r = s.Model;
				if (r != null && r.ItemTypeInfo != null)
				{
					AlipayBranchItemTypeInfo l = r.ItemTypeInfo.FirstOrDefault(alipayBranchItemTypeInfo => alipayBranchItemTypeInfo.TypeID == itemTypeID);
					if (l != null)
					{
						// goods_id receives the type name, not the ID. The list always holds
						// exactly one entry here.
						response.List.FirstOrDefault().goods_id = l.TypeName;
					}
				}
			}
			return response.List;
		}
	}
}
