/*
 * Exposes monitoring queries as WCF REST GET endpoints that return JSON strings. Every endpoint
 * logs the raw query string and then wraps its work in a try/catch. All endpoints except the
 * branch-info one first check the caller with AccountIdentityHelper.DoIdentity against
 * this._userId and the identity argument. They then turn the date_period code into a DateRange
 * through CalcDateRnage and pass its Start and End values, plus branch filters, to a
 * MonitoerHelper query whose result is serialized. A failed identity check returns a
 * MonitoerResult with Success false and Count -1; an exception is written through DllErrorLog and
 * returns a MonitoerResult with Success false and a query-specific message.
 */
using System;




using System.ServiceModel;


using System.IO.Compression;

using System.Web;

using Tiger.Utility;


using TigerData.Client.Model;



using Newtonsoft.Json;

using ZaldeRix;

using Tiger.MiddleWare.Models;


using Tiger.MiddleWare.Service.BLL.Monitoer;

using System.ServiceModel.Web;




using System.Web.Services;

using Communication.Core;





using System.Data.SqlClient;







namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 服务接口类
    /// </summary>
    public partial class ObmeNiaService
    {
        /// <summary>
        /// Maps a period code to a date range. "7D", "14D", "CW" and "CM" end at the current
        /// moment, while "last_week" and "last_month" (with "PM" as an alias) end at the next
        /// midnight after the closed period. Any other code, or null or empty, leaves the range
        /// null, so a caller's range.Start access throws and that caller's catch block returns its
        /// failure JSON.
        /// </summary>
        private DateRange CalcDateRnage(string datePeriod)
        {
            DateRange range = null;
            DateTime now, now2;
            // Rolling windows include today. For example, at 15:00 on a Wednesday the 10th, "7D"
            // starts at 00:00 on the 4th, which gives six earlier days plus today; "14D" uses -13
            // in the same way.
            if (datePeriod == "7D")
            {
                now = DateTime.Now;
                range = new DateRange()
                {
                    Start = now.Date.AddDays(-6),
                    End = now
                };
            }
            else if (datePeriod == "14D")
            {
                now = DateTime.Now;
                range = new DateRange()
                {
                    Start = now.Date.AddDays(-13),
                    End = now
                };
            }
            else if (datePeriod == "CW")
            {
                now = DateTime.Now;
                // (DayOfWeek + 6) % 7 counts days since Monday, since DayOfWeek numbers Sunday as
                // 0. Monday gives 0, Wednesday (3) gives 2, Sunday (0) gives 6. Subtracting that
                // count from today's date yields this week's Monday at midnight.
                now2 = now.Date.AddDays(-(((int)now.DayOfWeek + 6) % 7));

                range = new DateRange()
                {
                    Start = now2,
                    End = now
                };
            }
            else if (datePeriod == "CM")
            {
                now = DateTime.Now;
                // Subtracting (Day - 1) days lands on the 1st of the current month; for example
                // the 17th minus 16 days is the 1st. .Date then drops the time of day.
                now2 = now.AddDays(1 - now.Day).Date;

                range = new DateRange()
                {
                    Start = now2,
                    End = now
                };
            }
            else if (datePeriod=="PM")
            {
                // Only rewrites the code, so that the switch below builds the range, which makes
                // "PM" behave exactly like "last_month".
                datePeriod = "last_month";
            }

            // This switch runs after the if-chain for every code. Codes already handled above
            // match no case, so their range is left unchanged.
            if (!string.IsNullOrEmpty(datePeriod))
            {
                switch(datePeriod)
                {
                    case "last_week":
                        now = DateTime.Now;
                        // Subtracting (days since Monday + 1) lands on the most recent Sunday
                        // before this week. For example, on a Wednesday that is 2 + 1 = 3 days
                        // back, and .Date makes it midnight. Start is then that Sunday minus 6
                        // days, the previous Monday.
                        now2 = now.AddDays(-(double)(((int)now.DayOfWeek + 6) % 7 + 1)).Date;
                        range = new DateRange()
                        {
                            Start = now2.AddDays(-6)
                        };
                        // 0x15180 seconds is 86400, one day. End therefore becomes Monday 00:00 of
                        // the current week, an exclusive-looking upper bound just past the closed
                        // week.
                        range.End = now2.AddSeconds(0x15180);
                        break;
                    case "last_month":
                        now = DateTime.Now;
                        // Going back now.Day days lands on the last day of the previous month; for
                        // example the 17th minus 17 days is the last day of the month before.
                        // Start is the 1st of that month, built by formatting with a literal day
                        // 01 and parsing the result.
                        now2 = now.AddDays(-now.Day).Date;
                        range = new DateRange()
                        {
                            Start = DateTime.Parse(now2.ToString("yyyy-MM-01"))
                        };
                        // Adds one day to the previous month's last day, so End is 00:00 on the
                        // 1st of the current month.
                        range.End=now2.AddSeconds(0x15180);
                        break;
                }
            }
            // Null when no branch matched. Callers read Start.Value and End.Value directly and do
            // not check for null.
            return range;
        }

        /// <summary>
        /// Returns branch information for option_key. Unlike the other endpoints here, it performs
        /// no identity check. Its failure result sets only Success and Message, not Count.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_branch_info?option_key={option_key}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_branch_info(string option_key)
        {
            // Logs the raw query string of every request before any processing, including the
            // identity argument.
            LogTextHelper.Info(WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.Query);

            try
            {
                return JsonHelper.JsonSerializerBySpecifiedType(MonitoerHelper.GetBranchInfo(option_key)).ToString();
            }
            catch (Exception ex)
            {
                // The log key is the operation name prefixed with an underscore, the same pattern
                // used by every endpoint in this class.
                GlobalHelper._Global.DllErrorLog("_get_omc_branch_info", ex.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                error.Success = false;
                error.Message = "查询门店信息失败";
                return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
            }
        }

        /// <summary>
        /// 获取采购订单
        /// </summary>
        /// <param name="date_period"></param>
        /// <param name="branch_no"></param>
        /// <param name="branch_list"></param>
        /// <param name="identity"></param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_purchase_order?date_period={date_period}&branch_no={branch_no}&branch_list={branch_list}&identity={identity}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_purchase_order(string date_period, string branch_no, string branch_list,string identity)
        {
            LogTextHelper.Info(WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.Query);

            try
            {
                // Grants access only when the identity argument passes DoIdentity for the
                // service's _userId. Otherwise the permission-denied result is returned without
                // querying.
                if (AccountIdentityHelper.DoIdentity(this._userId, identity))
                {
                    // CalcDateRnage is called twice here, once for Start and once for End. An
                    // unsupported date_period makes the first call return null and throws inside
                    // this try block.
                    return JsonHelper.JsonSerializerBySpecifiedType(MonitoerHelper.GetPurchaseOrder(CalcDateRnage(date_period).Start.Value, CalcDateRnage(date_period).End.Value, branch_no, branch_list)).ToString();
                }
                else
                {
                    Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                    error.Success = false;
                    // Count -1 separates a permission failure from an exception failure, which
                    // leaves Count unset.
                    error.Count = -1;
                    error.Message = "账户无权限";
                    return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.DllErrorLog("_get_omc_purchase_order", ex.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                error.Success = false;
                error.Message = "查询采购订单信息失败";
                return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
            }

        }

        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_pay_way?date_period={date_period}&top={top}&branch_no={branch_no}&branch_list={branch_list}&identity={identity}&oper_id={oper_id}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_pay_way(string date_period, int top, string branch_no, string branch_list, string identity, string oper_id)
        {
            LogTextHelper.Info(WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.Query);
            try
            {
                // Identity is checked before oper_id is defaulted, so a rejected caller never
                // triggers the GetUserNoCid lookup.
                if (!AccountIdentityHelper.DoIdentity(this._userId, identity))
                {
                    Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                    error.Success = false;
                    error.Count = -1;
                    error.Message = "账户无权限";
                    return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
                }
                // When the caller gives no operator, or an empty one, the current user's number
                // from AccountIdentityHelper.GetUserNoCid is used instead.
                if (string.IsNullOrEmpty(oper_id))
                {
                    oper_id = AccountIdentityHelper.GetUserNoCid();
                }
               
                 DateRange range = this.CalcDateRnage(date_period);

                 // top is bound from the query string as an int, so a non-numeric value is
                 // rejected during WCF parameter binding before this method runs.
                 return JsonHelper.JsonSerializerBySpecifiedType(MonitoerHelper.GetPayWay(range.Start.Value, range.End.Value, top, branch_no, branch_list, oper_id)).ToString();
                
                 
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.DllErrorLog("_get_omc_pay_way", ex.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                error.Success = false;
                error.Message = "查询收银汇总信息失败";
                return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
            }

        }


        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_branch_sale?date_period={date_period}&top={top}&branch_no={branch_no}&branch_list={branch_list}&identity={identity}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_branch_sale(string date_period, int top, string branch_no, string branch_list,string identity)
        {
            LogTextHelper.Info(WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.Query);

            try
            {
                if (AccountIdentityHelper.DoIdentity(this._userId, identity))
                {
                    DateRange range = this.CalcDateRnage(date_period);

                    // top and the branch filters pass through unchanged. The range follows the
                    // date_period rules of CalcDateRnage.
                    return JsonHelper.JsonSerializerBySpecifiedType(MonitoerHelper.GetBranchSale(range.Start.Value, range.End.Value, top, branch_no, branch_list)).ToString();
                }
                else
                {
                    Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                    error.Success = false;
                    error.Count = -1;
                    error.Message = "账户无权限";
                    return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.DllErrorLog("_get_omc_branch_sale", ex.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                error.Success = false;
                error.Message = "查询门店销售筛选列表信息失败";
                return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
            }

        }

        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_guest_total?type={type}&date_period={date_period}&branch_no={branch_no}&branch_list={branch_list}&identity={identity}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_guest_total(string type, string date_period, string branch_no, string branch_list, string identity)
        {
            LogTextHelper.Info(WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.Query);

            try
            {
                if (AccountIdentityHelper.DoIdentity(this._userId, identity))
                {
                    DateRange range = this.CalcDateRnage(date_period);
                    // type is forwarded untouched to GetGuestTotal. This method does not validate
                    // it.
                    return JsonHelper.JsonSerializerBySpecifiedType(MonitoerHelper.GetGuestTotal(type, range.Start.Value, range.End.Value, branch_no, branch_list)).ToString();
                }
                else
                {
                    Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                    error.Success = false;
                    error.Count = -1;
                    error.Message = "账户无权限";
                    return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
                }

              
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.DllErrorLog("_get_omc_guest_total", ex.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                error.Success = false;
                error.Message = "查询客流统计信息失败";
                return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
            }

        }

        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_guest_hour_total?date_period={date_period}&branch_no={branch_no}&branch_list={branch_list}&identity={identity}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_guest_hour_total(string date_period, string branch_no, string branch_list, string identity)
        {
            LogTextHelper.Info(WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.Query);

            try
            {
                if (AccountIdentityHelper.DoIdentity(this._userId, identity))
                {
                    // Only End is kept from the period calculation. Start is replaced just below
                    // with today's midnight, so the query always begins today whatever date_period
                    // was given.
                    DateRange range = this.CalcDateRnage(date_period);
                    //这里传值要取当天 不然无法得到准确据
                    range.Start = DateTime.Now.Date;

                    return JsonHelper.JsonSerializerBySpecifiedType(MonitoerHelper.GetGuestHourTotal(range.Start.Value, range.End.Value, branch_no, branch_list)).ToString();
                }
                else
                {
                    Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                    error.Success = false;
                    error.Count = -1;
                    error.Message = "账户无权限";
                    return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.DllErrorLog("_get_omc_guest_hour_total", ex.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                error.Success = false;
                error.Message = "查询客流统计信息失败";
                return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
            }

        }

        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_guest_vip_compare_total?type={type}&flag={flag}&date_period={date_period}&branch_no={branch_no}&branch_list={branch_list}&identity={identity}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_guest_vip_compare_total(string type, string flag, string date_period, string branch_no, string branch_list, string identity)
        {
            LogTextHelper.Info(WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.Query);

            try
            {
                if (AccountIdentityHelper.DoIdentity(this._userId, identity))
                {
                    DateRange range = this.CalcDateRnage(date_period);
                    // type and flag are passed through unchanged to GetGuestVipCompareTotal,
                    // together with the computed range and branch filters.
                    return JsonHelper.JsonSerializerBySpecifiedType(MonitoerHelper.GetGuestVipCompareTotal(type, flag, range.Start.Value, range.End.Value, branch_no, branch_list)).ToString();
                }
                else
                {
                    Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                    error.Success = false;
                    error.Count = -1;
                    error.Message = "账户无权限";
                    return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.DllErrorLog("_get_omc_guest_vip_compare_total", ex.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                error.Success = false;
                error.Message = "查询客流VIP对比信息失败";
                return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
            }

        }

        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_yh_total?type={type}&date_period={date_period}&branch_no={branch_no}&branch_list={branch_list}&identity={identity}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_yh_total(string type, string date_period, string branch_no, string branch_list, string identity)
        {
            LogTextHelper.Info(WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.Query);

            try
            {
                if (AccountIdentityHelper.DoIdentity(this._userId, identity))
                {
                    DateRange range = this.CalcDateRnage(date_period);
                    // Same flow as the other totals: compute the range, forward type and the
                    // branch filters, and serialize the helper's result.
                    return JsonHelper.JsonSerializerBySpecifiedType(MonitoerHelper.GetYHTotal(type, range.Start.Value, range.End.Value, branch_no, branch_list)).ToString();
                }
                else
                {
                    Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                    error.Success = false;
                    error.Count = -1;
                    error.Message = "账户无权限";
                    return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.DllErrorLog("_get_omc_yh_total", ex.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                error.Success = false;
                error.Message = "查询优惠统计信息失败";
                return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
            }

        }

        [OperationContract]
        [WebGet(UriTemplate = "/get_omc_ps_total?type={type}&date_period={date_period}&branch_no={branch_no}&branch_list={branch_list}&identity={identity}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string get_omc_ps_total(string type, string date_period, string branch_no, string branch_list, string identity)
        {
            LogTextHelper.Info(WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri.Query);

            try
            {
                if (AccountIdentityHelper.DoIdentity(this._userId, identity))
                {
                    DateRange range = this.CalcDateRnage(date_period);
                    // Same flow as get_omc_yh_total, but it calls GetPSTotal. The failure message
                    // here differs from the one used by the other endpoints.
                    return JsonHelper.JsonSerializerBySpecifiedType(MonitoerHelper.GetPSTotal(type, range.Start.Value, range.End.Value, branch_no, branch_list)).ToString();
                }
                else
                {
                    Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                    error.Success = false;
                    error.Count = -1;
                    error.Message = "账户无权限";
                    return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.DllErrorLog("_get_omc_ps_total", ex.ToString());
                Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult error = new MiddleWare.Models.MonitoerInfo.MonitoerResult();
                error.Success = false;
                error.Message = "查询毛利统计信息失败";
                return JsonHelper.JsonSerializerBySpecifiedType(error).ToString();
            }

        }
    }
}
