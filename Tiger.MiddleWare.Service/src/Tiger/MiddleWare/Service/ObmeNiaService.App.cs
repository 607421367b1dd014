/*
 * These are HTTP service operations for an app client: user lookup, banner images, a config flag,
 * package update info and content, client error logging, and sheet edit and approval notices. Most
 * operations read the whole request body, parse it as URL-encoded form fields, call
 * GlobalHelper._Global.InitAll, query the database or system config, and serialize an anonymous
 * object with JsonFormatHelper. Every operation that returns a string sends back the UTF-8 bytes
 * of that JSON as Base64. Exceptions are logged through WriteErrorLog and turned into an
 * ISState=false message instead of surfacing to the caller.
 */
using Communication.Core;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using System.Web;
using Tiger.NewHandler.json;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Service
{
    public partial class ObmeNiaService
    {
        #region APP服务用

        /// <summary>
        /// 获取AppVersion用户
        /// STag = UserAccount、UserPassword
        /// </summary>       
        [MethodImpl(MethodImplOptions.NoInlining)]
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaGetLoginUser", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public string ObmeNiaGetLoginUser(Stream stream)
        {
            string str = string.Empty;
            string UserAccount = "";
            string UserPassword = "";
            string sql = "";
            IDataReader dr;
            string result = "";
            try
            {
                // InitAll is called in each operation before any use of _DbHelp, Get_SysConfig or
                // the package helpers on the same GlobalHelper._Global instance.
                GlobalHelper._Global.InitAll();
                // The whole body is read into one string, and closing the StreamReader also closes
                // the request stream, so the body can be read only once.
                StreamReader sr = new StreamReader(stream);
                str = sr.ReadToEnd();
                sr.Close();

                // Although the attribute says JSON, the body is parsed as form fields such as
                // "UserAccount=a&UserPassword=b", and a field that is not sent comes back as null.
                NameValueCollection query = HttpUtility.ParseQueryString(str);
                UserAccount = query["UserAccount"];
                UserPassword = query["UserPassword"];

                // By default a row matches only when both the account and the stored password
                // equal the values that were sent.
                sql = "SELECT U.SysUserId as UserId,U.UserAccount as UserAccount ";
                sql += " from SysUser U where UserAccount=@UserAccount and UserPassword=@UserPassword ";
                if (string.IsNullOrEmpty(UserPassword))
                {
                    // An empty password signs in only an account that has none.
                    sql = "SELECT U.SysUserId as UserId,U.UserAccount as UserAccount ";
                    sql += " from SysUser U where UserAccount=@UserAccount and isnull(UserPassword,'')='' ";
                }
                if (ProductType.ZalmeZoMedical == GlobalHelper._Global._MiddleWareArgs.ProductType)
                {
                    sql = "SELECT U.SysUserId as UserId,U.UserAccount as UserAccount ";
                    sql += " from SysUser U where UserAccount=@UserAccount ";
                }

                // Both parameters are always supplied, even when the chosen SQL does not use
                // @UserPassword, and null fields become empty strings so the parameters carry a
                // value.
                dr = GlobalHelper._Global._DbHelp.ExecuteReader(sql, new IDbDataParameter[] {
                    new SqlParameter("@UserAccount", UserAccount ?? string.Empty),
                    new SqlParameter("@UserPassword", UserPassword ?? string.Empty)
                });
                // The reader is disposed by the using block, and each matching row overwrites
                // result, so if two rows match, the second row's UserId and UserAccount are
                // returned.
                using (dr) while (dr.Read())
                {
                    result = new JsonFormatHelper().To(new
                    {
                        ISState = true,
                        Message = "获取用户数据成功！",
                        Data = new
                        {
                            UserId = dr["UserId"].ToString().Trim(),
                            UserAccount = dr["UserAccount"].ToString().Trim()
                        }
                    });
                }
                // No matching row leaves result empty, and that is the only case that yields the
                // "get user data failed" reply.
                if (string.IsNullOrEmpty(result))
                {
                    result = new JsonFormatHelper().To(new
                    {
                        ISState = false,
                        Message = "获取用户数据失败！"
                    });
                }
            }
            catch (Exception ex)
            {
                // Any exception from init, parsing or the query is logged with its full text, and
                // the client gets the generic "communication failed" message.
                GlobalHelper._Global.WriteErrorLog("ObmeNiaGetLoginUser", "获取登录用户(仅用于测试):" + ex.ToString());
                result = new JsonFormatHelper().To(new
                {
                    ISState = false,
                    Message = "与服务器通信失败！"
                });
            }
            // The JSON is encoded to UTF-8 and then to Base64, so an empty object "{}" would be
            // sent as "e30=" and the client must decode twice.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(result));
        }

        /// <summary>
        /// 获取AppBanner图片连接
        /// STag = PackageGUID、UserGUID
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaGetBanner", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string ObmeNiaGetBanner(Stream stream)
        {
            string result = "";
            try
            {
                GlobalHelper._Global.InitAll();
                StreamReader sr = new StreamReader(stream);
                string str = sr.ReadToEnd();
                sr.Close();

                NameValueCollection query = HttpUtility.ParseQueryString(str);

                // This fixed value is used only when the body carries no UserGUID field.
                string userGUID = "92c45fbc-ec05-450b-af15-2b8865586a99";
                // AllKeys.Contains tests whether the field is present at all, so a field sent with
                // an empty value replaces the default with an empty string after Trim.
                if (query.AllKeys.Contains("UserGUID"))
                {
                    userGUID = query["UserGUID"].Trim();
                }

                List<string> resultDataList = new List<string>();
                // Rows come newest first by createtime, and the Data list keeps that order.
                foreach (DataRow rd in GlobalHelper._Global._DbHelp.ExecuteDataSet("select * from DevPictureElement where UserGUID=@UserGUID order by createtime desc", new IDbDataParameter[] {
                    new SqlParameter("@UserGUID", userGUID)
                }).Tables[0].Rows)
                {
                    // Each image's bytes are Base64-encoded behind a "Color" prefix, and if a
                    // Value is not a byte array, the null from "as" makes ToBase64String throw,
                    // sending the whole call to the catch.
                    resultDataList.Add("Color" + Convert.ToBase64String(rd["Value"] as byte[]));
                }
                // APP_BANNER_SPEED is read as whole seconds and converted to milliseconds, so the
                // default "2" gives Interval 2000, and a non-numeric setting throws and leads to
                // the error reply.
                result = new JsonFormatHelper().To(new
                {
                    Interval = Convert.ToInt32(GlobalHelper._Global.Get_SysConfig("APP_BANNER_SPEED", "2")) * 1000,
                    Data = resultDataList
                });
            }
            catch (Exception ex)
            {
                // On failure this reply has ISState and Message instead of the Interval and Data
                // fields of a successful reply.
                GlobalHelper._Global.WriteErrorLog("GetCoordinate", ex.ToString());
                result = new JsonFormatHelper().To(new
                {
                    ISState = false,
                    Message = "与服务器通信失败！"
                });
            }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(result));
        }

        /// <summary>
        /// 获取AppVersion是否有待补充对象
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaGetIsCheckItem", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string ObmeNiaGetIsCheckItem(Stream stream)
        {
            string str = string.Empty;
            string result = "";
            try
            {
                GlobalHelper._Global.InitAll();
                StreamReader sr = new StreamReader(stream);
                str = sr.ReadToEnd();
                sr.Close();

                // The body is read but not used, and the answer depends only on whether
                // APP_CHECK_ITEM has a non-empty value: "1" if it has one, "0" if not.
                if (!string.IsNullOrEmpty(GlobalHelper._Global.Get_SysConfig("APP_CHECK_ITEM", "")))
                {
                    result = new JsonFormatHelper().To(new
                    {
                        ISState = true,
                        Message = "1"
                    });
                }
                else
                {
                    result = new JsonFormatHelper().To(new
                    {
                        ISState = true,
                        Message = "0"
                    });
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteErrorLog("AppGetIsCheckItem", ex.ToString());
                result = new JsonFormatHelper().To(new
                {
                    ISState = false,
                    Message = "与服务器通信失败！"
                });
            }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(result));
        }

        /// <summary>
        /// 获取数据包更新信息
        /// STag = "PackageGUID";
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [WebInvoke(Method = "POST", UriTemplate = "GetNewPackageInfo", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public string GetNewPackageInfo(Stream stream)
        {
            string str = string.Empty;
            string packageGuid = "";
            Tiger.MiddleWare.Models.PackageInfo packageInfo = null;
            string result = "";
            try
            {
                GlobalHelper._Global.InitAll();
                StreamReader sr = new StreamReader(stream);
                str = sr.ReadToEnd();
                sr.Close();

                // A body without PackageGUID passes null on to GetPackageInfo.
                packageGuid = HttpUtility.ParseQueryString(str)["PackageGUID"];
                packageInfo = new Tiger.MiddleWare.Models.PackageInfo();
                // The current time is passed as "HH:mm", for example "14:05". An update is
                // reported only when GetPackageInfo's result has State true and the filled-in
                // packageInfo has a non-empty PackageName.
                if (GlobalHelper._Global.GetPackageInfo(packageGuid, DateTime.Now.ToString("HH:mm"), ref packageInfo).State
                    && !string.IsNullOrEmpty(packageInfo.PackageName))
                {
                    // The reply carries the package's GUID, its LocalDBClientVer as Version, and a
                    // fixed Method value of "DeviceRegister".
                    result = new JsonFormatHelper().To(new
                    {
                        PackageGuid = packageInfo.PackageGuid,
                        Version = packageInfo.LocalDBClientVer,
                        Method = "DeviceRegister"
                    });
                }
                else
                {
                    // When no update applies, the client gets an empty JSON object rather than an
                    // ISState=false message.
                    result = new JsonFormatHelper().To(new { });
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteErrorLog("GetNewPackageInfo", ex.ToString());
                result = new JsonFormatHelper().To(new
                {
                    ISState = false,
                    Message = "与服务器通信失败！"
                });
            }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(result));
        }

        /// <summary>
        /// 获取最新数据包
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "GetNewPackageContent?packageGuid={packageGuid}", BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public Stream GetNewPackageContent(string packageGuid)
        {
            try
            {
                GlobalHelper._Global.InitAll();
                GlobalHelper._Global.WriteLog("获取数据包", packageGuid);
                // Unlike the other operations, this GET takes the GUID from the query string and
                // returns the package bytes as a raw stream, with no JSON or Base64 wrapping.
                return new MemoryStream(GlobalHelper._Global.LoadPackageContent(packageGuid));
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteErrorLog("GetNewPackageContent", ex.ToString());
                // On any failure the caller receives null instead of a stream, and the details go
                // only to the error log.
                return null;
            }
        }

        /// <summary>
        /// [Post]APP记录错误日志
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaWriteErrLog", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public void ObmeNiaWriteErrLog(Stream stream)
        {
            string result1 = string.Empty;
            string text = "APP记录错误日志";
            string result = "";
            try
            {
                GlobalHelper._Global.InitAll();
                StreamReader sr = new StreamReader(stream);
                result1 = sr.ReadToEnd();
                sr.Close();

                // Only the Message field is kept. If it is missing, null is what gets logged under
                // the fixed "APP记录错误日志" heading.
                result = HttpUtility.ParseQueryString(result1)["Message"];
                GlobalHelper._Global.WriteErrorLog(text, result);
            }
            catch (Exception ex)
            {
                // The operation returns nothing, so the client is not told whether logging worked.
                GlobalHelper._Global.WriteErrorLog("AppWriteErrLog", ex.ToString());
            }
        }

        #endregion APP服务用

        #region Sheet相关
        /// <summary>
        /// 通知管理员APP修改信息
        /// STag= { sheetData             存储的记录信息
        ///         doctorName            医生名称，用于记录日志
        ///         surveyID              标示病人的唯一
        ///         recordID              标示记录的唯一GUID
        ///         verifierType          审批类型
        ///         remake                备注
        ///         patientType           病人类型
        ///         patientName           病人姓名
        ///         sendClient            是否通知客户端
        ///       }
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaSheetEdit", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string ObmeNiaSheetEdit(Stream stream)
        {
            string str = string.Empty;
            string sheetData = null;
            string doctorName = null;
            string surveyID = null;
            string recordID = null;
            string verifierType = null;
            string remake = null;
            string patientType = null;
            string patientName = null;
            bool sendClient = false;
            string approvedResult = "";
            try
            {
                StreamReader sr = new StreamReader(stream);
                str = sr.ReadToEnd();
                sr.Close();

                NameValueCollection query = HttpUtility.ParseQueryString(str);
                doctorName = query["DoctorName"];
                sheetData = query["SheetData"];
                surveyID = query["SurveyID"];
                verifierType = query["VerifierType"];
                remake = query["Remake"];
                patientType = query["PatientType"];
                patientName = query["PatientName"];
                recordID = query["RecordID"];
                // Convert.ToBoolean gives false for a missing SendClient field, accepts "true" or
                // "false" in any case, and throws on other text, which leads to the "notification
                // failed" reply.
                sendClient = Convert.ToBoolean(query["SendClient"]);

                // InitAll runs only after the body has been parsed, so a malformed SendClient
                // value reaches the catch before initialization has happened.
                GlobalHelper._Global.InitAll();
                // The JSONArray is built from SheetData and then discarded, so its only effect
                // here is that a constructor exception stops the edit before AppSheetEdit runs.
                new JSONArray(sheetData);
                // Whatever AppSheetEdit returns is serialized as it stands, so the shape of the
                // reply comes from that method and not from this one.
                approvedResult = new JsonFormatHelper().To(AppSheetEdit(patientName, doctorName, surveyID, recordID, verifierType, remake, patientType, sendClient, sheetData));
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteErrorLog("AppSheetEdit", ex.ToString());
                approvedResult = new JsonFormatHelper().To(new
                {
                    ISState = false,
                    Message = "数据通知失败！"
                });
            }
            // Both success and failure are Base64-encoded UTF-8 JSON, matching the other string
            // operations.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(approvedResult));
        }

        /// <summary>
        /// 记录审批通过
        /// STag=
        ///       {
        ///         doctorName            医生名称，用于记录日志
        ///         surveyID              标示病人的唯一
        ///         recordID              标示记录的唯一GUID
        ///         sendClient            是否通知客户端
        ///       }
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaSheetApprove", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public string ObmeNiaSheetApprove(Stream stream)
        {
            string result1 = string.Empty;
            string doctorName = null;
            string surveyID = null;
            bool sendClient = false;
            string recordID = null;
            string approvedResult = "";
            try
            {
                StreamReader sr = new StreamReader(stream);
                result1 = sr.ReadToEnd();
                sr.Close();

                NameValueCollection query = HttpUtility.ParseQueryString(result1);
                doctorName = query["DoctorName"];
                surveyID = query["SurveyID"];
                // A missing SendClient field becomes false, and text other than true or false
                // throws, so this conversion can end the call in the catch.
                sendClient = Convert.ToBoolean(query["SendClient"]);
                recordID = query["RecordID"];

                // As in ObmeNiaSheetEdit, initialization follows parsing, and the four fields go
                // to AppSheetApprove in the order doctor, survey, send flag, record.
                GlobalHelper._Global.InitAll();
                approvedResult = new JsonFormatHelper().To(AppSheetApprove(doctorName, surveyID, sendClient, recordID));
            }
            catch (Exception ex)
            {
                // Failures are logged under "AppSheetApprove", and the client gets the same
                // "notification failed" message used by the edit operation.
                GlobalHelper._Global.WriteErrorLog("AppSheetApprove", ex.ToString());
                approvedResult = new JsonFormatHelper().To(new
                {
                    ISState = false,
                    Message = "数据通知失败！"
                });
            }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(approvedResult));
        }
        #endregion
    }
}
